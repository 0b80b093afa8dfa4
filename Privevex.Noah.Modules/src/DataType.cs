using System;
using System.ComponentModel;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Describes a unique Data Type.
    /// </summary>
    public class DataType : NoahObjectBase
    {
        #region Private Fields
        private short _code;
        private short _format;
        private short _formatExt;
        #endregion // Private Fields

        #region Constructors
        /// <summary>
        /// Constructor for blank data type.
        /// </summary>
        public DataType()
        {
        }

        /// <summary>
        /// Constructor for a data type from a <see cref="IDataDescr"/> interface object.
        /// </summary>
        /// <param name="clone">Another <see cref="IDataDescr"/> interface object.</param>
        internal DataType(IDataDescr clone)
        {
            // Format and FormatExt arrive as other types and are cast to short to fit the fields.
            _code = clone.DataType(Global.Root.InstanceId);
            _format = clone.DataFmtStd(Global.Root.InstanceId);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="clone">Another <see cref="DataType"/> object.</param>
        internal DataType(DataType clone)
        {
            Set(clone);
        }

        /// <summary>
        /// Create a populated data type.
        /// </summary>
        /// <param name="code">The data type code.</param>
        /// <param name="formatStd">The standard format code for the data type.</param>
        /// <param name="formatExt">The Extended format code for the data type.</param>
        internal DataType(short code, short formatStd, short formatExt)
        {
            _code = code;
            _format = formatStd;
            _formatExt = formatExt;
        }
        #endregion // Constructors

        /// <summary>
        /// Stands for no data type; assigning it to an action is ignored.
        /// </summary>
        internal static readonly DataType Undefined = new DataType();

        internal event PropertyChangedEventHandler PropertyChanged;

        #region Public Methods
        /// <summary>
        /// Make a copy of the <see cref="DataType"/> object.
        /// </summary>
        /// <returns>A new <see cref="DataType"/></returns>
        public DataType Copy()
        {
            // MemberwiseClone gives a full independent copy here because every field is a short
            // value type.
            return (DataType) MemberwiseClone();
        }

        /// <summary>
        /// Copy all the properties from a <see cref="DataType"/> object.
        /// </summary>
        /// <param name="dataType"></param>
        public void Set(DataType dataType)
        {
            // Reads through the source's properties, so the source must not be null.
            _code = dataType.Code;
            _format = dataType.Format;
            _formatExt = dataType.FormatExt;
        }
        #endregion // Public Methods

        #region Public Properties
        /// <summary>
        /// Gets or sets the data type Code.
        /// </summary>
        public short Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Gets or sets the Standard data format.
        /// </summary>
        public short Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// Gets or sets the extended data format.
        /// </summary>
        public short FormatExt
        {
            get { return _formatExt; }
            set { _formatExt = value; }
        }
        #endregion // Public Properties

        #region Internal Methods
        /// <summary>
        /// Only the three client-only codes are rejected. Any other code counts as valid, including
        /// the zero left by the blank constructor.
        /// </summary>
        internal bool IsValidDataType()
        {
            // rule out CLIENT ONLY data types
            // ...HIG_IMC_PROTOCOL_FLAG is used on behalf of IMC containers.
            // ...NOAH_EVERYTHING_CODE is used to indicate that a container can handle any data type.
            return Code != (short)PrivevexNoahIFConstants.DataCodeReadOnly
                && Code != (short)PrivevexNoahIFConstants.DataCodeProtocols
                && Code != (short)PrivevexNoahIFConstants.NoahEverythingCode;
        }
        #endregion // Internal Methods
    }
}
