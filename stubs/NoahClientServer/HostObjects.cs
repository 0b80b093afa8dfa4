// The host stand-in's objects, handed to the modules by reference.
using System;
using System.Collections.Generic;
using System.Linq;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    /// <summary>
    /// Every object crosses the channel by reference and lives as long as the host.
    /// </summary>
    public abstract class HostObject : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class HostPatient : HostObject, IPatient
    {
        public int Id;
        public string Number, First, Last;
        public DateTime Birth;
        public readonly List<HostSession> Sessions = new List<HostSession>();
        public readonly Dictionary<int, PatientSetup> Setups = new Dictionary<int, PatientSetup>();
        public readonly List<HostAction> Unbound = new List<HostAction>();

        public int ID(int InstanceID) { return Id; }
        public string FirstName(int InstanceID) { return First; }
        public string LastName(int InstanceID) { return Last; }
        public string PatientNo(int InstanceID) { return Number; }
        public DateTime BirthDate(int InstanceID) { return Birth; }
        public List<ISession> SessionsIF(int InstanceID) { return Sessions.Cast<ISession>().ToList(); }
        public ISession GetSession(int InstanceID, int SessionID) { return Sessions.FirstOrDefault(s => s.Id == SessionID); }
        public IAction GetAction(int InstanceID, int ActionID) { return Sessions.SelectMany(s => s.Actions).FirstOrDefault(a => a.Id == ActionID); }
        public int SessionCount(int InstanceID) { return Sessions.Count; }

        public byte[] GetPatientSetup(int InstanceID, int moduleID)
        {
            PatientSetup setup;
            return Setups.TryGetValue(moduleID, out setup) ? setup.Setup : null;
        }

        public void SetPatientSetup(int InstanceID, int moduleID, byte[] PatientSetup)
        {
            Setups[moduleID] = new PatientSetup { ID = moduleID, CreateDate = DateTime.Now, PatientId = Id, ModuleId = moduleID, Setup = PatientSetup };
            Console.WriteLine("patient {0}: setup of module {1} stored ({2} bytes)", Id, moduleID, PatientSetup == null ? 0 : PatientSetup.Length);
        }

        public void SetID(int InstanceID, int ID) { throw new NotSupportedException(); }
        public short ActivePatient(int InstanceID) { throw new NotSupportedException(); }
        public string Address1(int InstanceID) { throw new NotSupportedException(); }
        public string Address2(int InstanceID) { throw new NotSupportedException(); }
        public string Address3(int InstanceID) { throw new NotSupportedException(); }
        public string City(int InstanceID) { throw new NotSupportedException(); }
        public string Country(int InstanceID) { throw new NotSupportedException(); }
        public string CreatedBy(int InstanceID) { throw new NotSupportedException(); }
        public DateTime CreateDate(int InstanceID) { throw new NotSupportedException(); }
        public string EMail(int InstanceID) { throw new NotSupportedException(); }
        public short Gender(int InstanceID) { throw new NotSupportedException(); }
        public string HomeTelephone(int InstanceID) { throw new NotSupportedException(); }
        public string Insurance1(int InstanceID) { throw new NotSupportedException(); }
        public string Insurance2(int InstanceID) { throw new NotSupportedException(); }
        public string MiddleName(int InstanceID) { throw new NotSupportedException(); }
        public string MobilePhone(int InstanceID) { throw new NotSupportedException(); }
        public Guid PatientGUID(int InstanceID) { throw new NotSupportedException(); }
        public string Physician(int InstanceID) { throw new NotSupportedException(); }
        public string PostalCode(int InstanceID) { throw new NotSupportedException(); }
        public string Province(int InstanceID) { throw new NotSupportedException(); }
        public string Referral(int InstanceID) { throw new NotSupportedException(); }
        public string Salutation(int InstanceID) { throw new NotSupportedException(); }
        public string SSNumber(int InstanceID) { throw new NotSupportedException(); }
        public string Title(int InstanceID) { throw new NotSupportedException(); }
        public string WorkTelephone(int InstanceID) { throw new NotSupportedException(); }
        public string Other1(int InstanceID) { throw new NotSupportedException(); }
        public string Other2(int InstanceID) { throw new NotSupportedException(); }
        public DateTime LastModifiedDate(int InstanceID) { throw new NotSupportedException(); }
        public void Refresh(int InstanceID) { throw new NotSupportedException(); }
    }

    public class HostSession : HostObject, ISession
    {
        public int Id;
        public DateTime Created;
        public readonly List<HostAction> Actions = new List<HostAction>();

        public int ID(int InstanceID) { return Id; }
        public DateTime CreateDate(int InstanceID) { return Created; }
        public int ActionCount(int InstanceID) { return Actions.Count; }
        public List<IAction> ActionsIF(int InstanceID) { return Actions.Cast<IAction>().ToList(); }
        public IAction GetAction(int InstanceID, int actionID) { return Actions.FirstOrDefault(a => a.Id == actionID); }
        public void SetID(int InstanceID, int ID) { throw new NotSupportedException(); }
        public void Purge(int InstanceID) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A stored action, bound to a session or, with NextId set, unbound; Update keeps the earlier
    /// version as archive, and gives an unbound action a new id.
    /// </summary>
    public class HostAction : HostObject, IAction, IUnBoundAction
    {
        internal Func<int> NextId;
        public int Id, SessionId, ModuleId;
        public DateTime Created, Modified, Group;
        public string Text;
        public short Device, TypeCode, Fmt, Ext;
        public byte[] Public, Private;
        public int[] Refs;
        public bool IsHidden;
        public readonly List<HostArchivedAction> Archive = new List<HostArchivedAction>();
        internal Action<HostAction, byte[]> Validate = (action, data) => { };

        public int ID(int InstanceID) { return Id; }
        public DateTime CreateDate(int InstanceID) { return Created; }
        public DateTime LastModifiedDate(int InstanceID) { return Modified; }
        public int SessionID(int InstanceID) { return SessionId; }
        public int UserID(int InstanceID) { return 1; }
        public string UserInitials(int InstanceID) { return "SU"; }
        public int ModuleID(int InstanceID) { return ModuleId; }
        public string Description(int InstanceID) { return Text; }
        public short DeviceType(int InstanceID) { return Device; }
        public short DataTypeCode(int InstanceID) { return TypeCode; }
        public short DataFmtStd(int InstanceID) { return Fmt; }
        public short DataFmtExt(int InstanceID) { return Ext; }
        public byte[] PrivateData(int InstanceID) { return Private; }
        public byte[] PublicData(int InstanceID) { return Public; }
        public bool IsRemoved(int InstanceID) { return this is HostArchivedAction; }
        public bool Hidden(int InstanceID) { return IsHidden; }
        public DateTime ActionGroup(int InstanceID) { return Group; }
        public int[] ReferencedActionIDs(int InstanceID) { return Refs; }
        public void PutPrivateData(int InstanceID, byte[] Data) { Update(InstanceID, null, null, null, null, Data, null, null, null, null, null, null); }
        public void PutPublicData(int InstanceID, byte[] Data) { Update(InstanceID, null, null, null, Data, null, null, null, null, null, null, null); }
        public void ReferencedActionIDs(int InstanceID, int[] RefsIDs) { Update(InstanceID, null, null, null, null, null, RefsIDs, null, null, null, null, null); }

        public virtual void Update(int InstanceID, string description, short? devicetype, int? moduleid, byte[] publicdata, byte[] privatedata, int[] refactionids,
            short? DataTypeCode, short? DataFmtStd, short? DataFmtExt, bool? Hidden, DateTime? actionGroup)
        {
            if (publicdata != null)
                Validate(this, publicdata);
            Archive.Add(new HostArchivedAction(this));
            Text = description ?? Text;
            Device = devicetype ?? Device;
            ModuleId = moduleid ?? ModuleId;
            Public = publicdata ?? Public;
            Private = privatedata ?? Private;
            Refs = refactionids ?? Refs;
            TypeCode = DataTypeCode ?? TypeCode;
            Fmt = DataFmtStd ?? Fmt;
            Ext = DataFmtExt ?? Ext;
            IsHidden = Hidden ?? IsHidden;
            Group = actionGroup ?? Group;
            Modified = DateTime.Now;
            int earlierId = Id;
            if (NextId != null)
                Id = NextId();
            Console.WriteLine("action {0} updated{1}, {2} earlier version(s) archived{3}", earlierId, NextId == null ? "" : " as " + Id, Archive.Count,
                Refs == null || Refs.Length == 0 ? "" : ", references " + string.Join(" ", Refs));
        }

        public void SetID(int InstanceID, int ID) { throw new NotSupportedException(); }
        public void Remove(int InstanceID) { throw new NotSupportedException(); }
        public void Restore(int InstanceID) { throw new NotSupportedException(); }
        public byte[] ConvertData(int InstanceID, short toFormat) { throw new NotSupportedException(); }
        public void Purge(int InstanceID) { throw new NotSupportedException(); }

        public void Retrieve(int InstanceID, out int Id, out DateTime CreateDate, out DateTime LastModifiedDate, out int SessionID, out int UserID,
            out string UserInitials, out int ModuleID, out string Description, out short DeviceType, out short DataTypeCode, out short DataFmtStd,
            out short DataFmtExt, out bool Removed, out bool Hidden, out DateTime ActionGroup)
        {
            throw new NotSupportedException();
        }

        public void Retrieve(int InstanceID, out int ID, out DateTime CreateDate, out DateTime LastModifiedDate, out int UserID,
            out string UserInitials, out int ModuleID, out string Description, out short DeviceType, out short DataTypeCode, out short DataFmtStd,
            out short DataFmtExt, out bool Removed, out bool Hidden, out DateTime ActionGroup)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// An earlier version of an action; it is not written to.
    /// </summary>
    public class HostArchivedAction : HostAction, NoahArchivedAction
    {
        public HostArchivedAction(HostAction of)
        {
            Id = of.Id; SessionId = of.SessionId; ModuleId = of.ModuleId; Created = of.Created; Modified = of.Modified; Group = of.Group;
            Text = of.Text; Device = of.Device; TypeCode = of.TypeCode; Fmt = of.Fmt; Ext = of.Ext;
            Public = of.Public; Private = of.Private; Refs = of.Refs; IsHidden = of.IsHidden;
        }

        public override void Update(int InstanceID, string description, short? devicetype, int? moduleid, byte[] publicdata, byte[] privatedata, int[] refactionids,
            short? DataTypeCode, short? DataFmtStd, short? DataFmtExt, bool? Hidden, DateTime? actionGroup)
        {
            throw new InvalidOperationException("An archived action cannot be changed.");
        }
    }

    public class HostModule : HostObject, IModule
    {
        public int ManufacturerId, ManufacturerModuleId, Category;
        public string Name, VersionText, ExePath, ButtonDll, Help, Print, Imc, Uninstall;
        public bool Visible;
        public List<IDataDescr> Make, ShowList;
        public List<IProtocol> ProtocolList;
        public List<IManufacModulIds> Aliases;
        public DateTime Registered = DateTime.Now;

        public int Id { get { return ManufacturerId * 65536 + ManufacturerModuleId; } }

        public NoahVersionType ExeType(int InstanceID) { return NoahVersionType.Noah4; }
        public string ModuleName(int InstanceID) { return Name; }
        public int ModuleID(int InstanceID) { return Id; }
        public int ModuleCategory(int InstanceID) { return Category; }
        public string ClassPath(int InstanceID) { return ExePath; }
        public string Version(int InstanceID) { return VersionText; }
        public string ButtonDLLPath(int InstanceID) { return ButtonDll; }
        public List<IProtocol> Protocols(int InstanceID) { return ProtocolList ?? new List<IProtocol>(); }
        public bool Show(int InstanceID) { return Visible; }
        public List<IDataDescr> ActionMake(int InstanceID) { return Make ?? new List<IDataDescr>(); }
        public List<IDataDescr> ActionShow(int InstanceID) { return ShowList ?? new List<IDataDescr>(); }
        public string HelpPath(int InstanceID) { return Help; }
        public int ManufactureModuleID(int InstanceID) { return ManufacturerModuleId; }
        public int ManufacturerID(int InstanceID) { return ManufacturerId; }
        public DateTime RegistrationDate(int InstanceID) { return Registered; }
        public string IMCServer(int InstanceID) { return Imc; }
        public string UnregistrationCmd(int InstanceID) { return Uninstall; }
        public string PrintHandler(int InstanceID) { return Print; }
        public List<IManufacModulIds> ModuleAlias(int InstanceID) { return Aliases ?? new List<IManufacModulIds>(); }
        public List<IDataDescr> ActioShowCreate(int InstanceID) { throw new NotSupportedException(); }
        public List<IManufacModulIds> SubSelect(int InstanceID) { throw new NotSupportedException(); }
    }

    public class HostModuleCategory : HostObject, IModuleCategory
    {
        public int CategoryCode, Count;
        public string CategoryName;

        public string Name(int InstanceID) { return CategoryName; }
        public int Code(int InstanceID) { return CategoryCode; }
        public int Cardinality(int InstanceID) { return Count; }
    }

    public class HostActionConverter : HostObject, IActionConverter
    {
        public NoahVersionType Type;
        public string Path;
        public short Code, From, To;
        public bool ValidateData;

        public NoahVersionType VersionType(int InstanceID) { return Type; }
        public string ClassPath(int InstanceID) { return Path; }
        public short DataType(int InstanceID) { return Code; }
        public short FromDataFmt(int InstanceID) { return From; }
        public short ToDataFmt(int InstanceID) { return To; }
        public bool ValidateFlag(int InstanceID) { return ValidateData; }
    }

    public class HostDataDescr : HostObject, IDataDescr
    {
        public short Code, Fmt;

        public short DataType(int InstanceID) { return Code; }
        public short DataFmtStd(int InstanceID) { return Fmt; }
    }

    public class HostProtocol : HostObject, IProtocol
    {
        public short ProtocolCode;
        public List<IDataDescr> Types;

        public List<IDataDescr> DataTypes(int InstanceID) { return Types; }
        public short Code(int InstanceID) { return ProtocolCode; }
    }

    public class HostManufacModulIds : HostObject, IManufacModulIds
    {
        public short Manufacturer, Module;

        public short ManufactureID(int InstanceID) { return Manufacturer; }
        public short ManufactureModuleID(int InstanceID) { return Module; }
    }

    public class HostEventArgs : HostObject, INCEventArgs
    {
        public NCEventType EventType { get; set; }
        public int ActionId { get; set; }
        public int[] ActionIds { get; set; }
        public int PatientId { get; set; }
        public int SessionId { get; set; }
        public int UpdatedID { get; set; }
        public int ManufacturerID { get; set; }
        public int ModuleId { get; set; }
        public int UserId { get; set; }
        public int RunningModuleHandle { get; set; }
        public string Description { get; set; }
        public int Param1 { get; set; }
        public int Param2 { get; set; }
        public int Param3 { get; set; }
        public object Param4 { get; set; }
        public int StatusUpdateID { get; set; }
        public int TransactionID { get; set; }
        public int TransactionItemID { get; set; }
    }
}
