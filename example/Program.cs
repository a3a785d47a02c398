/*
 * Example caller of CommunicationLib: a controller for product FZS whose database instances come
 * from a small DataTable built in code, standing in for the caller's own database query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using CommunicationLib;
using CommunicationLib.Common;
using CommunicationLib.CommunicationInterface;
using CommunicationLib.Constant;
using CommunicationLib.Entitys;

namespace Example
{
    /// <summary>
    /// Main reads this Product value back by reflection, so the attribute must stay on the class.
    /// </summary>
    [Controller(Product = ProductType.FZS)]
    public class FZSController : IController
    {
        /// <summary>
        /// Filled once in the constructor and only read afterwards, by CallAPI.
        /// </summary>
        private List<DBInstanceEntity> m_lstInstance;

        public FZSController()
        {
            // 代替调用方自己的数据库查询
            DataTable dTable = new DataTable();
            // Column names must match the entity's property names, because Fill copies each column
            // into the property of the same name.
            dTable.Columns.Add("Secret", typeof(string));
            dTable.Columns.Add("DB", typeof(string));
            dTable.Columns.Add("MaxDBCon", typeof(int));
            dTable.Rows.Add("secret-a", "ShopA", 10);
            dTable.Rows.Add("secret-b", "ShopB", 20);
            this.m_lstInstance = EntityBuilder<DBInstanceEntity>.Fill(dTable.CreateDataReader()).ToList();
        }

        /// <summary>
        /// Finds the first instance whose Secret equals the given one. With "secret-b", the reply
        /// carries Code Sucess and Data "ShopB". With no match, it returns at once with SecretError
        /// and leaves Data unset.
        /// </summary>
        public ReplyEntity CallAPI(string in_strEndPoint, string in_strSecret, string in_strFun, string in_strRequest)
        {
            ReplyEntity reply = new ReplyEntity();
            DBInstanceEntity instance = this.m_lstInstance.FirstOrDefault(x => x.Secret == in_strSecret);
            if (instance == null)
            {
                reply.Code = APICode.SecretError;
                return reply;
            }
            reply.Code = APICode.Sucess;
            reply.Data = instance.DB;
            return reply;
        }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            string strSecret = args.Length > 0 ? args[0] : string.Empty;
            ReplyEntity reply = new FZSController().CallAPI("f34ab-bc22-12cd323", strSecret, "GetDB", string.Empty);
            // Reads the attribute placed on FZSController by reflection; without it this returns
            // null and the next line would fail.
            ControllerAttribute attr = typeof(FZSController).GetCustomAttribute<ControllerAttribute>();
            Console.WriteLine("Product: " + attr.Product);
            Console.WriteLine("Code: " + reply.Code + " " + APICode.ErrorToString(reply.Code));
            // Data stays null when the secret had no match, hence the fallback text.
            Console.WriteLine("Data: " + (reply.Data ?? "null"));
        }
    }
}
