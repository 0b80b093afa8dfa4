using System;
using System.Linq;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// The host's current patient with its sessions.
    /// </summary>
    public class Patient : NoahObjectBase, IChain
    {
        internal readonly IPatient _noahPatientReference;

        internal Patient(IPatient patient)
        {
            int iid = Global.Root.InstanceId;
            _noahPatientReference = patient;
            Id = base.Id = patient.ID(iid);
            FirstName = patient.FirstName(iid);
            LastName = patient.LastName(iid);
            Number = patient.PatientNo(iid);
            BirthDate = patient.BirthDate(iid);
            Sessions = new Sessions(this);
        }

        public int Id { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string Number { get; private set; }
        public DateTime BirthDate { get; private set; }
        public Sessions Sessions { get; private set; }

        /// <summary>
        /// The setup this module keeps for the patient.
        /// </summary>
        public void SetSetupData(byte[] data)
        {
            _noahPatientReference.SetPatientSetup(Global.Root.InstanceId, Global.Root.ModuleId, data);
        }

        public byte[] GetSetupData()
        {
            return _noahPatientReference.GetPatientSetup(Global.Root.InstanceId, Global.Root.ModuleId);
        }

        internal Action FindAction(int actionId)
        {
            return Sessions.SelectMany(s => s.Actions).FirstOrDefault(a => a.Id == actionId);
        }

        /// <summary>
        /// Passes the host's event on to the sessions, read again when actions came in a session
        /// that is new.
        /// </summary>
        bool IChain.HandleRequest(INCEventArgs args)
        {
            if ((args.EventType == NCEventType.ActionAdded || args.EventType == NCEventType.ActionsAdded) && !Sessions.Any(s => s.Id == args.SessionId))
                Sessions = new Sessions(this);
            return Sessions.HandleRequest(args);
        }
    }
}
