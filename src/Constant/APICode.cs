/*
 * Defines the integer status codes that API replies carry: -1 for failure, 0 for success, 1 to 11
 * for specific request and lookup errors, and 500 for a server error. ErrorToString turns a code
 * into a readable Chinese message.
 */
namespace CommunicationLib.Constant
{
    /// <summary>
    /// These are const fields, so their values are compiled into every assembly that uses them;
    /// changing a value means rebuilding those callers too.
    /// </summary>
    public struct APICode
    {
        /// <summary>
        /// 执行失败
        /// </summary>
        public const int Fail = -1;

        /// <summary>
        /// 成功
        /// </summary>
        public const int Sucess = 0;

        /// <summary>
        /// 数据头部错误
        /// </summary>
        public const int HeadError = 1;

        /// <summary>
        /// 消息头部长度与实际长度不一致，数据不完整
        /// </summary>
        public const int LengError = 2;

        /// <summary>
        /// 握手失败
        /// </summary>
        public const int HandshakeError = 3;

        /// <summary>
        /// 读取数据超时
        /// </summary>
        public const int Timeout = 4;

        /// <summary>
        /// 消息超出最大长度
        /// </summary>
        public const int MessageOverlength = 5;

        /// <summary>
        /// API不支持
        /// </summary>
        public const int NotSupply = 6;

        /// <summary>
        /// 密钥错误
        /// </summary>
        public const int SecretError = 7;

        /// <summary>
        /// 消息解析失败
        /// </summary>
        public const int MessageValidateFail = 8;

        /// <summary>
        /// 模块不存在
        /// </summary>
        public const int ModuleNotExiste = 9;

        /// <summary>
        /// 单据类型不存在
        /// </summary>
        public const int VchtypeNotExiste = 10;

        /// <summary>
        /// 机构编号为空
        /// </summary>
        public const int BranchidEmpty = 11;

        /// <summary>
        /// 服务器内部错误
        /// </summary>
        public const int ServerError = 500;

        /// <summary>
        /// Compares the code against each constant in turn and returns the first match's message;
        /// e.g. 4 passes the first five checks and gives the timeout message.
        /// </summary>
        public static string ErrorToString(int in_iCode)
        {
            if (APICode.Fail == in_iCode) return "请求失败";
            if (APICode.Sucess == in_iCode) return "请求成功";
            if (APICode.HeadError == in_iCode) return "消息头部错误";
            if (APICode.LengError == in_iCode) return "消息头部长度与实际长度不一致";
            if (APICode.HandshakeError == in_iCode) return "握手失败";
            if (APICode.Timeout == in_iCode) return "读取数据超时";
            if (APICode.MessageOverlength == in_iCode) return "消息超长";
            if (APICode.NotSupply == in_iCode) return "API未提供";
            if (APICode.SecretError == in_iCode) return "API密钥错误";
            if (APICode.MessageValidateFail == in_iCode) return "消息验证失败";
            if (APICode.ModuleNotExiste == in_iCode) return "模块不存在";
            if (APICode.VchtypeNotExiste == in_iCode) return "单据类型不存在";
            if (APICode.BranchidEmpty == in_iCode) return "机构编号为空";
            if (APICode.ServerError == in_iCode) return "服务器内部出错";

            // Any code not listed, such as 404, falls through to an empty string rather than an
            // error.
            return "";
        }
    }
}
