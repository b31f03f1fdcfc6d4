/*
 * Adds MobileIOSCustomFields, a table of ten numbered User/UserName text pairs, attached to an iOS
 * operation log row through a foreign key. Down removes the key and then the table. The table
 * relies on MobileIOSOperationLog from migration 15.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(16)]
    public class _016_MobileCustomFields : WcMigration
    {
        public override void Up()
        {

            // All twenty text columns are NOT NULL with no default, so an insert must supply every
            // pair, even the slots it does not use. Nothing makes MobileIOSOperationLogID unique,
            // so one log row can have several custom-field rows.
            AddTableWithId("MobileIOSCustomFields",
                new Column("MobileIOSOperationLogID", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("User1", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName1", DbType.String, 255, ColumnProperty.NotNull),
                new Column("User2", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName2", DbType.String, 255, ColumnProperty.NotNull),

                new Column("User3", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName3", DbType.String, 255, ColumnProperty.NotNull),
                new Column("User4", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName4", DbType.String, 255, ColumnProperty.NotNull),

                new Column("User5", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName5", DbType.String, 255, ColumnProperty.NotNull),
                new Column("User6", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName6", DbType.String, 255, ColumnProperty.NotNull),

                new Column("User7", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName7", DbType.String, 255, ColumnProperty.NotNull),
                new Column("User8", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName8", DbType.String, 255, ColumnProperty.NotNull),

                new Column("User9", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName9", DbType.String, 255, ColumnProperty.NotNull),
                new Column("User10", DbType.String, 255, ColumnProperty.NotNull),
                new Column("UserName10", DbType.String, 255, ColumnProperty.NotNull)
                );

            // The referenced table is created by migration 15, so this migration can only run
            // after it.
            AddForeignKey("MobileIOSCustomFields", "MobileIOSOperationLogID", "MobileIOSOperationLog", "Id");
        }

        public override void Down()
        {

            // The key is removed before the table, mirroring Up in reverse.
            RemoveForeignKey("MobileIOSCustomFields", "MobileIOSOperationLog");
            Database.RemoveTable("MobileIOSCustomFields");


        }
    }
}
