/*
 * Schema step 35 adds a media-type column to HardDisk and a life-used column to DiskOperationLog.
 * It then creates indexes on Serial, ComputerSerial and PatternName, and on Id in all three
 * tables. Down drops the indexes before it drops the columns.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(35)]
  public class _035_DriveMediaType : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("HardDisk", "DriveMediaType", System.Data.DbType.String, 16, ColumnProperty.NotNull, "''");
      Database.AddColumn("DiskOperationLog", "SSDPercentageOfLifeUsed", System.Data.DbType.Int16, ColumnProperty.NotNull, "-1");

      AddIndex("IDX_Serial", "HardDisk", new string[] { "Serial" });
      AddIndex("IDX_ComputerSerial", "Computer", new string[] { "ComputerSerial" });
      AddIndex("IDX_PatternName", "DiskOperationLog", new string[] { "PatternName" });

      // The same index name IDX_Id is used in three tables; Down tells them apart by passing the
      // table together with the name.
      AddIndex("IDX_Id", "HardDisk", new string[] { "Id" });
      AddIndex("IDX_Id", "Computer", new string[] { "Id" });
      AddIndex("IDX_Id", "DiskOperationLog", new string[] { "Id" });            
    }

    public override void Down()
    {
      RemoveIndex("HardDisk", "IDX_Serial");
      RemoveIndex("Computer", "IDX_ComputerSerial");
      RemoveIndex("DiskOperationLog", "IDX_PatternName");

      RemoveIndex("HardDisk", "IDX_Id");
      RemoveIndex("Computer", "IDX_Id");
      RemoveIndex("DiskOperationLog", "IDX_Id");
    
      Database.RemoveColumn("HardDisk", "DriveMediaType");
      Database.RemoveColumn("DiskOperationLog", "SSDPercentageOfLifeUsed");
    }

  }
}
