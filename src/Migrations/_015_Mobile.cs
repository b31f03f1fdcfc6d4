/*
 * Creates tables for iOS devices and their wipe runs: MobileIOSDevice holds identity and hardware
 * text, and MobileIOSOperationLog holds one row per operation, linked to its device by a foreign
 * key. Down drops the key first, then the child table, then the parent.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(15)]
    public class _015_Mobile : WcMigration
    {
        public override void Up()
        {

            // Every device field is a required string of at most 100 characters, including
            // numeric-looking values such as Memory, so an insert must supply text for each one.
            AddTableWithId("MobileIOSDevice",
                new Column("Serial", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Model", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Product", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Vendor", DbType.String, 100, ColumnProperty.NotNull),

                new Column("Generation", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Color", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Memory", DbType.String, 100, ColumnProperty.NotNull),
                new Column("Radio", DbType.String, 100, ColumnProperty.NotNull),

                new Column("ConsumerModel", DbType.String, 100, ColumnProperty.NotNull),
                new Column("OSVersion", DbType.String, 100, ColumnProperty.NotNull),
                new Column("WifiMAC", DbType.String, 100, ColumnProperty.NotNull),
                new Column("BluetoothMAC", DbType.String, 100, ColumnProperty.NotNull)
                );

            // PatternName, WipeResult and EndTime are the only nullable columns here; StartTime
            // and the four pass and failure counts must always be set.
            AddTableWithId("MobileIOSOperationLog",
                new Column("MobileIOSDeviceId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("PatternName", DbType.String),
                new Column("Success", DbType.Boolean, ColumnProperty.NotNull),

                new Column("WipeResult", DbType.String),
                new Column("StartTime", DbType.DateTime, ColumnProperty.NotNull),
                new Column("EndTime", DbType.DateTime),

                new Column("OverWriteFails", DbType.Int32, ColumnProperty.NotNull),
                new Column("VerifyFails", DbType.Int32, ColumnProperty.NotNull),

                new Column("OverwritePasses", DbType.Int32, ColumnProperty.NotNull),
                new Column("VerifyPasses", DbType.Int32, ColumnProperty.NotNull)
                );

            // Added after both tables exist; each log row must name an existing MobileIOSDevice
            // Id.
            AddForeignKey("MobileIOSOperationLog", "MobileIOSDeviceId", "MobileIOSDevice", "Id");
        }

        public override void Down()
        {

            // The key must go before MobileIOSDevice is dropped, or the parent would still be
            // referenced. Migration 16 adds a key pointing at MobileIOSOperationLog, so that
            // migration has to be undone before this Down runs.
            RemoveForeignKey("MobileIOSOperationLog", "MobileIOSDevice");
            Database.RemoveTable("MobileIOSOperationLog");
            Database.RemoveTable("MobileIOSDevice");


        }
    }
}
