/*
 * Schema step 33 adds a second reference from DiskOperationLog into NISTMethodType, along with
 * reason text and security-state columns. It depends on step 28, which created and seeded
 * NISTMethodType, because the new column defaults to 1 and its key is created right after it.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(33)]
  public class _033_NIST_ADDITIONS : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "NISTRequiredMethodTypeId", System.Data.DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull, "1");
      // Row Id 1 already exists from step 28, so every row that took the default satisfies this
      // key as soon as the key is created.
      Database.AddForeignKey("FK_DiskOperationLog_NISTRequiredMethodTypeId", "DiskOperationLog", "NISTRequiredMethodTypeId", "NISTMethodType", "Id");

      Database.AddColumn("DiskOperationLog", "NistMethodTypeReason", System.Data.DbType.String, ColumnProperty.NotNull, "''");
      Database.AddColumn("DiskOperationLog", "FailureReason", System.Data.DbType.String, ColumnProperty.NotNull, "''");
      Database.AddColumn("DiskOperationLog", "SecurityLocked", System.Data.DbType.Boolean, ColumnProperty.Null);
      Database.AddColumn("DiskOperationLog", "SecurityFrozen", System.Data.DbType.Boolean, ColumnProperty.Null);
    }

    public override void Down()
    {
      RemoveForeignKey("DiskOperationLog", "NISTRequiredMethodTypeId");
      Database.RemoveColumn("DiskOperationLog", "NISTRequiredMethodTypeId");

      Database.RemoveColumn("DiskOperationLog", "NistMethodTypeReason");
      Database.RemoveColumn("DiskOperationLog", "FailureReason");
      Database.RemoveColumn("DiskOperationLog", "SecurityLocked");
      Database.RemoveColumn("DiskOperationLog", "SecurityFrozen");
    }

  }
}
