/*
 * Migration 3 adds a DiskOperationType lookup table seeded with three names, and a
 * DiskOperationLog table whose rows each point at one HardDisk row and one operation type. Down
 * removes both keys first, then the log table, then the lookup table, because the log references
 * the lookup.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(3)]
    public class _003_DiskOperationLog : WcMigration
    {
        public override void Up()
        {
            // Name is unique, so inserting a name that is already there fails. _040_JsonSync
            // checks with ValueExists before adding its own name.
            AddTableWithId("DiskOperationType",
                new Column("Name", DbType.String, 100, ColumnProperty.NotNull | ColumnProperty.Unique));
            // Each insert passes only Name; the Id comes from the identity column that
            // AddTableWithId sets up.
            InsertScalar("DiskOperationType", "Name", "Wipe");
            InsertScalar("DiskOperationType", "Name", "Verify");
            InsertScalar("DiskOperationType", "Name", "Quick Verify");

            AddTableWithId("DiskOperationLog",
                new Column("CustomComputerId", DbType.String, 255, ColumnProperty.NotNull),
                new Column("CustomField", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Username", DbType.String, 255, ColumnProperty.NotNull),
                new Column("StartTime", DbType.DateTime, ColumnProperty.NotNull),
                new Column("EndTime", DbType.DateTime),
                new Column("PatternName", DbType.String),
                new Column("NumPasses", DbType.Byte, ColumnProperty.NotNull),
                new Column("Success", DbType.Boolean, ColumnProperty.NotNull),
                new Column("Errors", DbType.Int32, ColumnProperty.NotNull),
                new Column("DirtySectors", DbType.Int32, ColumnProperty.NotNull),
                new Column("HardDiskId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("DiskOperationTypeId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("HpaFound", DbType.Boolean, ColumnProperty.NotNull),
                new Column("HpaRemoved", DbType.Boolean, ColumnProperty.NotNull),
                new Column("SecureErasePasses", DbType.Int16, ColumnProperty.NotNull));
            // Both keys need the log table to exist already, and they need HardDisk from migration
            // 2.
            AddForeignKey("DiskOperationLog", "HardDiskId", "HardDisk", "Id");
            AddForeignKey("DiskOperationLog", "DiskOperationTypeId", "DiskOperationType", "Id");
        }

        public override void Down()
        {
            // The key names are rebuilt as FK_DiskOperationLog_DiskOperationType and
            // FK_DiskOperationLog_HardDisk, which match what Up created.
            RemoveForeignKey("DiskOperationLog", "DiskOperationType");
            RemoveForeignKey("DiskOperationLog", "HardDisk");
            Database.RemoveTable("DiskOperationLog");
            Database.RemoveTable("DiskOperationType");
        }
    }
}
