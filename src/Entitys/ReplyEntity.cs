/*
 * Carries one API reply: an integer status code, such as an APICode value, and an optional data
 * object of any type.
 */
namespace CommunicationLib.Entitys
{
    /// <summary>
    /// API回复实体类
    /// </summary>
    public class ReplyEntity
    {
        /// <summary>
        /// A new reply starts at Code 0, which means success.
        /// </summary>
        private int m_iCode;
        /// <summary>
        /// 回复状态码 0表示成功其余表示失败
        /// </summary>
        public int Code
        {
            get { return this.m_iCode; }
            set { this.m_iCode = value; }
        }

        private object m_oData;
        /// <summary>
        /// 返回数据，无数据时为null
        /// </summary>
        public object Data
        {
            get { return this.m_oData; }
            set { this.m_oData = value; }
        }
    }
}
