/*
 * Holds the process's one ModuleServer connection to the host, together with the module id,
 * callback and instance id that module code reads. Initialize takes the static connection lock,
 * stores the handler, module id and callback, closes any earlier connection and connects again.
 * Host events reach EventDelegator, which reads the current handler from Global.Root on every
 * event. DisconnectEventHandler and Dispose close the connection under the same lock, and closing
 * also clears the cached module categories.
 */
using System;
using System.Reflection;
using System.Timers;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;
using log4net;

namespace Privevex.Noah.Modules
{
	internal partial class Root : IDisposable
	{
		internal class EventDelegator : MarshalByRefObject
		{
			private readonly string _ens;

			private readonly string _lns;

			/// <summary>
			/// Returning null gives the remoting object no lease, so it is never collected while
			/// the host still calls back into it.
			/// </summary>
			public override object InitializeLifetimeService()
			{
				return null;
			}

			/// <summary>
			/// Hands each host event on to the module's API.
			/// </summary>
			public void NoahClientEventHandler(INCEventArgs args)
			{
				// The handler is copied to a local first, so a change between the null test and
				// the call cannot lead to calling null.
				RootEventHandler handler = Global.Root._moduleAPICallBack;
				if (handler != null)
					handler(args);
			}
		}

		private readonly string _ens;

		private readonly string _lns;

		private IMSCallBack _callback;

		private int _instanceId = ClientIF.Common.InstanceIDNotSet;

		private bool? _editOldActions;

		private NoahProperties _noahProperties;

		internal RootEventHandler _moduleAPICallBack;

		/// <summary>
		/// Static, so the lock is shared by every Root instance in the process.
		/// </summary>
		private static readonly object _syncRoot = new object();

		private static readonly object _syncConnection = new object();

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private bool _remotingInitialized;

		private NoahClientConnect _noahClientRemotingConnection;

		private EventDelegator _eventDelegator;

		/// <summary>
		/// Null until SetUpRemoting connects, and null again after CloseRemoting.
		/// </summary>
		internal INoahClient NoahClientInstance { get; private set; }

		internal int ModuleId { get; set; }

		internal bool Initialized { get; private set; }

		internal bool EditOldActions { get; set; }

		internal NoahProperties NoahProperties { get; set; }

		internal int InstanceId => _instanceId;

		internal object SyncRoot => _syncRoot;

		internal object SyncConnection => _syncConnection;

		internal string ENS => _ens;

		internal string LNS => _lns;

		private ModuleCategories _moduleCategories;

		/// <summary>
		/// The host's module categories, read once a connection, so that a module's category is
		/// the same object each time.
		/// </summary>
		internal ModuleCategories ModuleCategories
		{
			get
			{
				if (_moduleCategories == null)
				{
					_moduleCategories = new ModuleCategories();
					// Needs a connected NoahClientInstance, so this must only be read after
					// Initialize.
					foreach (IModuleCategory category in NoahClientInstance.GetModuleCategories(InstanceId))
						_moduleCategories.Add(new ModuleCategory(category, _moduleCategories));
				}
				return _moduleCategories;
			}
		}

		private void CloseRemoting()
		{
			// The state is cleared before Disconnect is called. If Disconnect throws, the object
			// already reads as closed, and the next SetUpRemoting connects again.
			NoahClientConnect connection = _noahClientRemotingConnection;
			int instanceId = _instanceId;
			_noahClientRemotingConnection = null;
			NoahClientInstance = null;
			_instanceId = ClientIF.Common.InstanceIDNotSet;
			_remotingInitialized = false;
			_moduleCategories = null;
			Initialized = false;
			if (connection != null && instanceId != ClientIF.Common.InstanceIDNotSet)
				connection.Disconnect(instanceId);
		}

		/// <summary>
		/// Matches the System.Timers Elapsed signature. It takes the lock because Elapsed runs on a
		/// pool thread.
		/// </summary>
		internal void DisconnectEventHandler(object sender, ElapsedEventArgs e)
		{
			lock (_syncConnection)
				CloseRemoting();
		}

		private void SetUpRemoting()
		{
			if (_remotingInitialized)
				return;
			_eventDelegator = new EventDelegator();
			_noahClientRemotingConnection = new NoahClientConnect();
			NoahClientInstance = _noahClientRemotingConnection.Connect(_eventDelegator.NoahClientEventHandler, NoahAppType.ModuleServer, _callback, out _instanceId);
			// The flag is set only after Connect returns, so a Connect that throws is tried again
			// on the next call.
			_remotingInitialized = true;
		}

		internal void Initialize(RootEventHandler eventHandler, int moduleId, ICallbackHandler callback)
		{
			lock (_syncConnection)
			{
				_moduleAPICallBack = eventHandler;
				ModuleId = moduleId;
				_callback = callback;
				// The process holds one connection: a connection left from an earlier module is closed.
				if (_remotingInitialized)
				{
					// A failed close is only logged. SetUpRemoting still connects, because
					// CloseRemoting clears _remotingInitialized before it calls Disconnect.
					try
					{
						CloseRemoting();
					}
					catch (Exception ex)
					{
						log.Warn("Earlier connection not closed", ex);
					}
				}
				SetUpRemoting();
				Initialized = true;
			}
		}

		public void Dispose()
		{
			lock (_syncConnection)
				CloseRemoting();
		}
	}
}
