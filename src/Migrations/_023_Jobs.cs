/*
 * Adds JobUserFields, indexed name/value fields keyed by a job UUID string, and adds JobUUID and
 * Verification to DiskOperationLog. It then indexes UUID and JobUUID there and adds a Cpu Vendor
 * column. No foreign key links jobs to disk operations; the UUID text is the only link.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(23)]
    public class _023_Jobs : WcMigration
    {
        public override void Up()
        {
            AddTableWithId("JobUserFields",
                new Column("JobUUID", DbType.String, 255, ColumnProperty.Indexed | ColumnProperty.NotNull),
                 new Column("FieldIndex", DbType.Int32, ColumnProperty.NotNull),
                new Column("FieldName", DbType.String, 255, ColumnProperty.NotNull),
                new Column("FieldValue", DbType.String, 255, ColumnProperty.NotNull)
                );

            AddIndex("IDX_JobUUID", "JobUserFields", "JobUUID");


            Database.AddColumn("DiskOperationLog", "JobUUID", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("DiskOperationLog", "Verification", DbType.String, 255, ColumnProperty.NotNull, "''");
            // UUID is added by migration 17, so that migration must have run before this index can
            // be built.
            AddIndex("IDX_UUID", "DiskOperationLog", "UUID");
            AddIndex("IDX_JOBUUID", "DiskOperationLog", "JobUUID");


            // Like the other Cpu text columns, Vendor defaults to the string "0".
            Database.AddColumn("Cpu", "Vendor", DbType.String, 255, ColumnProperty.NotNull, "0");
            
           

        }

        public override void Down()
        {
            // RemoveIndex takes the table first and the index name second, the reverse of
            // AddIndex's order. Indexes are removed before the table and columns they cover.
            RemoveIndex("JobUserFields","IDX_JobUUID");
            Database.RemoveTable("JobUserFields");

            RemoveIndex("DiskOperationLog", "IDX_UUID");
            RemoveIndex("DiskOperationLog", "IDX_JOBUUID");
            Database.RemoveColumn("DiskOperationLog", "JobUUID");
            Database.RemoveColumn("DiskOperationLog", "Verification");

            Database.RemoveColumn("Cpu", "Vendor");
           
        }
    }
}
