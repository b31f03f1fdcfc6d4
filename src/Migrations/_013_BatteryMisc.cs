/*
 * Extends the hardware inventory schema with network-card speed, a firewire-port count and chassis
 * text on computers. It also creates Battery and StorageController tables, whose rows each belong
 * to one Computer through a foreign key. Down reverses every step.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(13)]
    public class _013_BatteryMisc : WcMigration
    {
        public override void Up()
        {
            // Each added column is NOT NULL with a default ("''" for text, "0" for the count).
            // That lets the ALTER succeed on tables that already hold rows, and existing rows take
            // the default value.
            Database.AddColumn("Nic", "Speed", DbType.String, -1, ColumnProperty.NotNull, "''");
            Database.AddColumn("Computer", "FirewirePorts", DbType.Int32, -1, ColumnProperty.NotNull, "0");
            Database.AddColumn("Computer", "Chassis", DbType.String, -1, ColumnProperty.NotNull, "''");



            AddTableWithId("Battery",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Slot", DbType.Int32, ColumnProperty.NotNull),
                new Column("CurrentCapacity", DbType.Int32, ColumnProperty.NotNull),
                new Column("DesignCapacity", DbType.Int32, ColumnProperty.NotNull),
                new Column("FullCapacity", DbType.Int32, ColumnProperty.NotNull)
                );

            // The key is created only after the table exists, and every ComputerId must match an
            // existing Computer Id.
            AddForeignKey("Battery", "ComputerId", "Computer", "Id");

            AddTableWithId("StorageController",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Product", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 255, ColumnProperty.NotNull),
                new Column("Description", DbType.String, 255, ColumnProperty.NotNull)

                );

            AddForeignKey("StorageController", "ComputerId", "Computer", "Id");


        }

        public override void Down()
        {
            Database.RemoveColumn("Nic", "Speed");
            Database.RemoveColumn("Computer", "FirewirePorts");
            Database.RemoveColumn("Computer", "Chassis");

            // Foreign keys are dropped before the tables they sit on, the reverse of Up.
            RemoveForeignKey("Battery", "Computer");
            Database.RemoveTable("Battery");

            RemoveForeignKey("StorageController", "Computer");
            Database.RemoveTable("StorageController");
         
        }
    }
}
