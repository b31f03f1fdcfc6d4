/*
 * Creates the Android tables: AndroidDevice stores device identity and memory details as text, and
 * AndroidOperationLog stores one row per wipe run, joined to its device by a foreign key. Down
 * drops the key, then the log, then the device table.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(21)]
    public class _021_Android : WcMigration
    {
        public override void Up()
        {

            // All fifteen device fields are required strings capped at 100 characters. Sizes such
            // as HandsetMemorySize and MemoryCardSize are stored as text, not as numbers.
            AddTableWithId("AndroidDevice",
                new Column("SerialNumber", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Model", DbType.String, 100, ColumnProperty.NotNull),
                new Column("OperatingSystem", DbType.String, 100, ColumnProperty.NotNull),
                new Column("BuildVersion", DbType.String, 100, ColumnProperty.NotNull),

                new Column("DeviceID", DbType.String, 100, ColumnProperty.NotNull),
                new Column("ProductType", DbType.String, 100, ColumnProperty.NotNull),
                new Column("ProductVersion", DbType.String, 100, ColumnProperty.NotNull),
                new Column("IMEI", DbType.String, 100, ColumnProperty.NotNull),

                new Column("IMSI", DbType.String, 100, ColumnProperty.NotNull),
                new Column("ECID", DbType.String, 100, ColumnProperty.NotNull),
                new Column("HandsetMemorySize", DbType.String, 100, ColumnProperty.NotNull),
                new Column("MemoryCardSize", DbType.String, 100, ColumnProperty.NotNull),

                new Column("MemoryCardSerial", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Manufacturer", DbType.String, 100, ColumnProperty.NotNull),
                new Column("WifiAddress", DbType.String, 100, ColumnProperty.NotNull)
                );



            // The string columns here are declared without a size. Only StartTime and EndTime may
            // be null. WipePasses and the version fields are strings, and Result is the single
            // integer, with no foreign key behind it.
            AddTableWithId("AndroidOperationLog",
                new Column("AndroidDeviceId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("StartTime", DbType.DateTime),
                new Column("EndTime", DbType.DateTime),
                new Column("WipePasses", DbType.String, ColumnProperty.NotNull),

                new Column("WipeType", DbType.String, ColumnProperty.NotNull),
                new Column("InternalMemoryWiped", DbType.String, ColumnProperty.NotNull),
                new Column("ExternalMemoryWiped", DbType.String, ColumnProperty.NotNull),
                new Column("DeviceInfoVersion", DbType.String, ColumnProperty.NotNull),
                new Column("DeviceWipeVersion", DbType.String, ColumnProperty.NotNull),

                new Column("DataWipeVersion", DbType.String, ColumnProperty.NotNull),
                new Column("Username", DbType.String, ColumnProperty.NotNull),
                new Column("WipeID", DbType.String, ColumnProperty.NotNull),
                new Column("LicenseId", DbType.String, ColumnProperty.NotNull),
                new Column("LicenseName", DbType.String, ColumnProperty.NotNull),

                new Column("Result", DbType.Int32, ColumnProperty.NotNull)

                );

            // Each log row must point at an existing AndroidDevice Id.
            AddForeignKey("AndroidOperationLog", "AndroidDeviceId", "AndroidDevice", "Id");

        }

        public override void Down()
        {
            // Removing the key first lets both tables be dropped; the log goes before the device
            // table it referenced.
            RemoveForeignKey("AndroidOperationLog", "AndroidDevice");
            Database.RemoveTable("AndroidOperationLog");
            Database.RemoveTable("AndroidDevice");            
        }
    }
}
