/*
 * Defines a category record with read-only code, ear, name, description and icon path plus its
 * owning ActionCategories collection; every field is readonly, so values can come only from
 * constructors.
 */
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Only internal code can create this collection.
    /// </summary>
    public class ActionCategories : NoahObjectCollection<ActionCategory>
    {
        internal ActionCategories()
        { }
    }

    public class ActionCategory : NoahObjectBase
    {
        private readonly short _code;
        private readonly string _description;
        private readonly short _ear;
        private readonly string _iconPath;
        private readonly string _name;
        private readonly ActionCategories _parent;

        internal ActionCategory()
        { }

        internal ActionCategory(IActionCategory clone)
        { }

        internal ActionCategory(IActionCategory clone, ActionCategories parent)
        { }

        public short Code { get { return _code; } }
        public string Description { get { return _description; } }
        public short Ear { get { return _ear; } }
        public string IconPath { get { return _iconPath; } }
        public string Name { get { return _name; } }
        public ActionCategories Parent{ get { return _parent; } }
    }
}
