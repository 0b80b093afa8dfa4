/*
 * Holds one Noah action converter's settings, copied once from IActionConverter at construction
 * with Global.Root.InstanceId: class path, data type, source and target format, validate flag and
 * version type. Action.ValidateData picks converters whose DataType, FromDataFmt and ValidateFlag
 * fit the action and looks them up by CLSID, while Action.ConvertData registers all of a module's
 * converters.
 */
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
    public class ActionConverter : NoahObjectBase
    {
        private string _CLSID;
        private short _datatype;
        private short _fromDataFmt;
        private short _toDataFmt;
        private bool _validateFlag;
        private NoahVersionType _versionType;
        private ActionConverters _parent;

        internal ActionConverter()
        { }

        internal ActionConverter(IActionConverter clone)
        {
            int iid = Global.Root.InstanceId;
            // CLSID holds the class path the converter reports.
            _CLSID = clone.ClassPath(iid);
            _datatype = clone.DataType(iid);
            _fromDataFmt = clone.FromDataFmt(iid);
            _toDataFmt = clone.ToDataFmt(iid);
            _validateFlag = clone.ValidateFlag(iid);
            _versionType = clone.VersionType(iid);
        }

        /// <summary>
        /// Same copy as above, plus the owning collection.
        /// </summary>
        internal ActionConverter(IActionConverter clone, ActionConverters parent) : this(clone)
        {
            _parent = parent;
        }

        public string CLSID { get { return _CLSID; } set { _CLSID = value; } }
        public short DataType { get { return _datatype; } set { _datatype = value; } }
        public short FromDataFmt { get { return _fromDataFmt; } set { _fromDataFmt = value; } }
        public short ToDataFmt { get { return _toDataFmt; } set { _toDataFmt = value; } }
        public bool ValidateFlag { get { return _validateFlag; } set { _validateFlag = value; } }
        public ActionConverters Parent {get {return _parent;} internal set {_parent = value;} }

        internal NoahVersionType VersionType { get { return _versionType; } set { _versionType = value; } }
    }
}
