using System.Reflection;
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

		internal Sessions(Patient parent)
		{
		}

		internal void ApplyFilter(SessionFilter filter)
		{
		}

		/// <summary>
		/// The setter stores the filter without calling ApplyFilter.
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
			}
		}
	}
}
