using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Converts an action's data through the registered action converters. A converter of version
    /// type Noah4 is a .NET assembly, named by its path, with a class implementing INCDataConvert.
    /// </summary>
    internal class NoahDataConvert
    {
        private readonly List<ActionConverter> _converters = new List<ActionConverter>();

        internal void RegisterConverter(ActionConverter converter)
        {
            _converters.Add(converter);
        }

        /// <summary>
        /// The converted action is not stored.
        /// </summary>
        internal IAction Convert(IAction action, short toFormat, bool a, bool b)
        {
            int iid = Global.Root.InstanceId;
            ActionConverter converter = _converters.FirstOrDefault(c => !c.ValidateFlag && c.DataType == action.DataTypeCode(iid)
                && c.FromDataFmt == action.DataFmtStd(iid) && c.ToDataFmt == toFormat);
            if (converter == null)
                throw new NotSupportedException(string.Format("No converter for data type {0} from format {1} to {2}.", action.DataTypeCode(iid), action.DataFmtStd(iid), toFormat));
            ActionData result = new ActionData(action);
            result.PutPublicData(iid, ((INCDataConvert)GetConverter(converter.CLSID)).Convert(action, toFormat));
            result.Format = toFormat;
            return result;
        }

        internal object GetConverter(string clsid)
        {
            Type type = Assembly.LoadFrom(clsid).GetTypes().First(t => typeof(INCDataConvert).IsAssignableFrom(t) && !t.IsAbstract);
            return Activator.CreateInstance(type);
        }
    }
}
