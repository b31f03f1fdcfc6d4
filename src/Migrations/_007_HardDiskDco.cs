/*
 * Migration 7 adds two non-null flags, DcoFound and DcoRemoved, to DiskOperationLog.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(7)]
    public class _007_HardDiskDco : WcMigration
    {
        public override void Up()
        {
            // The false default lets a non-null column be added while log rows already exist.
            Database.AddColumn("DiskOperationLog", "DcoFound", DbType.Boolean, -1, ColumnProperty.NotNull, false);
            Database.AddColumn("DiskOperationLog", "DcoRemoved", DbType.Boolean, -1, ColumnProperty.NotNull, false);
        }

        public override void Down()
        {
            Database.RemoveColumn("DiskOperationLog", "DcoFound");
            Database.RemoveColumn("DiskOperationLog", "DcoRemoved");
        }
    }
}
