/*
 * Schema step 39 adds two seeded lookup tables, TpmType and TpmActionType, and adds a reference
 * column pointing into each: Computer.Tpm and DiskOperationLog.TpmAction. Each table is created
 * and filled before the column and key that point at it. For each pair, Down removes the key, then
 * the column, then the table.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(39)]
  public class _039_TPM : WcMigration
  {
    public override void Up()
    {
      // Name is both Unique and NotNull, so each label can appear only once, and inserting a
      // duplicate name fails.
      Database.AddTable("TpmType",
        new Column("Id", System.Data.DbType.Int32, ColumnProperty.PrimaryKey),
        new Column("Name", System.Data.DbType.String, 100, ColumnProperty.Unique | ColumnProperty.NotNull)
      );
      // Ids are written explicitly because the Id column is declared only as PrimaryKey, with no
      // identity property.
      Database.Insert("TpmType", new string[] { "Id", "Name" }, new string[] { "1", "Not found" });
      Database.Insert("TpmType", new string[] { "Id", "Name" }, new string[] { "2", "Found 1.2 TPM" });
      Database.Insert("TpmType", new string[] { "Id", "Name" }, new string[] { "3", "Found 2.0 TPM" });

      // No NotNull flag and no default are given, so this step assigns no TpmType Id to existing
      // Computer rows.
      Database.AddColumn("Computer", "Tpm", System.Data.DbType.Int32, ColumnProperty.ForeignKey);
      AddForeignKey("Computer", "Tpm", "TpmType", "Id");

      Database.AddTable("TpmActionType",
        new Column("Id", System.Data.DbType.Int32, ColumnProperty.PrimaryKey),
        new Column("Name", System.Data.DbType.String, 100, ColumnProperty.Unique | ColumnProperty.NotNull)
      );
      Database.Insert("TpmActionType", new string[] { "Id", "Name" }, new string[] { "1", "Not applicable" });
      Database.Insert("TpmActionType", new string[] { "Id", "Name" }, new string[] { "2", "None" });
      Database.Insert("TpmActionType", new string[] { "Id", "Name" }, new string[] { "3", "Error" });
      Database.Insert("TpmActionType", new string[] { "Id", "Name" }, new string[] { "4", "Unverified clear" });
      Database.Insert("TpmActionType", new string[] { "Id", "Name" }, new string[] { "5", "Verified clear" });

      // As with Computer.Tpm, no default is supplied, so existing log rows are not given a
      // TpmActionType Id.
      Database.AddColumn("DiskOperationLog", "TpmAction", System.Data.DbType.Int32, ColumnProperty.ForeignKey);
      AddForeignKey("DiskOperationLog", "TpmAction", "TpmActionType", "Id");
    }

    public override void Down()
    {
      RemoveForeignKey("Computer", "TpmType");
      Database.RemoveColumn("Computer", "Tpm");
      Database.RemoveTable("TpmType");

      RemoveForeignKey("DiskOperationLog", "TpmActionType");
      Database.RemoveColumn("DiskOperationLog", "TpmAction");
      Database.RemoveTable("TpmActionType");
    }


  }
}
