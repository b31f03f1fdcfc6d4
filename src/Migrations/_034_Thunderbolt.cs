/*
 * Schema step 34 adds three integer port-count columns to Computer. Each is NOT NULL with default
 * 0, so existing computer rows read as having zero ports of each kind. Down drops the three
 * columns.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(34)]
  public class _034_Thunderbolt : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("Computer", "ThunderboltPorts", System.Data.DbType.Int32, ColumnProperty.NotNull, "0");
      Database.AddColumn("Computer", "Thunderbolt2Ports", System.Data.DbType.Int32, ColumnProperty.NotNull, "0");
      Database.AddColumn("Computer", "Thunderbolt3Ports", System.Data.DbType.Int32, ColumnProperty.NotNull, "0");
    }

    public override void Down()
    {
      Database.RemoveColumn("Computer", "ThunderboltPorts");
      Database.RemoveColumn("Computer", "Thunderbolt2Ports");
      Database.RemoveColumn("Computer", "Thunderbolt3Ports");
    }
  }
}
