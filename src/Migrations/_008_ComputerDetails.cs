/*
 * Migration 8 reshapes Computer. It drops the vendor, serial and MAC uniqueness, renames
 * MotherboardSerial to MotherboardModel, adds ComputerSerial and AssetTag, and indexes MacAddress.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(8)]
    public class _008_ComputerDetails : WcMigration
    {
        public override void Up()
        {
            // The constraint covers MotherboardSerial, so it is removed before that column is
            // renamed.
            Database.RemoveConstraint("Computer", "Unique_VendorSerialMac");
            Database.RenameColumn("Computer", "MotherboardSerial", "MotherboardModel");

            Database.AddColumn("Computer", "ComputerSerial", DbType.String, -1, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "AssetTag", DbType.String, -1, ColumnProperty.NotNull, "''");

            AddIndex("IDX_MacAddress", "Computer", "MacAddress");
        }

        public override void Down()
        {
            RemoveIndex("Computer", "IDX_MacAddress");

            Database.RenameColumn("Computer", "MotherboardModel", "MotherboardSerial");
            Database.RemoveColumn("Computer", "ComputerSerial");
            Database.RemoveColumn("Computer", "AssetTag");

            // The constraint is restored last, once the column has its old name again. This step
            // fails if rows now share the same vendor, serial and MAC.
            Database.AddUniqueConstraint("Unique_VendorSerialMac", "Computer",
                new string[] { "MotherboardVendor", "MotherboardSerial", "MacAddress" });
        }
    }
}
