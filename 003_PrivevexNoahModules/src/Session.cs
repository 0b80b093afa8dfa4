using System;
using System.Collections.Generic;
using System.Reflection;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;
using log4net;

namespace Privevex.Noah.Modules
{
	/// <summary>
	/// A patient session, ordered by CompareTo so it can live in the sorted Sessions collection.
	/// </summary>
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
		}

		internal Session(ISession session, Sessions parent)
		{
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

		private void UpdateAllActionReferences(int removedActionId)
		{
		}

		/// <summary>
		/// Part of the chain of event handlers; it always reports the event as handled.
		/// </summary>
		bool IChain.HandleRequest(INCEventArgs args)
		{
			return true;
		}

		/// <summary>
		/// Treats every pair of sessions as equal, so sorting leaves their order unspecified.
		/// </summary>
		public int CompareTo(Session other)
		{
			return 0;
		}
	}
}
