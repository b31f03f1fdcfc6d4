/*
 * Schema step 29 adds two nullable Boolean columns to DiskOperationLog, so rows written before it
 * hold NULL in both; Down drops the same two columns.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(29)]
  public class _029_AMAX : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "AmaxFound", System.Data.DbType.Boolean, ColumnProperty.Null);
      Database.AddColumn("DiskOperationLog", "AmaxRemoved", System.Data.DbType.Boolean, ColumnProperty.Null);
    }

    public override void Down()
    {
      Database.RemoveColumn("DiskOperationLog", "AmaxFound");
      Database.RemoveColumn("DiskOperationLog", "AmaxRemoved");
    }

  }
}
