/*
 * Schema step 38 adds GroupUUID to DiskOperationLog and adds EUI64 and SectorSize to HardDisk, all
 * NOT NULL; Down drops all three.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(38)]
  public class _038_GroupUUID : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "GroupUUID", System.Data.DbType.String, ColumnProperty.NotNull, "''");
      Database.AddColumn("HardDisk", "EUI64", System.Data.DbType.String, ColumnProperty.NotNull, "''");
      // Unlike the other defaults, this one is passed as the integer -1 rather than as SQL text.
      Database.AddColumn("HardDisk", "SectorSize", System.Data.DbType.Int32, ColumnProperty.NotNull, -1);
    }

    public override void Down()
    {
      Database.RemoveColumn("DiskOperationLog", "GroupUUID");
      Database.RemoveColumn("HardDisk", "EUI64");
      Database.RemoveColumn("HardDisk", "SectorSize");
    }
  }
}
