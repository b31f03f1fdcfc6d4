/*
 * Migration 1 creates the Computer table, whose rows the hardware tables in later migrations point
 * at; Down drops its unique constraint before dropping the table.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(1)]
    public class _001_Computer : WcMigration
    {
        public override void Up()
        {
            AddTableWithId("Computer",
                new Column("MotherboardVendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("MotherboardSerial", DbType.String, 255, ColumnProperty.NotNull),
                new Column("MacAddress", DbType.String, 20, ColumnProperty.NotNull));
            // This rejects a second row with the same vendor, serial and MAC address.
            // _008_ComputerDetails removes it by this exact name, so the name must not change.
            Database.AddUniqueConstraint("Unique_VendorSerialMac", "Computer",
                new string[] { "MotherboardVendor", "MotherboardSerial", "MacAddress" });
        }

        public override void Down()
        {
            Database.RemoveConstraint("Computer", "Unique_VendorSerialMac");
            Database.RemoveTable("Computer");
        }
    }
}
