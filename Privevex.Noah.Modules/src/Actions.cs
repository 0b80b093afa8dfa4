/*
 * Keeps the actions of one session in a sorted collection and writes new ones to the host. Load
 * fills the collection from a session's IAction list without storing anything. AddEx sends all
 * given actions in one AddActions call and sets the parent session's Id to the session id the host
 * returns. It then adds Action objects read back from the host for the new ids, not the objects
 * passed in. Copy stores a duplicate of an action and, recursively, of each action it references.
 */
using System.Linq;
using System.Reflection;
using log4net;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// The actions of one session, ordered by Action.CompareTo; Add stores a new action on the
    /// host and returns the host's id.
    /// </summary>
    public sealed class Actions : NoahSortedObjectCollectionWithChain<Action, Session>
    {
        internal static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        internal Actions(Session parent) : base(parent)
        {
            // The filter admits every action.
            FilterPredicate = action => true;
        }

        internal object ActionsLock { get; } = new object();

        internal Actions NoahActionsReference { get { return this; } }

        private static INoahClient Client { get { return Global.Root.NoahClientInstance; } }

        internal void Load(ISession session)
        {
            foreach (IAction action in session.ActionsIF(Global.Root.InstanceId))
                base.Add(new Action(action, this));
        }

        /// <summary>
        /// new hides the base Add: through this type an action is stored on the host, while
        /// base.Add, used by Load and AddEx, only adds in memory.
        /// </summary>
        public new int Add(Action action)
        {
            return AddEx(new[] { action })[0];
        }

        /// <summary>
        /// Stores the actions in one call; the ids come back in the order given.
        /// </summary>
        public int[] AddEx(Action[] actions)
        {
            int iid = Global.Root.InstanceId;
            int[] ids;
            int sessionId;
            Client.AddActions(iid, actions.Select(a => a.Description).ToArray(), actions.Select(a => a.DeviceType).ToArray(),
                actions.Select(a => a.DataType.Format).ToArray(), actions.Select(a => a.DataType.FormatExt).ToArray(),
                actions.Select(a => a.ModuleId).ToArray(), actions.Select(a => a.DataType.Code).ToArray(),
                actions.Select(a => a.GetPublicData()).ToArray(), actions.Select(a => a.GetPrivateData()).ToArray(),
                actions.Select(a => a.ReferencedActions).ToArray(), actions.Select(a => a.Hidden).ToArray(),
                actions.Select(a => a.ActionGroup).ToArray(), out ids, out sessionId);
            // The parent session takes the session id the host reports for the stored actions.
            Parent.Id = sessionId;
            IPatient patient = Client.CurrentPatient(iid);
            // Each id is read back from the current patient, so the collection gets the stored
            // values in the order of ids.
            foreach (int id in ids)
                base.Add(new Action(patient.GetAction(iid, id), this));
            return ids;
        }

        /// <summary>
        /// Stores a copy of the action, and a copy of each action it references.
        /// </summary>
        internal IAction Copy(IAction action)
        {
            int iid = Global.Root.InstanceId;
            IPatient patient = Client.CurrentPatient(iid);
            int[] refs = action.ReferencedActionIDs(iid);
            // References are copied first, depth first, so the new action points at the copies'
            // new ids. For A referencing B and C, B and C are stored before A, and A is stored
            // with their ids. Without references, refs stays null.
            if (refs != null)
                refs = refs.Select(r => Copy(patient.GetAction(iid, r)).ID(iid)).ToArray();
            int id, sessionId;
            Client.AddAction(iid, action.Description(iid), action.DeviceType(iid), action.DataFmtStd(iid), action.DataFmtExt(iid), action.ModuleID(iid),
                action.DataTypeCode(iid), action.PublicData(iid), action.PrivateData(iid), refs, action.Hidden(iid), action.ActionGroup(iid), out id, out sessionId);
            return patient.GetAction(iid, id);
        }
    }
}
