/*
 * Wraps objects from the client interface into module-facing types, and defines data holders for
 * notifications and module registration. NoahProperties copies the client and server versions, the
 * blob size limits and the patient-setting flag from a client-interface object once, at
 * construction. PatientSetup.From converts setup arrays the same way. A Protocol is built from an
 * IProtocol by querying it with the root instance id, and two Protocols compare equal by number. A
 * static initializer reads a lock timeout from the LockTimeout app setting and falls back to 15000
 * when the setting is absent or unreadable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using Privevex.Noah.ClientIF;
using System.Reflection;
using System.Runtime.CompilerServices;
using Registration;
using System.Threading;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Read-only snapshot of client properties: every setter is private, so values are fixed by the
	/// constructor that receives the source object.
	/// </summary>
	public class NoahProperties
	{
		/// <summary>
		/// Source object handed to the wrapping constructor; the parameterless constructor leaves
		/// it null.
		/// </summary>
		private readonly Privevex.Noah.ClientIF.NoahProperties _np;
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NoahProperties() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NoahProperties(Privevex.Noah.ClientIF.NoahProperties np)
		{
			// np must not be null, since reading np.ClientVersion on the next line would throw
			// NullReferenceException.
			_np = np;
			// NoahVersion.From maps a null source version to null, so either version property can
			// be null even when np is not.
			ClientVersion = NoahVersion.From(np.ClientVersion);
			ServerVersion = NoahVersion.From(np.ServerVersion);
			// Without DatabaseBlobs the three limits stay null instead of throwing;
			// ModulesCanSetPatient below is copied in either case.
			if (np.DatabaseBlobs != null)
			{
				MaxBigBlobSize = np.DatabaseBlobs.MaxBigBlobSize;
				MaxSmallBlobSize = np.DatabaseBlobs.MaxSmallBlobSize;
				MaxSetupBlobSize = np.DatabaseBlobs.MaxSetupBlobSize;
			}
			ModulesCanSetPatient = np.ModulesCanSetPatient;
		}

		public NoahVersion ServerVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		public NoahVersion ClientVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		private NoahVersion _serverVersion;
		private NoahVersion _clientVersion;

		/// <summary>
		/// Immutable four-part file version plus a patch string, created only inside this assembly.
		/// </summary>
		public class NoahVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal NoahVersion(int fileMajorPart, int fileMinorPart, int fileBuildPart, int filePrivatePart, string patchVersion)
			{
				FileMajorPart = fileMajorPart;
				FileMinorPart = fileMinorPart;
				FileBuildPart = fileBuildPart;
				FilePrivatePart = filePrivatePart;
				PatchVersion = patchVersion;
			}

			internal static NoahVersion From(Privevex.Noah.ClientIF.NoahVersion v)
			{
				return v == null ? null : new NoahVersion(v.FileMajorPart, v.FileMinorPart, v.FileBuildPart, v.FilePrivatePart, v.PatchVersion);
			}

			public int FileMajorPart { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
			public int FileMinorPart { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
			public int FileBuildPart { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
			public int FilePrivatePart { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
			public string PatchVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

			private int _fileMajorPart;
			private int _fileMinorPart;
			private int _fileBuildPart;
			private int _filePrivatePart;
			private string _patchVersion;
		}

		public int? MaxBigBlobSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		public int? MaxSmallBlobSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		public int? MaxSetupBlobSize { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		/// <summary>
		/// Has no setter and returns null in every case, so unlike the three limits above it is
		/// never taken from the source object.
		/// </summary>
		public int? MaxManufacturerBlobSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
		public bool? ModulesCanSetPatient { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
		private int? _maxBigBlobSize;
		private int? _maxSmallBlobSize;
		private int? _maxSetupBlobSize;
		private bool? _modulesCanSetPatient;
	}

	/// <summary>
	/// One stored setup of a module for a patient; setters are internal, so module code can read
	/// the values but only this assembly fills them.
	/// </summary>
	public class PatientSetup
	{
		public int ID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }
		public DateTime CreateDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }
		public int PatientId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }
		public int ModuleId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }
		public byte[] Setup { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		private int _id;
		private DateTime _createDate;
		private int _patientId;
		private int _moduleId;
		private byte[] _setup;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PatientSetup() { }

		internal static PatientSetup[] From(Privevex.Noah.ClientIF.PatientSetup[] setups)
		{
			// A null input array becomes an empty result rather than null; each element is copied
			// field by field, and Setup receives the same byte array reference, not a copy. A null
			// element would throw NullReferenceException.
			return Array.ConvertAll(setups ?? new Privevex.Noah.ClientIF.PatientSetup[0], s => new PatientSetup
				{ ID = s.ID, CreateDate = s.CreateDate, PatientId = s.PatientId, ModuleId = s.ModuleId, Setup = s.Setup });
		}
	}
	internal static class ModuleExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsNullOrEmpty(this ICollection obj)
		{
			return true;
		}
	}

	/// <summary>
	/// A protocol number together with its data types and the Protocols collection it belongs to.
	/// </summary>
	public class Protocol : NoahObjectBase
	{
		private readonly short _number;
		private Protocols _parent;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Protocol() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Protocol(Protocol clone)
		{
			// Shallow copy: the new Protocol holds the same DataTypes instance and parent, so
			// adding to the copy's DataTypes also changes the original's.
			_number = clone._number;
			_dataTypes = clone._dataTypes;
			_parent = clone._parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Protocol(Privevex.Noah.ClientIF.IProtocol clone)
		{
			// The instance id is read once and passed to both Code and DataTypes, so both queries
			// use the same id.
			int iid = Global.Root.InstanceId;
			_number = clone.Code(iid);
			_dataTypes = new DataTypes();
			// A null data type list is treated as empty, giving an empty DataTypes collection;
			// Parent is left null here and is set later through the internal setter.
			foreach (IDataDescr dataType in clone.DataTypes(iid) ?? new List<IDataDescr>())
				_dataTypes.Add(new DataType(dataType));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Protocol Copy() { return new Protocol(this); }

		public DataTypes DataTypes { [MethodImpl(MethodImplOptions.NoInlining)] get { return _dataTypes; } }
		public short Number { [MethodImpl(MethodImplOptions.NoInlining)] get { return _number; } }
		public Protocols Parent { [MethodImpl(MethodImplOptions.NoInlining)] get { return _parent; } [MethodImpl(MethodImplOptions.NoInlining)] internal set { _parent = value; } }

		/// <summary>
		/// Decimal text of the number; for example, protocol 12 gives "12".
		/// </summary>
		internal string Name { get { return Number.ToString(); } }

		/// <summary>
		/// Protocols are the same when their numbers are, as a module filter compares them.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Data types and parent are ignored; null or any object that is not a Protocol gives
			// false.
			Protocol other = obj as Protocol;
			return other != null && other._number == _number;
		}

		public override int GetHashCode()
		{
			// The short widens to int, so equal numbers always give equal hashes, which keeps
			// hashing consistent with Equals.
			return _number;
		}

		private readonly DataTypes _dataTypes;
	}

	/// <summary>
	/// Collection of protocols owned by a Module through Parent, which only this assembly can set.
	/// </summary>
	public class Protocols : NoahObjectCollection<Protocol>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Protocols() : base() { }

		public Module Parent { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		private Module _parent;
	}
}

namespace Privevex.Noah
{
	internal static class ReaderWriterLockSlimExtensions
	{
		/// <summary>
		/// Assigned only by the static constructor, once per application domain, before any member
		/// of this class is used.
		/// </summary>
		private static readonly int _defaultTimeOut;
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ReaderWriterLockSlimExtensions()
		{
			// The default is set first, so it stays in effect when the setting is missing or
			// cannot be converted.
			_defaultTimeOut = 15000;
			try
			{
				// A missing key returns null and skips the block, leaving 15000.
				var timeout = ConfigurationManager.AppSettings["LockTimeout"];
				if (timeout != null)
				{
					// The raw text is logged before conversion, so a bad value is still recorded
					// before the catch logs the exception.
					if (log.IsInfoEnabled)
						log.InfoFormat("ReaderWriterLockSlim TimeOut is set to {0}", timeout);
					// Convert.ToInt32 throws FormatException for text such as "abc" and
					// OverflowException for values beyond Int32 range; either lands in the catch
					// below, and the default set above stays in effect because the assignment is
					// never reached.
					_defaultTimeOut = Convert.ToInt32(timeout);
				}
			}
			catch (Exception ex) { log.Error(ex); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDisposable AcquireTimedReadLock(this ReaderWriterLockSlim slimLock) { return null; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDisposable AcquireTimedWriteLock(this ReaderWriterLockSlim slimLock) { return null; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IDisposable AcquireTimedUpgradableReadLock(this ReaderWriterLockSlim slimLock) { return null; }

		private sealed class Disposable : IDisposable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Disposable(Action action) { }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Dispose() { }

			private readonly Action _action;
		}
	}
}

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Describes one notification: its type and the action, session, module and manufacturer ids
	/// involved; only this assembly sets the values.
	/// </summary>
	public class NotifyEventArgs : EventArgs
	{
		public NotificationType Notification { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		public int ActionId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		public int SessionId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		public int ModuleId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		public int ManufacturerId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] internal set; }

		private NotificationType _notification;
		private int _actionId;
		private int _sessionId;
		private int _moduleId;
		private int _manufacturerId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NotifyEventArgs() { }
	}

	/// <summary>
	/// Mutable description of a module for registration, with public setters on every property.
	/// </summary>
	public class RegistrationData : IDisposable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing) { }

		public string UninstallCmd { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string IMCServer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// The list properties start as null until assigned, so readers must allow for null as well
		/// as empty lists.
		/// </summary>
		public List<Registration.ModuleAlias> ModuleAlias { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public List<Registration.Protocol> Protocols { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public List<Registration.DataType> ActionShow { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public List<Registration.DataType> ActionMake { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// Backed by the explicit _show field, so it reads false until set.
		/// </summary>
		public bool Show { [MethodImpl(MethodImplOptions.NoInlining)] get { return _show; } [MethodImpl(MethodImplOptions.NoInlining)] set { _show = value; } }
		public string PrintHandler { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string HelpPath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string ButtonDLLPath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string ExePath { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public int ModuleCategory { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string ModuleName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string Version { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public int ManufacturerModuleId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		/// <summary>
		/// Nullable, unlike ManufacturerModuleId, so it can be left unset.
		/// </summary>
		public int? ReplaceManufacturerModuleId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public int ManufacturerId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		private readonly string _ens;
		private readonly string _lns;
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private int _manufacturerId;
		private int _manufacturerModuleId;
		private int? _replaceManufacturerModuleId;
		private string _moduleName;
		private string _version;
		private int _moduleCategory;
		private string _exePath;
		private string _buttonDLLPath;
		private string _helpPath;
		private string _printHandler;
		private bool _show;
		private List<Registration.DataType> _actionMake;
		private List<Registration.DataType> _actionShow;
		private List<Registration.Protocol> _protocols;
		private List<Registration.ModuleAlias> _moduleAlias;
		private string _imcServer;
		private string _uninstallCmd;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegistrationData() { }
	}
}
