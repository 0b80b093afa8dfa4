namespace AssemblyInitialization {
  /// <summary>
  /// Filler for StyleCop declaration.
  /// </summary>
  internal class RuntimeInitializer {
    static bool initialized;
    
    /// <summary>
    /// Filler for StyleCop declaration.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void Initialize() {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RuntimeInitializer() {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static RuntimeInitializer() {
      fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.QZ27eK9Zf();
    }
  }
}

class ModuleInitializer {
  static ModuleInitializer() {
    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.QZ27eK9Zf();
  }
}
