/*
 * Base for wrapped Noah objects, holding an object type and the Id that collections use to find,
 * replace and remove items.
 */
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    public abstract class NoahObjectBase
    {
        protected NoahObjectBase()
        {
        }

        private protected NoahObjectBase(NoahObjectType objectType)
        {
            ObjectType = objectType;
        }

        internal NoahObjectType ObjectType { get; private set; }

        protected internal int Id { get; internal set; }
    }
}
