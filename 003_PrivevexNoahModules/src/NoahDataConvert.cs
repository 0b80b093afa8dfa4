using System;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Implemented by a converter assembly's class: converts and validates action data.
    /// </summary>
    public interface INCDataConvert
    {
        int Validate(IAction action);
    }

    /// <summary>
    /// Converts an action's data through the registered action converters.
    /// </summary>
    internal class NoahDataConvert
    {
        internal void RegisterConverter(ActionConverter converter)
        {
            throw new NotImplementedException();
        }

        internal IAction Convert(IAction action, short toFormat, bool a, bool b)
        {
            throw new NotImplementedException();
        }

        internal object GetConverter(string clsid)
        {
            throw new NotImplementedException();
        }
    }
}
