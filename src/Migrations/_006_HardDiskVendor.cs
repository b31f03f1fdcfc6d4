/*
 * Migration 6 adds a non-null Vendor text column to HardDisk; the '' default gives rows already
 * present an empty string.
 */
using System;
using Migrator.Framework;
using System.Data;

namespace Migrations.Migrations
{
    [Migration(6)]
    public class _006_HardDiskVendor : WcMigration
    {
        public override void Up()
        {
            Database.AddColumn("HardDisk", "Vendor", DbType.String, -1, ColumnProperty.NotNull, "''");
        }

        public override void Down()
        {
            Database.RemoveColumn("HardDisk", "Vendor");
        }
    }
}
