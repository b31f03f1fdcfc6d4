/*
 * Migration 4 adds five hardware tables: Cpu, Nic, OpticalDrive, VideoCard and MultimediaCard.
 * Each has a required ComputerId that points at Computer. Each table is created and keyed at once,
 * and Down walks the same five in reverse order, removing each key before its table. Migrations 9
 * and 40 add columns to OpticalDrive, Cpu, Nic and MultimediaCard, so this migration must run
 * before them.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(4)]
    public class _004_Hardware : WcMigration
    {
        public override void Up()
        {
            // Speed and both cache sizes are stored as text of up to 255 characters, not as
            // numbers.
            AddTableWithId("Cpu",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Name", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Speed", DbType.String, 255, ColumnProperty.NotNull),
                new Column("NumCores", DbType.Int16, ColumnProperty.NotNull),
                new Column("L1Cache", DbType.String, 255, ColumnProperty.NotNull),
                new Column("L2Cache", DbType.String, 255, ColumnProperty.NotNull));
            // This key is named FK_Cpu_Computer. Each of the five tables gets a key of the form
            // FK_<table>_Computer, which RemoveForeignKey rebuilds from the two table names.
            AddForeignKey("Cpu", "ComputerId", "Computer", "Id");

            AddTableWithId("Nic",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Serial", DbType.String, 255, ColumnProperty.NotNull));
            AddForeignKey("Nic", "ComputerId", "Computer", "Id");

            AddTableWithId("OpticalDrive",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Description", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Capabilities", DbType.String, 255, ColumnProperty.NotNull));
            AddForeignKey("OpticalDrive", "ComputerId", "Computer", "Id");

            AddTableWithId("VideoCard",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull));
            AddForeignKey("VideoCard", "ComputerId", "Computer", "Id");

            AddTableWithId("MultimediaCard",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull));
            AddForeignKey("MultimediaCard", "ComputerId", "Computer", "Id");
        }

        public override void Down()
        {
            // Each key is removed by its rebuilt name before its table is dropped. None of these
            // five tables references another, so only the key-before-table order within each pair
            // matters.
            RemoveForeignKey("MultimediaCard", "Computer");
            Database.RemoveTable("MultimediaCard");

            RemoveForeignKey("VideoCard", "Computer");
            Database.RemoveTable("VideoCard");

            RemoveForeignKey("OpticalDrive", "Computer");
            Database.RemoveTable("OpticalDrive");

            RemoveForeignKey("Nic", "Computer");
            Database.RemoveTable("Nic");

            RemoveForeignKey("Cpu", "Computer");
            Database.RemoveTable("Cpu");
        }
    }
}
