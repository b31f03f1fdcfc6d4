/*
 * Adds a UUID text column to DiskOperationLog, NOT NULL with an empty-string default for existing
 * rows; migration 23 later indexes it.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(17)]
    public class _017_DiskOpUUID : WcMigration
    {
        public override void Up()
        {
            Database.AddColumn("DiskOperationLog", "UUID", DbType.String, -1, ColumnProperty.NotNull, "''");
        }

        public override void Down()
        {
            Database.RemoveColumn("DiskOperationLog", "UUID");
        }
    }
}
