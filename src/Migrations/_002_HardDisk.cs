/*
 * Migration 2 adds HardDisk, with one row per disk, each linked to a Computer row through the
 * required ComputerId.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(2)]
    public class _002_HardDisk : WcMigration
    {
        public override void Up()
        {
            AddTableWithId("HardDisk",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Serial", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Gigabytes", DbType.Single, ColumnProperty.NotNull),
                new Column("SystemIndex", DbType.Int16, ColumnProperty.NotNull));
            // This creates the key named FK_HardDisk_Computer. RemoveForeignKey in Down rebuilds
            // that same name from the two table names.
            AddForeignKey("HardDisk", "ComputerId", "Computer", "Id");
        }

        public override void Down()
        {
            // The key is dropped before the table that holds it.
            RemoveForeignKey("HardDisk", "Computer");
            Database.RemoveTable("HardDisk");
        }
    }
}
