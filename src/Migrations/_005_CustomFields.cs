/*
 * Migration 5 adds a CustomFields table whose rows point at a DiskOperationLog row and hold ten
 * pairs of text columns.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(5)]
    public class _005_CustomFields : WcMigration
    {
        const int MAX_USER_FIELDS = 10;

        public override void Up()
        {
            AddTableWithId("CustomFields",
                new Column("DiskOperationLogId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull));

            // With MAX_USER_FIELDS at 10, this loop adds twenty columns, User1 and UserName1
            // through User10 and UserName10. Each column is non-null with an empty-string default.
            for (int i = 1; i <= MAX_USER_FIELDS; ++i)
            {
                Database.AddColumn("CustomFields", "User" + i.ToString(), DbType.String, -1, ColumnProperty.NotNull, "''");
                Database.AddColumn("CustomFields", "UserName" + i.ToString(), DbType.String, -1, ColumnProperty.NotNull, "''");
            }

            AddForeignKey("CustomFields", "DiskOperationLogId", "DiskOperationLog", "Id");
        }

        public override void Down()
        {
            RemoveForeignKey("CustomFields", "DiskOperationLog");
            Database.RemoveTable("CustomFields");
        }
    }
}
