/*
 * Schema step 36 creates the SyncLog table with the AddTableWithId helper. Of the five columns
 * listed, only Response (up to 255 characters) may be NULL, so each row must carry an operation
 * id, product and destination types, and a success flag. Down drops the table.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(36)]
  public class _036_SyncLog : WcMigration
  {
    public override void Up()
    {
      AddTableWithId("SyncLog", 
        new Column("OperationId", System.Data.DbType.Int64, ColumnProperty.NotNull),
        new Column("ProductType", System.Data.DbType.Int32, ColumnProperty.NotNull),
        new Column("DestinationType", System.Data.DbType.Int32, ColumnProperty.NotNull),
        new Column("Success", System.Data.DbType.Boolean, ColumnProperty.NotNull),
        new Column("Response", System.Data.DbType.String, 255, ColumnProperty.Null)
      );      
    }

    public override void Down()
    {
      Database.RemoveTable("SyncLog");
    }
  }
}
