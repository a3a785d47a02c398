/*
 * Checks three library helpers against small DataTables built in memory. Fill should copy each
 * column into the writable property of the same name, passing over unknown columns, DBNull values
 * and read-only properties. DataTableToList should defer its work until enumerated, then call back
 * once per row with a fresh entity, the column names and the row. ErrorToString is checked for a
 * listed code and an unlisted one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommunicationLib.Common;
using CommunicationLib.Constant;
using CommunicationLib.Entitys;
using Xunit;

namespace CommunicationLib.Tests
{
    public class CommunicationLibTests
    {
        [Fact]
        public void Fill_CopiesColumnsIntoProperties_SkippingDBNullAndUnknownColumns()
        {
            DataTable dTable = new DataTable();
            dTable.Columns.Add("Secret", typeof(string));
            // No DBInstanceEntity property has this name, so the column must be ignored without
            // error.
            dTable.Columns.Add("NoSuchProperty", typeof(string));
            dTable.Columns.Add("IP", typeof(string));
            dTable.Columns.Add("MaxDBCon", typeof(int));
            dTable.Rows.Add("s1", "x", "127.0.0.1", 10);
            // DBNull in IP must leave the property at its default null rather than fail the
            // conversion.
            dTable.Rows.Add("s2", "y", DBNull.Value, 20);

            List<DBInstanceEntity> lstEntity = EntityBuilder<DBInstanceEntity>.Fill(dTable.CreateDataReader()).ToList();

            Assert.Equal(2, lstEntity.Count);
            Assert.Equal("s1", lstEntity[0].Secret);
            Assert.Equal("127.0.0.1", lstEntity[0].IP);
            Assert.Equal(10, lstEntity[0].MaxDBCon);
            Assert.Equal("s2", lstEntity[1].Secret);
            Assert.Null(lstEntity[1].IP);
            Assert.Equal(20, lstEntity[1].MaxDBCon);

            // A read-only property is left alone, also when a column bears its name.
            DataTable dShop = new DataTable();
            dShop.Columns.Add("Name", typeof(string));
            dShop.Columns.Add("Title", typeof(string));
            dShop.Rows.Add("a", "x");
            // Single also asserts that exactly one entity comes back for the one row.
            ShopEntity shop = EntityBuilder<ShopEntity>.Fill(dShop.CreateDataReader()).Single();
            Assert.Equal("Shop a", shop.Title);
        }

        public class ShopEntity
        {
            public string Name { get; set; }
            /// <summary>
            /// Derived from Name and has no setter; for Name "a" it yields "Shop a", whatever the
            /// Title column holds.
            /// </summary>
            public string Title { get { return "Shop " + Name; } }
        }

        [Fact]
        public void DataTableToList_CallsBackPerRowWithColumnNames_Lazily()
        {
            DataTable dTable = new DataTable();
            dTable.Columns.Add("Secret", typeof(string));
            dTable.Columns.Add("DB", typeof(string));
            dTable.Rows.Add("s1", "db1");
            dTable.Rows.Add("s2", "db2");
            int iCalls = 0;

            // The callback does the mapping itself, reading each value from the row by the names
            // it is handed.
            IEnumerable<DBInstanceEntity> result = Commonfun.DataTableToList<DBInstanceEntity>(dTable, (entity, asNames, dRow) =>
            {
                iCalls++;
                Assert.Equal(new[] { "Secret", "DB" }, asNames);
                entity.Secret = (string)dRow[asNames[0]];
                entity.DB = (string)dRow[asNames[1]];
            });
            // No row has been visited yet, which shows the result is built lazily.
            Assert.Equal(0, iCalls);

            List<DBInstanceEntity> lstEntity = result.ToList();
            Assert.Equal(2, iCalls);
            // Each row gets its own new entity instance.
            Assert.NotSame(lstEntity[0], lstEntity[1]);
            Assert.Equal("s1", lstEntity[0].Secret);
            Assert.Equal("db2", lstEntity[1].DB);
        }

        [Fact]
        public void ErrorToString_GivesListedMessage_AndEmptyForUnlistedCode()
        {
            Assert.Equal("API密钥错误", APICode.ErrorToString(APICode.SecretError));
            // 404 is not a listed code, so the message is empty.
            Assert.Equal("", APICode.ErrorToString(404));
        }
    }
}
