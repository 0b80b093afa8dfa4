/*
 * Reads one patient's stored fields and walks into that patient's sessions and actions.
 */
using System;
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Every member takes the connection's InstanceID, and the patient's ID comes from IBaseObject.
    /// </summary>
    public interface IPatient : IBaseObject 
    {
        short ActivePatient(int InstanceID);
        string Address1(int InstanceID);
        string Address2(int InstanceID);
        string Address3(int InstanceID);
        DateTime BirthDate(int InstanceID);
        string City(int InstanceID);
        /// <summary>
        /// Unlike IHIPAALogRec.PatientNo, this is a string.
        /// </summary>
        string PatientNo(int InstanceID);
        string Country(int InstanceID);
        string CreatedBy(int InstanceID);
        DateTime CreateDate(int InstanceID);
        string EMail(int InstanceID);
        string FirstName(int InstanceID);
        short Gender(int InstanceID);
        string HomeTelephone(int InstanceID);
        string Insurance1(int InstanceID);
        string Insurance2(int InstanceID);
        string LastName(int InstanceID);
        string MiddleName(int InstanceID);
        string MobilePhone(int InstanceID);
        /// <summary>
        /// A GUID is kept beside the integer ID from IBaseObject.
        /// </summary>
        Guid PatientGUID(int InstanceID);
        string Physician(int InstanceID);
        string PostalCode(int InstanceID);
        string Province(int InstanceID);
        string Referral(int InstanceID);
        string Salutation(int InstanceID);
        int SessionCount(int InstanceID);
        string SSNumber(int InstanceID);
        string Title(int InstanceID);
        string WorkTelephone(int InstanceID);
        string Other1(int InstanceID);
        string Other2(int InstanceID);
        DateTime LastModifiedDate(int InstanceID);
        /// <summary>
        /// Per-module setup data is a byte array read here and written by SetPatientSetup, both
        /// keyed by moduleID.
        /// </summary>
        byte[] GetPatientSetup(int InstanceID, int moduleID);
        /// <summary>
        /// Takes no arguments beyond the InstanceID, so what it reloads is up to the
        /// implementation.
        /// </summary>
        void Refresh(int InstanceID);
        void SetPatientSetup(int InstanceID, int moduleID, byte[] PatientSetup);
        /// <summary>
        /// Sessions can be read as a whole list or fetched one at a time by SessionID.
        /// </summary>
        List<ISession> SessionsIF(int InstanceID);
        ISession GetSession(int InstanceID, int SessionID);
        /// <summary>
        /// Fetches an action by ID directly from the patient, without going through its session
        /// first.
        /// </summary>
        IAction GetAction(int InstanceID, int ActionID);
    }
}
