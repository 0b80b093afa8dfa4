/*
 * Plain ActionConverter collection that only internal code can construct.
 */
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
    public class ActionConverters : NoahObjectCollection<ActionConverter>
    {
        internal ActionConverters()
        { }

    }
}
