/*
 * Stands for a message payload with no data: it passes zero to the MsgData constructor, dumps only
 * a header line and reports its data type as None.
 */
namespace LORRIRIA.LDV
{
    /// <summary>
    /// MsgData for "no data"
    /// </summary>
    public sealed class NoMsgData : MsgData
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NoMsgData()
            : base(0)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes just a header, since this class holds no fields of its own to dump.
        /// </summary>
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- NoMsgData ---");
        }
        #endregion

        #region Public Properties

        public override MsgDataType MsgDataType
        {
            get { return MsgDataType.None; }
        }

        #endregion
    }

}
