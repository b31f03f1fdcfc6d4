/*
 * Schema step 31 adds two NOT NULL text columns of up to 255 characters, SecurityCode and Options,
 * to DiskOperationLog, with a string default for existing rows. Down drops both. Steps 42 and 43
 * later widen Options.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(31)]
  public class _031_SecureLog : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "SecurityCode", System.Data.DbType.String, 255, ColumnProperty.NotNull, "''");
      Database.AddColumn("DiskOperationLog", "Options", System.Data.DbType.String, 255, ColumnProperty.NotNull, "''");
    }

    public override void Down()
    {
      Database.RemoveColumn("DiskOperationLog", "SecurityCode");
      Database.RemoveColumn("DiskOperationLog", "Options");
    }

  }
}
