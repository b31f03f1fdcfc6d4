/*
 * Schema step 42 adds a nullable MigrationId text column of up to 100 characters to each table in
 * a fixed list. It also widens DiskOperationLog.Options from 255 to 1500 characters. The
 * constructor fills the list so that Up and Down walk the same tables in the same order.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(42)]
  public class _042_MigrationIds : WcMigration
  {
    /// <summary>
    /// Up and Down both read this list, so adding or dropping a table here changes both steps. Each
    /// named table must already exist when Up runs.
    /// </summary>
    readonly System.Collections.Generic.List<string> tables_with_ids = new System.Collections.Generic.List<string>();
    public _042_MigrationIds()
    {
      tables_with_ids.Add("Computer");
      tables_with_ids.Add("HardDisk");
      tables_with_ids.Add("DiskOperationLog");
      tables_with_ids.Add("Cpu");
      tables_with_ids.Add("Nic");
      tables_with_ids.Add("OpticalDrive");
      tables_with_ids.Add("VideoCard");
      tables_with_ids.Add("MultimediaCard");
      tables_with_ids.Add("CustomFields");
      tables_with_ids.Add("RaidDisk");
      tables_with_ids.Add("SmartInfo");
      tables_with_ids.Add("Battery");
      tables_with_ids.Add("StorageController");
      tables_with_ids.Add("MemoryDetails");
      tables_with_ids.Add("MemorySticks");
      tables_with_ids.Add("JobUserFields");
      tables_with_ids.Add("VeriDriveSelectionMethod");
      tables_with_ids.Add("VeriDriveJobInfo");
      tables_with_ids.Add("VeriDriveOperationLog");
      tables_with_ids.Add("PreTestLog");
      tables_with_ids.Add("AuditLogResults");
      tables_with_ids.Add("AuditLog");
      tables_with_ids.Add("SyncLog");
      tables_with_ids.Add("HardwareTest");
      tables_with_ids.Add("HardwareSubTest");
      tables_with_ids.Add("Mouse");
      tables_with_ids.Add("Keyboard");
      tables_with_ids.Add("Bios");
      

    }

    public override void Up()
    {
      foreach (string table in tables_with_ids)
      {
        Database.AddColumn(table, "MigrationId", System.Data.DbType.String, 100, ColumnProperty.Null);        
      }

      // The provider's concrete type decides the column definition. On SQL Server the new Options
      // column is declared without a default, while every other provider keeps the string default
      // from step 31.
      if (Database.GetType() == typeof(Migrator.Providers.SqlServer.SqlServerTransformationProvider))
        Database.ChangeColumn("DiskOperationLog", new Column("Options", System.Data.DbType.String, 1500, ColumnProperty.NotNull));
      else
        Database.ChangeColumn("DiskOperationLog", new Column("Options", System.Data.DbType.String, 1500, ColumnProperty.NotNull, "''"));
    }

    /// <summary>
    /// Down removes only the MigrationId columns; Options stays at 1500 characters.
    /// </summary>
    public override void Down()
    {
      foreach (string table in tables_with_ids)
      {
        Database.RemoveColumn(table, "MigrationId");        
      }
    }
  }
}
