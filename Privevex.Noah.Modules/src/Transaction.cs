/*
 * Implements ITransaction with fixed results. Attach and create calls return 0 or null,
 * ChangeState, RemoveItem and AttachStatusUpdate do nothing, and every property returns a
 * constant.
 */
using System;
using System.Collections.ObjectModel;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;

namespace Privevex.Noah.Modules
{
	internal class Transaction : ITransaction, IComparable<Transaction>
	{
		public int AttachActionItem(object actionItem)
		{
			return 0;
		}

		public object AttachFileItem(string pathAndFilename)
		{
			return null;
		}

		public void ChangeState(StateType state)
		{
		}

		public void RemoveItem(object actionItem)
		{
		}

		public ReadOnlyCollection<object> GetItems()
		{
			return null;
		}

		public void AttachStatusUpdate(object statusUpdate)
		{
		}

		public object GetAction()
		{
			return null;
		}

		public object CreateProductOrder(string description)
		{
			return null;
		}

		public object CreateStatusUpdate(object productOrder, StatusUpdateType statusUpdate, string description)
		{
			return null;
		}

		public object ConnectionInfo { get; set; }

		public int Id => 0;

		/// <summary>
		/// Reports the transaction as unbound, with Id 0 and default state, order type and user
		/// type.
		/// </summary>
		public bool IsUnBoundTransaction => true;

		public StateType State => default(StateType);

		public TransactionOrderType TransactionOrderType => default(TransactionOrderType);

		public UserType UserType => default(UserType);

		/// <summary>
		/// Every pair of transactions compares as equal.
		/// </summary>
		public int CompareTo(Transaction other)
		{
			return 0;
		}
	}
}
