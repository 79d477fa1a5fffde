using System;

namespace LORRIRIA.LDV {
    /// <summary>
    /// 测力系统通用异常
    /// </summary>
    public sealed class LDVException : ApplicationException {
        #region Contructors
        /// <summary>
        /// 构造函数
        /// </summary>
        public LDVException()
            : base() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message">异常消息</param>
        public LDVException(string message)
            : base(message) { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message">异常消息</param>
        public LDVException(System.Enum message)
            : base(EnumTool.GetDescription(message)) { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message">异常消息</param>
        /// <param name="innerException">上一个异常</param>
        public LDVException(string message, Exception innerException)
            : base(message, innerException) { }
        #endregion
    }
}
