/*
 * Groups the settings for one database instance (server IP, database name, user and password, a
 * connection limit and website information) together with the API secret and developer identifier
 * tied to it. Each property simply reads and writes its private field with no checks, so callers
 * must fill and validate the values themselves.
 */
namespace CommunicationLib.Entitys
{
    /// <summary>
    /// 数据库实例
    /// </summary>
    public class DBInstanceEntity
    {
        private string m_szSecret;
        /// <summary>
        /// API 秘钥
        /// </summary>
        public string Secret
        {
            get { return m_szSecret; }
            set { m_szSecret = value; }
        }

        /// <summary>
        /// String settings that are never assigned stay null; nothing here supplies defaults.
        /// </summary>
        private string m_szDeveloper;
        /// <summary>
        /// 开发商标识
        /// </summary>
        public string Developer
        {
            get { return m_szDeveloper; }
            set { m_szDeveloper = value; }
        }

        private string m_szIP;
        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get { return m_szIP; }
            set { m_szIP = value; }
        }

        private string m_szDB;
        /// <summary>
        /// DB
        /// </summary>
        public string DB
        {
            get { return m_szDB; }
            set { m_szDB = value; }
        }

        private string m_szUser;
        /// <summary>
        /// User
        /// </summary>
        public string User
        {
            get { return m_szUser; }
            set { m_szUser = value; }
        }

        private string m_szPWD;
        /// <summary>
        /// PWD
        /// </summary>
        public string PWD
        {
            get { return m_szPWD; }
            set { m_szPWD = value; }
        }

        /// <summary>
        /// Left unset this is 0, and no range is enforced, so any limit, including zero or a
        /// negative number, is stored as given.
        /// </summary>
        private int m_iMaxDBCon;
        /// <summary>
        /// 最大连接数
        /// </summary>
        public int MaxDBCon
        {
            get { return m_iMaxDBCon; }
            set { m_iMaxDBCon = value; }
        }

        private string m_szWebsite;
        /// <summary>
        /// 网站信息
        /// </summary>
        public string Website
        {
            get { return m_szWebsite; }
            set { m_szWebsite = value; }
        }
    }
}
