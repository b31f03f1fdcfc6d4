/*
 * Schema step 43 widens Bios.Version to 100 characters and DiskOperationLog.Options to 4000. It
 * uses the same provider-specific definitions as step 42: no default on SQL Server and the string
 * default elsewhere.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(43)]
  public class _043_MoreSpace : WcMigration
  {
    public override void Up()
    {
      if (Database.GetType() == typeof(Migrator.Providers.SqlServer.SqlServerTransformationProvider))
      {
        Database.ChangeColumn("Bios", new Column("Version", System.Data.DbType.String, 100, ColumnProperty.NotNull));
        Database.ChangeColumn("DiskOperationLog", new Column("Options", System.Data.DbType.String, 4000, ColumnProperty.NotNull));
      }
      else
      {
        Database.ChangeColumn("Bios", new Column("Version", System.Data.DbType.String, 100, ColumnProperty.NotNull, "''"));
        Database.ChangeColumn("DiskOperationLog", new Column("Options", System.Data.DbType.String, 4000, ColumnProperty.NotNull, "''"));
      }
    }

    /// <summary>
    /// Down is empty, so rolling back past this step leaves both columns at their widened sizes.
    /// </summary>
    public override void Down()
    {

    }

  }
}
