using System.Collections.Generic;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Modules;

namespace Privevex.Linkage.NtIF
{
    /// <summary>
    /// The host's registered modules, by their position written as text.
    /// </summary>
    internal interface IModules
    {
        int Count { get; }
        object this[string index] { get; }
    }

    /// <summary>
    /// Reads the registered modules from the host (ISettings.GetModules).
    /// </summary>
    internal static class NtIF
    {
        internal static IModules GetModules()
        {
            Root root = Global.Root;
            return root.NoahClientInstance == null ? null : new ModuleList(root.NoahClientInstance.GetModules(root.InstanceId));
        }

        private class ModuleList : IModules
        {
            private readonly List<IModule> _modules;

            internal ModuleList(List<IModule> modules)
            {
                _modules = modules;
            }

            public int Count { get { return _modules.Count; } }

            public object this[string index] { get { return _modules[int.Parse(index)]; } }
        }
    }
}
