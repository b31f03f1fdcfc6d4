/*
 * Schema step 37 creates a two-level test record in which HardwareTest rows belong to a Computer
 * and HardwareSubTest rows belong to a HardwareTest. It also adds trim and PSID columns to
 * HardDisk, and trim, DCO and frozen-state columns to DiskOperationLog. Up builds the parent
 * before the child so each foreign key's target exists, and Down runs in the reverse order.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(37)]
  public class _037_HardwareTest : WcMigration
  {
    public override void Up()
    {

      AddTableWithId("HardwareTest", 
        new Column("ComputerId", System.Data.DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
        new Column("TestTime", System.Data.DbType.DateTime, ColumnProperty.NotNull)
      );
      AddForeignKey("HardwareTest", "ComputerId", "Computer", "Id");

      // Notes is the only column in this table declared without a NotNull flag.
      AddTableWithId("HardwareSubTest",
        new Column("HardwareTestId", System.Data.DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
        new Column("Type", System.Data.DbType.String, 128, ColumnProperty.NotNull),
        new Column("Name", System.Data.DbType.String, 256, ColumnProperty.NotNull),
        new Column("Result", System.Data.DbType.String, 256, ColumnProperty.NotNull),
        new Column("Notes", System.Data.DbType.String, 1023)
      );
      AddForeignKey("HardwareSubTest", "HardwareTestId", "HardwareTest", "Id");


      Database.AddColumn("HardDisk", "TrimType", System.Data.DbType.String, 16, ColumnProperty.NotNull, "''");
      Database.AddColumn("HardDisk", "PSID", System.Data.DbType.String, 32, ColumnProperty.NotNull, "''");
      
      // Existing log rows get -1 trim passes, the same default as the pass-count columns from step
      // 28.
      Database.AddColumn("DiskOperationLog", "TrimPasses", System.Data.DbType.Int16, ColumnProperty.NotNull, "-1");
      Database.AddColumn("DiskOperationLog", "DCOLockRemoved", System.Data.DbType.Boolean, ColumnProperty.Null);
      Database.AddColumn("DiskOperationLog", "SecurityFrozenRemoved", System.Data.DbType.Boolean, ColumnProperty.Null);
    }

    public override void Down()
    {
      // The child table is dropped first because HardwareSubTest still references HardwareTest
      // until it is gone.
      RemoveForeignKey("HardwareSubTest", "HardwareTest");
      Database.RemoveTable("HardwareSubTest");

      RemoveForeignKey("HardwareTest", "Computer");
      Database.RemoveTable("HardwareTest");

      Database.RemoveColumn("HardDisk", "TrimType");
      Database.RemoveColumn("HardDisk", "PSID");

      Database.RemoveColumn("DiskOperationLog", "TrimPasses");
      Database.RemoveColumn("DiskOperationLog", "DCOLockRemoved");
      Database.RemoveColumn("DiskOperationLog", "SecurityFrozenRemoved");
    }
  }
}
