using System.Reflection;
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// Sorted session collection owned by a Patient; _filterLock guards the current filter.
	/// </summary>
	public sealed class Sessions : NoahSortedObjectCollectionWithChain<Session, Patient>
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private SessionFilter _currentFilter;

		private readonly object _filterLock;

		internal Sessions()
		{
		}

		internal Sessions(Sessions clone)
		{
		}

		internal Sessions(Patient parent) : base(parent)
		{
			_filterLock = new object();
			FilterPredicate = session => true;
			foreach (ISession session in parent._noahPatientReference.SessionsIF(Global.Root.InstanceId))
				Add(new Session(session, this));
		}

		/// <summary>
		/// Each session then lists only the actions the filter includes, and only sessions with
		/// such an action are listed.
		/// </summary>
		internal void ApplyFilter(SessionFilter filter)
		{
			lock (_filterLock)
			{
				filter.Parent = this;
				foreach (Session session in items)
					session.Actions.FilterPredicate = filter.IncludeItem;
				FilterPredicate = session => session.Actions.Count > 0;
			}
		}

		/// <summary>
		/// Setting the filter applies it.
		/// </summary>
		public SessionFilter Filter
		{
			get
			{
				return _currentFilter;
			}
			set
			{
				_currentFilter = value;
				ApplyFilter(value);
			}
		}
	}
}
