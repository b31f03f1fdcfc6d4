/*
 * Adds audit records: AuditLogResults is a lookup of four outcome texts, and AuditLog stores each
 * audit with its UUIDs, disk serial, success flag, outcome id, time and user. Down removes the key
 * and then both tables.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(27)]
    public class _027_Audit : WcMigration
    {
        public override void Up()
        {
            // Result is unique, so each seeded outcome text can exist only once.
            AddTableWithId("AuditLogResults",
                new Column("Result", DbType.String, 100, ColumnProperty.Unique | ColumnProperty.NotNull)
                );

            InsertScalar("AuditLogResults", "Result", "Successful - Wipe Record Found");
            InsertScalar("AuditLogResults", "Result", "Failed - Wipe Record Found");
            InsertScalar("AuditLogResults", "Result", "Incomplete - Wipe Record Found");
            InsertScalar("AuditLogResults", "Result", "No Wipe Record Found");

            // AuditLogResultsId is nullable and defaults to 1, so an audit inserted without an
            // outcome stores 1. Success and AuditDateTime have no defaults and must always be
            // given.
            AddTableWithId("AuditLog",
                new Column("UUID", DbType.String, -1, ColumnProperty.NotNull, "''"),
                new Column("OperationUUID", DbType.String, -1, ColumnProperty.NotNull, "''"),
                new Column("HardDiskSerial", DbType.String, -1, ColumnProperty.NotNull, "''"),
                new Column("Success", DbType.Boolean, ColumnProperty.NotNull),
                new Column("AuditLogResultsId", DbType.Int32, -1, ColumnProperty.ForeignKey, 1),
                new Column("AuditDateTime", DbType.DateTime, ColumnProperty.NotNull),
                new Column("Username", DbType.String, -1, ColumnProperty.NotNull, "''")
            );
            AddForeignKey("AuditLog", "AuditLogResultsId", "AuditLogResults", "Id");
        }

        public override void Down()
        {
            // With the key gone, the lookup can be dropped before AuditLog.
            RemoveForeignKey("AuditLog", "AuditLogResults");
            Database.RemoveTable("AuditLogResults");
            Database.RemoveTable("AuditLog");
        }
    }
}
