/*
 * Adds a required IMEI text column to MobileIOSDevice, created in migration 15, and fills existing
 * device rows with an empty string; Down drops it.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(18)]
    public class _018_Mobile_IMEI : WcMigration
    {
        public override void Up()
        {
            Database.AddColumn("MobileIOSDevice", "IMEI", DbType.String, -1, ColumnProperty.NotNull, "''");
        }

        public override void Down()
        {
            Database.RemoveColumn("MobileIOSDevice", "IMEI");
        }
    }
}
