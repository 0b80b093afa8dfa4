/*
 * Represents one host session: when built from an ISession it takes the id and creation date under
 * the current instance id and loads the session's actions. As a link in the event-handler chain,
 * it removes deleted action ids from other actions' references, reloads its actions when the host
 * reports actions added to this session, and then passes the event to its actions. Sessions sort
 * by creation date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;
using log4net;

namespace Privevex.Noah.Modules
{
	public sealed class Session : NoahObjectBase, IChain, IComparable<Session>
	{
		private readonly string _ens;

		private readonly string _lns;

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private ISession _noahSessionReference;

		private Sessions _parent;

		private Actions _actions;

		private readonly Dictionary<string, bool> _propertyCached;

		private DateTime _createDate;

		internal Session()
		{
		}

		internal Session(Sessions parent)
		{
			// This constructor stamps the current time and creates an empty Actions. It leaves
			// _noahSessionReference null, so HandleRequest never reloads such a session.
			_parent = parent;
			_createDate = DateTime.Now;
			Actions = new Actions(this);
		}

		internal Session(ISession session, Sessions parent) : this(parent)
		{
			_noahSessionReference = session;
			// Writes both this class's Id and the base Id, so code reading either one sees the
			// same value.
			Id = base.Id = session.ID(Global.Root.InstanceId);
			_createDate = session.CreateDate(Global.Root.InstanceId);
			Actions.Load(session);
		}

		internal Session(Session clone)
		{
		}

		public int Id { get; internal set; }

		public Actions Actions { get; internal set; }

		public DateTime CreateDate
		{
			get
			{
				return _createDate;
			}
			internal set
			{
				_createDate = value;
			}
		}

		public Sessions Parent => _parent;

		/// <summary>
		/// The module that handles this session's actions: the connected one.
		/// </summary>
		internal IEnumerable<Module> Handlers
		{
			// Builds a new Modules list on each read and keeps the modules whose ModuleId equals
			// Global.Root.ModuleId, which may be none.
			get { return new Modules { Filter = new ModuleFilter() }.Where(m => m.ModuleId == Global.Root.ModuleId); }
		}

		internal NoahDataConvert NoahDataConvertReference { get; } = new NoahDataConvert();

		private void UpdateAllActionReferences(int removedActionId)
		{
			// Actions with null references are skipped. For example, references [3,7,9] with 7
			// removed become [3,9].
			foreach (Action action in Actions.Where(a => a.ReferencedActions != null && a.ReferencedActions.Contains(removedActionId)))
				action.ReferencedActions = action.ReferencedActions.Where(id => id != removedActionId).ToArray();
		}

		/// <summary>
		/// Part of the chain of event handlers: actions added to this session on the host are read
		/// again, and the event is passed on to the actions.
		/// </summary>
		bool IChain.HandleRequest(INCEventArgs args)
		{
			if (args.EventType == NCEventType.ActionRemoved || args.EventType == NCEventType.ActionPurged)
				UpdateAllActionReferences(args.ActionId);
			if ((args.EventType == NCEventType.ActionAdded || args.EventType == NCEventType.ActionsAdded) && args.SessionId == Id && _noahSessionReference != null)
			{
				// Replaces the Actions object instead of adding to it, so the session holds the
				// host's full current list.
				Actions = new Actions(this);
				Actions.Load(_noahSessionReference);
			}
			return Actions.HandleRequest(args);
		}

		/// <summary>
		/// Orders sessions by their creation date.
		/// </summary>
		public int CompareTo(Session other)
		{
			// Equal creation dates compare as 0.
			return CreateDate.CompareTo(other.CreateDate);
		}
	}
}
