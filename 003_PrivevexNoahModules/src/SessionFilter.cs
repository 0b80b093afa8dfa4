using System;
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
		}

		/// <summary>
		/// Returns null, so callers must not rely on getting a copy.
		/// </summary>
		public SessionFilter Copy()
		{
			return null;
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
		/// Accepts every action, so the filter excludes nothing.
		/// </summary>
		internal bool IncludeItem(Action item)
		{
			return true;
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
