/*
 * Reads one session of a patient: its create date and its actions, as a count, a list or one
 * action by ID. Purge is also declared here.
 */
using System;
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface ISession : IBaseObject
    {
        DateTime CreateDate(int InstanceID);
        /// <summary>
        /// ActionCount returns a number without building the list that ActionsIF returns.
        /// </summary>
        int ActionCount(int InstanceID);
        List<IAction> ActionsIF(int InstanceID);
        IAction GetAction(int InstanceID, int actionID);
        void Purge(int InstanceID);
    }
}
