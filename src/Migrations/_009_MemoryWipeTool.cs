/*
 * Migration 9 adds Memory, Vendor and Model text columns to Computer, a Tool column to
 * DiskOperationLog and a Vendor column to OpticalDrive. All are non-null with an empty-string
 * default, so existing rows take the new columns.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(9)]
    public class _009_MemoryWipeTool : WcMigration
    {
        public override void Up()
        {
            // Computer table
            Database.AddColumn("Computer", "Memory", DbType.String, -1, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "Vendor", DbType.String, -1, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "Model", DbType.String, -1, ColumnProperty.NotNull, "''");

            // DiskOperationLog
            Database.AddColumn("DiskOperationLog", "Tool", DbType.String, -1, ColumnProperty.NotNull, "''");
            
            // OpticalDrive table
            Database.AddColumn("OpticalDrive", "Vendor", DbType.String, -1, ColumnProperty.NotNull, "''");
        }

        /// <summary>
        /// This drops the same five columns Up added, leaving the three tables as migration 8 left
        /// them.
        /// </summary>
        public override void Down()
        {
            Database.RemoveColumn("Computer", "Memory");
            Database.RemoveColumn("Computer", "Vendor");
            Database.RemoveColumn("Computer", "Model");

            Database.RemoveColumn("DiskOperationLog", "Tool");

            Database.RemoveColumn("OpticalDrive", "Vendor");
        }
    }
}
