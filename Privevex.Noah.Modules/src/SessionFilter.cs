using System;
using System.Linq;
using System.Reflection;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Selects which actions a Sessions collection shows, by data types and module.
	/// </summary>
	public sealed class SessionFilter
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private Sessions _parent;

		private DataTypes _dataTypes;

		private Module _module;

		public void Reset()
		{
			_dataTypes = null;
			_module = null;
		}

		public SessionFilter Copy()
		{
			return (SessionFilter)MemberwiseClone();
		}

		public DataTypes DataTypes
		{
			get
			{
				return _dataTypes;
			}
			set
			{
				_dataTypes = value;
			}
		}

		public Module Module
		{
			get
			{
				return _module;
			}
			set
			{
				_module = value;
			}
		}

		/// <summary>
		/// An action is included when it has one of the filter's data types (a format of -1 means
		/// every format) and, when a module is set, was made by that module.
		/// </summary>
		internal bool IncludeItem(Action item)
		{
			bool typeOk = _dataTypes == null || _dataTypes.Count == 0 || _dataTypes.Any(dt => dt.Code == item.DataType.Code
				&& (dt.Format == -1 || dt.Format == item.DataType.Format) && dt.FormatExt == item.DataType.FormatExt);
			return typeOk && (_module == null || _module.ModuleId == item.ModuleId);
		}

		internal Sessions Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
	}
}
