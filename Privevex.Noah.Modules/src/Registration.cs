/*
 * Registers and unregisters modules and action converters with the Noah host through one client
 * connection, which opens on the first call and is reused afterwards. Every call passes the
 * connection's instance id, so the nested DataType, Protocol and ModuleAlias values must be turned
 * into host objects only after Connect has run. Dispose drops the connection, and a later call
 * opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Groups the registration calls for modules and action converters; each call connects to the
	/// host, and Dispose disconnects.
	/// </summary>
	public class Registration : IDisposable
	{
		/// <summary>
		/// A data type code paired with its standard format; DataDescrs turns each one into a host
		/// data descriptor.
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
		/// A protocol code and its data types; RegisterModule creates a host protocol object from
		/// each.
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
		/// A manufacturer and module id pair, passed to the host as an alias of the registered
		/// module.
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

		/// <summary>
		/// Null means not connected: Connect tests it, and Disconnect sets it back to null.
		/// </summary>
		private INoahClient _theClient;

		private NoahClientConnect _noahClientConnection;

		/// <summary>
		/// Filled by Connect's out parameter and passed to every host call made through _theClient.
		/// </summary>
		private int _instanceId = ClientIF.Common.InstanceIDNotSet;

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Registers a .NET converter assembly (version type Noah4); returns the host's answer.
		/// </summary>
		public bool RegisterActionConverter(string path, short dataType, short fromDataFmt, short toDataFmt, bool validateFlag)
		{
			Connect();
			return _theClient.RegisterActionConverter(_instanceId, NoahVersionType.Noah4, path, dataType, fromDataFmt, toDataFmt, validateFlag);
		}

		public bool RegisterModule(RegistrationData regData)
		{
			Connect();
			// Connect must come first, because the lambdas and DataDescrs below call _theClient.
			// Null lists stay null, and each list element becomes one host object: two protocols
			// give a list of two protocol objects.
			return _theClient.RegisterModule4(_instanceId, regData.ManufacturerId, regData.ManufacturerModuleId, regData.ReplaceManufacturerModuleId,
				regData.ModuleName, regData.Version, regData.ModuleCategory, regData.ExePath, regData.ButtonDLLPath, regData.HelpPath, regData.PrintHandler,
				regData.Show, DataDescrs(regData.ActionMake), DataDescrs(regData.ActionShow),
				regData.Protocols == null ? null : regData.Protocols.ConvertAll(p => _theClient.IProtocolCreate(_instanceId, p.Code, DataDescrs(p.DataTypes))),
				regData.ModuleAlias == null ? null : regData.ModuleAlias.ConvertAll(a => _theClient.IManufacModulIdsCreate(_instanceId, a.ManufacturerId, a.ModuleId)),
				regData.IMCServer, regData.UninstallCmd);
		}

		/// <summary>
		/// Null in gives null out; an empty list gives an empty list.
		/// </summary>
		private List<IDataDescr> DataDescrs(List<DataType> dataTypes)
		{
			return dataTypes == null ? null : dataTypes.ConvertAll(d => _theClient.IDataDescrCreate(_instanceId, d.DataTypeCode, d.DataFmtStd));
		}

		private void Connect()
		{
			// While a client is held this returns at once, so repeated calls share one connection
			// and instance id.
			if (_theClient != null)
				return;
			_noahClientConnection = new NoahClientConnect();
			_theClient = _noahClientConnection.Connect(null, NoahAppType.Register4, out _instanceId);
		}

		private void Disconnect()
		{
			if (_theClient != null)
				_noahClientConnection.Disconnect(_instanceId);
			// Cleared even when already null, so the next Connect builds a fresh
			// NoahClientConnect.
			_theClient = null;
		}

		public bool UnRegisterActionConverter(short dataType, short fromDataFmt, short toDataFmt, bool validateFlag)
		{
			Connect();
			return _theClient.UnregisterActionConverter(_instanceId, dataType, fromDataFmt, toDataFmt, validateFlag);
		}

		public bool UnRegisterModule(int manufacturerId, int manufacturerModuleId)
		{
			Connect();
			return _theClient.UnregisterModule(_instanceId, manufacturerId, manufacturerModuleId);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Only a call with disposing true disconnects; a call with false does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				Disconnect();
		}
	}
}
