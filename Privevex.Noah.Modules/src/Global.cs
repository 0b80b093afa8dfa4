/*
 * Holds process-wide state: the Root singleton, fetched once, and a GlobalObjects reference that
 * stays null until some caller assigns it.
 */
using System.Diagnostics.CodeAnalysis;
using Privevex.Common.Util;

namespace Privevex.Noah.Modules
{
    internal static class Global 
    {
        private static readonly Root _root;
        private static GlobalObjects _globalObjects;

        static Global()
        {
            // Runs before first use of any Global member, so Root is ready for every caller.
            _root = Singleton<Root>.Instance;
        }

        internal static Root Root
        {
            get { return _root; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Justification goes here")]
        internal static GlobalObjects GlobalObjects
        {
            get { return _globalObjects; }
            set { _globalObjects = value; }
        }
    }
}
