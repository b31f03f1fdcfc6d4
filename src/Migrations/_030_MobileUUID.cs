/*
 * Schema step 30 adds a required UUID text column to MobileIOSOperationLog and fills existing rows
 * from the string default; Down removes it.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(30)]
  public class _030_MobileUUID : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("MobileIOSOperationLog", "UUID", System.Data.DbType.String, ColumnProperty.NotNull, "''");
    }

    public override void Down()
    {
      Database.RemoveColumn("MobileIOSOperationLog", "UUID");
    }

  }
}
