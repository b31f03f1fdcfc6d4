/*
 * Migration 40 widens the hardware schema. It makes sure DiskOperationType has a Detalys row, adds
 * columns to HardDisk, Computer, Cpu, Nic and MultimediaCard, adds pattern columns to
 * DiskOperationLog and columns to Battery, and creates Mouse, Keyboard and Bios keyed to Computer.
 * Every added column is non-null with a default ('' for text, -1 or 0 for numbers), so tables that
 * already hold rows accept it. Down reverses the column and table changes region by region but
 * does not delete the DiskOperationType row.
 */
using Migrator.Framework;
using System.Data;

namespace Migrations.Migrations
{
    [Migration(40)]
    public class _040_JsonSync : WcMigration
    {
        public override void Up()
        {
            // DiskOperationType.Name is unique since migration 3, so a plain insert would fail if
            // the row were already present. Checking first lets Up succeed either way.
            if (!ValueExists("DiskOperationType", "Name", "Detalys"))
            {
                InsertScalar("DiskOperationType", "Name", "Detalys");
            }

            #region All Hardware that support Serial or assets we add these columns
            //HardDisk
            Database.AddColumn("HardDisk", "LogicalSectorSize", DbType.Int32, -1, ColumnProperty.NotNull, "-1");
            // Existing disks get -1 for LogicalSectorSize and Bytes. Bytes is 64-bit because a
            // large disk's byte count passes Int32's limit of about 2.1 billion.
            Database.AddColumn("HardDisk", "Bytes", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("HardDisk", "WWID", DbType.String, 255, ColumnProperty.NotNull, "''");
            //All Computer hardware
            //Motherboard
            Database.AddColumn("Computer", "PCIExpressSlots", DbType.Int32, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("Computer", "MotherboardAssetTag", DbType.String, 60, ColumnProperty.NotNull, "''");
            // Migration 8 renamed the earlier MotherboardSerial to MotherboardModel, so this adds
            // a new column under the freed name. It allows 60 characters where the old one allowed
            // 255.
            Database.AddColumn("Computer", "MotherboardSerial", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "MotherboardVersion", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "MotherboardTotalRamSlots", DbType.Int32, -1, ColumnProperty.NotNull, "-1");
            //Cpu
            Database.AddColumn("Cpu", "Family", DbType.String, 120, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "Serial", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "AssetTag", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "MaxSpeed", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "Voltage", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "Signature", DbType.String, 255, ColumnProperty.NotNull, "''");
            // Characteristics and Flags allow up to 1500 characters, the widest text here, like
            // Nic's Capabilities and Configuration and Bios.Characteristics.
            Database.AddColumn("Cpu", "Characteristics", DbType.String, 1500, ColumnProperty.NotNull, "''");
            Database.AddColumn("Cpu", "Flags", DbType.String, 1500, ColumnProperty.NotNull, "''");
            //Nic
            Database.AddColumn("Nic", "Interface", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Nic", "Capabilities", DbType.String, 1500, ColumnProperty.NotNull, "''");
            Database.AddColumn("Nic", "Configuration", DbType.String, 1500, ColumnProperty.NotNull, "''");
            //MultimediaCard
            Database.AddColumn("MultimediaCard", "PciId", DbType.String, 30, ColumnProperty.NotNull, "''");
            #endregion

            #region Disk operation pattern columns
            Database.AddColumn("DiskOperationLog", "PatternShortName", DbType.String, 45, ColumnProperty.NotNull, "''");
            // As a byte, PatternIndex holds 0 to 255; existing logs get 0.
            Database.AddColumn("DiskOperationLog", "PatternIndex", DbType.Byte, -1, ColumnProperty.NotNull, "0");
            #endregion

            #region Add migration for Battery smart data
            // These columns are added to a Battery table that must exist before this migration
            // runs. ManufactureDate is text, while Capacity and the voltages are 64-bit integers
            // defaulting to -1.
            Database.AddColumn("Battery", "ManufactureDate", DbType.String, 60, ColumnProperty.NotNull, "''");
            Database.AddColumn("Battery", "Capacity", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("Battery", "CycleCount", DbType.Int32, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("Battery", "VoltageNow", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("Battery", "VoltageMaxDesign", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            Database.AddColumn("Battery", "VoltageMinDesign", DbType.Int64, -1, ColumnProperty.NotNull, "-1");
            #endregion

            #region Add tables Mouse, Keyboard, Bios
            // Mouse and Keyboard have the same shape, a required ComputerId and a Product of up to
            // 500 characters, and each is keyed right after it is created.
            AddTableWithId("Mouse", new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Product", DbType.String, 500, ColumnProperty.NotNull));
            AddForeignKey("Mouse", "ComputerId", "Computer", "Id");
            AddTableWithId("Keyboard", new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Product", DbType.String, 500, ColumnProperty.NotNull));
            AddForeignKey("Keyboard", "ComputerId", "Computer", "Id");
            // Every Bios field, including Date and RomSize, is stored as text.
            AddTableWithId("Bios", new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
               new Column("Manufacturer", DbType.String, 120, ColumnProperty.NotNull),
                new Column("Version", DbType.String, 30, ColumnProperty.NotNull),
                new Column("Date", DbType.String, 60, ColumnProperty.NotNull),
                new Column("RomSize", DbType.String, 30, ColumnProperty.NotNull),
                new Column("Revision", DbType.String, 30, ColumnProperty.NotNull),
                new Column("FirmwareRevision", DbType.String, 30, ColumnProperty.NotNull),
                new Column("Characteristics", DbType.String, 1500, ColumnProperty.NotNull));
            AddForeignKey("Bios", "ComputerId", "Computer", "Id");
            #endregion
        }

        /// <summary>
        /// This undoes Up region by region. In the last region, each key is removed by its rebuilt
        /// FK_&lt;table&gt;_Computer name before its table is dropped.
        /// </summary>
        public override void Down()
        {
            #region All Hardware that support Serial or assets we add these columns migration
            Database.RemoveColumn("HardDisk", "LogicalSectorSize");
            Database.RemoveColumn("HardDisk", "Bytes");
            Database.RemoveColumn("HardDisk", "WWID");
            Database.RemoveColumn("Computer", "PCIExpressSlots");
            Database.RemoveColumn("Computer", "MotherboardAssetTag");
            // This drops the MotherboardSerial that Up added; the MotherboardModel from migration
            // 8 is left alone.
            Database.RemoveColumn("Computer", "MotherboardSerial");
            Database.RemoveColumn("Computer", "MotherboardVersion");
            Database.RemoveColumn("Computer", "MotherboardTotalRamSlots");
            //cpu
            Database.RemoveColumn("Cpu", "Family");
            Database.RemoveColumn("Cpu", "Serial");
            Database.RemoveColumn("Cpu", "AssetTag");
            Database.RemoveColumn("Cpu", "MaxSpeed");
            Database.RemoveColumn("Cpu", "Voltage");
            Database.RemoveColumn("Cpu", "Signature");
            Database.RemoveColumn("Cpu", "Characteristics");
            Database.RemoveColumn("Cpu", "Flags");
            //Nic
            Database.RemoveColumn("Nic", "Interface");
            Database.RemoveColumn("Nic", "Capabilities");
            Database.RemoveColumn("Nic", "Configuration");
            //MultimediaCard
            Database.RemoveColumn("MultimediaCard", "PciId");
            #endregion

            #region Disk operation pattern columns
            Database.RemoveColumn("DiskOperationLog", "PatternShortName");
            Database.RemoveColumn("DiskOperationLog", "PatternIndex");
            #endregion

            #region Battery Migration Undo
            Database.RemoveColumn("Battery", "ManufactureDate");
            Database.RemoveColumn("Battery", "Capacity");
            Database.RemoveColumn("Battery", "CycleCount");
            Database.RemoveColumn("Battery", "VoltageNow");
            Database.RemoveColumn("Battery", "VoltageMaxDesign");
            Database.RemoveColumn("Battery", "VoltageMinDesign");
            #endregion

            #region Drop tables Mouse, Keyboard, Bios
            RemoveForeignKey("Mouse", "Computer");
            Database.RemoveTable("Mouse");
            RemoveForeignKey("Keyboard", "Computer");
            Database.RemoveTable("Keyboard");
            RemoveForeignKey("Bios", "Computer");
            Database.RemoveTable("Bios");
            #endregion
        }
    }
}
