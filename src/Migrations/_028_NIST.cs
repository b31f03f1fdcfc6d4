/*
 * Schema step 28 extends DiskOperationLog and HardDisk with new columns and creates the
 * NISTMethodType lookup table that DiskOperationLog.NISTMethodTypeId points to. Up adds the
 * columns first, then creates and seeds the lookup table, and adds the foreign key only at the
 * end. Down drops the key before it drops the columns and the table that the key ties together.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(28)]
  public class _028_NIST : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "DCOLocked", System.Data.DbType.Boolean, ColumnProperty.Null);      
      // A NOT NULL column needs a default so that rows already in the table get a value. Here each
      // existing row receives -1, and the three pass-count columns below follow the same pattern.
      Database.AddColumn("DiskOperationLog", "SectorsVerified", System.Data.DbType.Int64, ColumnProperty.NotNull, "-1");
      Database.AddColumn("DiskOperationLog", "SanitizeDeviceCryptoErasePasses", System.Data.DbType.Int16, ColumnProperty.NotNull, "-1");
      Database.AddColumn("DiskOperationLog", "SanitizeDeviceBlockErasePasses", System.Data.DbType.Int16, ColumnProperty.NotNull, "-1");
      Database.AddColumn("DiskOperationLog", "SanitizeDeviceOverwritePasses", System.Data.DbType.Int16, ColumnProperty.NotNull, "-1");
      // Existing rows are given 1, and that value only becomes a valid reference once row Id 1 is
      // inserted below. For this reason the foreign key is added last.
      Database.AddColumn("DiskOperationLog", "NISTMethodTypeId", System.Data.DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull, "1");

      // Defaults are passed as SQL literal text, so a string default is written with its own quote
      // marks.
      Database.AddColumn("HardDisk", "Interface", System.Data.DbType.String, ColumnProperty.NotNull, "''");
      Database.AddColumn("HardDisk", "Firmware", System.Data.DbType.String, ColumnProperty.NotNull, "''");

      Database.AddTable("NISTMethodType",
                        new Column("Id", System.Data.DbType.Int32, ColumnProperty.PrimaryKey),
                        new Column("Method", System.Data.DbType.String, 255, ColumnProperty.NotNull));
      Database.Insert("NISTMethodType", new string[] { "Id", "Method" }, new string[] { "1", "Unknown" }); // Default value: 1 Used when nist_methodtype isn't sent by wiper
      Database.Insert("NISTMethodType", new string[] { "Id", "Method" }, new string[] { "2", "Clear" });
      Database.Insert("NISTMethodType", new string[] { "Id", "Method" }, new string[] { "3", "Purge" });

      AddForeignKey("DiskOperationLog", "NISTMethodTypeId", "NISTMethodType", "Id");
    }

    public override void Down()
    {
      // The key goes first because neither the column nor the referenced table can be dropped
      // while the key still links them.
      RemoveForeignKey("DiskOperationLog", "NISTMethodType");
      Database.RemoveColumn("DiskOperationLog", "DCOLocked");
      Database.RemoveColumn("DiskOperationLog", "SectorsVerified");
      Database.RemoveColumn("DiskOperationLog", "SanitizeDeviceCryptoErasePasses");
      Database.RemoveColumn("DiskOperationLog", "SanitizeDeviceBlockErasePasses");
      Database.RemoveColumn("DiskOperationLog", "SanitizeDeviceOverwritePasses");
      Database.RemoveColumn("DiskOperationLog", "NISTMethodTypeId");
      Database.RemoveColumn("HardDisk", "Interface");
      Database.RemoveColumn("HardDisk", "Firmware");

      Database.RemoveTable("NISTMethodType");
    }

  }
}
