// Stand-in for the code protector's runtime initializer that 004's AssemblyInitialization calls.
// It is empty: it decodes nothing.
namespace fSxStKlmqHyEdGRUYu
{
    internal static class m4bpguG5abU260W8Ln
    {
        internal static void QZ27eK9Zf()
        {
        }
    }
}
