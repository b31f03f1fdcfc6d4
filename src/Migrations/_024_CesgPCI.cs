/*
 * Adds overwrite sector counters to DiskOperationLog and a PCI identifier column to
 * StorageController, Nic and VideoCard; Down removes all five.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(24)]
    public class _024_CesgPCI : WcMigration
    {
        public override void Up()
        {
            // Both counts are 64-bit, and existing rows default to -1, which keeps them apart from
            // a recorded count of zero.
            Database.AddColumn("DiskOperationLog", "SectorsOverwritten", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("DiskOperationLog", "SectorsNotOverwritten", DbType.Int64, -1, ColumnProperty.NotNull, "-1");

            // StorageController must already exist from migration 13; existing rows get an empty
            // PciId.
            Database.AddColumn("StorageController", "PciId", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("Nic", "PciId", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("VideoCard", "PciId", DbType.String, 255, ColumnProperty.NotNull, "''");
        }

        public override void Down()
        {
            Database.RemoveColumn("DiskOperationLog", "SectorsOverwritten");
            Database.RemoveColumn("DiskOperationLog", "SectorsNotOverwritten");

            Database.RemoveColumn("StorageController", "PciId");
            Database.RemoveColumn("Nic", "PciId");
            Database.RemoveColumn("VideoCard", "PciId");
        }
    }
}
