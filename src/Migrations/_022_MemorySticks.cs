/*
 * Adds a MemorySticks table of per-module details linked to Computer. It also adds thread count,
 * L3 cache and an identifier to Cpu, and vendor, product, serial and type text to Battery. Down
 * removes the table and each added column.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(22)]
    public class _022_MemorySticks : WcMigration
    {
        public override void Up()
        {
            // All ten module fields are required text of up to 255 characters, so Capacity and
            // Speed are strings, not numbers.
            AddTableWithId("MemorySticks",

                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Capacity", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Speed", DbType.String, 255, ColumnProperty.NotNull),
                new Column("FormFactor", DbType.String, 255, ColumnProperty.NotNull),

                new Column("Type", DbType.String, 255, ColumnProperty.NotNull),
                new Column("TypeDetail", DbType.String, 255, ColumnProperty.NotNull),
                new Column("SerialNumber", DbType.String, 255, ColumnProperty.NotNull),
                new Column("AssetTag", DbType.String, 255, ColumnProperty.NotNull),
                new Column("PartNumber", DbType.String, 255, ColumnProperty.NotNull)
                );

            

            AddForeignKey("MemorySticks", "ComputerId", "Computer", "Id");

            // NumThreads is a 16-bit integer, and existing CPU rows get 0.
            Database.AddColumn("Cpu", "NumThreads", DbType.Int16, -1, ColumnProperty.NotNull, "0");
            // L3Cache and CPUIdent are text columns but default to the string "0" rather than
            // empty, so existing CPU rows read "0" for both.
            Database.AddColumn("Cpu", "L3Cache", DbType.String, 255, ColumnProperty.NotNull, "0");
            Database.AddColumn("Cpu", "CPUIdent", DbType.String, 255, ColumnProperty.NotNull, "0");


            // Battery comes from migration 13; these defaults are empty strings, so existing
            // battery rows get blank text.
            Database.AddColumn("Battery", "Vendor", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("Battery", "Product", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("Battery", "SerialNumber", DbType.String, 255, ColumnProperty.NotNull, "''");
            Database.AddColumn("Battery", "Type", DbType.String, 255, ColumnProperty.NotNull, "''");


        }

        public override void Down()
        {
            // The key is removed before MemorySticks is dropped, and the column removals follow
            // the order in which Up added them.
            RemoveForeignKey("MemorySticks", "Computer");
            Database.RemoveTable("MemorySticks");
            Database.RemoveColumn("Cpu", "NumThreads");
            Database.RemoveColumn("Cpu", "L3Cache");
            Database.RemoveColumn("Cpu", "CPUIdent");
            Database.RemoveColumn("Battery", "Vendor");
            Database.RemoveColumn("Battery", "Product");
            Database.RemoveColumn("Battery", "SerialNumber");
            Database.RemoveColumn("Battery", "Type");
        }
    }
}
