using System;
using System.Collections.Generic;
using System.Reflection;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Groups the registration calls for modules and action converters; Dispose and Dispose(bool)
	/// take no action here.
	/// </summary>
	public class Registration : IDisposable
	{
		/// <summary>
		/// Pairs a data type code with its format standard, both as 16-bit values.
		/// </summary>
		public class DataType
		{
			private short _dataTypeCode;

			private short _dataFmtStd;

			public short DataTypeCode
			{
				get
				{
					return _dataTypeCode;
				}
				set
				{
					_dataTypeCode = value;
				}
			}

			public short DataFmtStd
			{
				get
				{
					return _dataFmtStd;
				}
				set
				{
					_dataFmtStd = value;
				}
			}
		}

		/// <summary>
		/// A protocol code with the data types it carries; DataTypes may be null until assigned.
		/// </summary>
		public class Protocol
		{
			private List<DataType> _dataTypes;

			private short _protocolCode;

			public List<DataType> DataTypes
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

			public short Code
			{
				get
				{
					return _protocolCode;
				}
				set
				{
					_protocolCode = value;
				}
			}
		}

		/// <summary>
		/// Identifies a module by manufacturer and module id as shorts, while UnRegisterModule
		/// takes ints.
		/// </summary>
		public class ModuleAlias
		{
			private short _manufacturerId;

			private short _moduleId;

			public short ManufacturerId
			{
				get
				{
					return _manufacturerId;
				}
				set
				{
					_manufacturerId = value;
				}
			}

			public short ModuleId
			{
				get
				{
					return _moduleId;
				}
				set
				{
					_moduleId = value;
				}
			}
		}

		private readonly string _ens;

		private readonly string _lns;

		private INoahClient _theClient;

		private NoahClientConnect _noahClientConnection;

		private int _instanceId = 0;

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Always returns true here, so a caller cannot detect a failed registration from the
		/// result.
		/// </summary>
		public bool RegisterActionConverter(string path, short dataType, short fromDataFmt, short toDataFmt, bool validateFlag)
		{
			return true;
		}

		public bool RegisterModule(RegistrationData regData)
		{
			return true;
		}

		private void Connect()
		{
		}

		private void Disconnect()
		{
		}

		/// <summary>
		/// Always returns true, whatever the arguments.
		/// </summary>
		public bool UnRegisterActionConverter(short dataType, short fromDataFmt, short toDataFmt, bool validateFlag)
		{
			return true;
		}

		/// <summary>
		/// Always returns true; the ids are not checked.
		/// </summary>
		public bool UnRegisterModule(int manufacturerId, int manufacturerModuleId)
		{
			return true;
		}

		public void Dispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
