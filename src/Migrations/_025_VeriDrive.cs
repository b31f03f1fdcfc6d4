/*
 * Adds VeriDrive support: a "VeriDrive" operation type, a lookup of drive-selection methods, a
 * per-job table recording how many drives were picked out of how many, and a per-drive
 * verification log. Down drops the three tables but leaves the DiskOperationType row.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(25)]
    public class _025_VeriDrive : WcMigration
    {
        public override void Up()
        {
            // Checked first so the row is inserted only once, as in migration 19.
            if (!ValueExists("DiskOperationType", "Name", "VeriDrive"))
            {
                InsertScalar("DiskOperationType", "Name", "VeriDrive");
            }

            // Name is unique, so the six seeded names below must all differ; a repeated insert of
            // any of them would fail.
            AddTableWithId("VeriDriveSelectionMethod",
                new Column("Name", DbType.String, 100, ColumnProperty.Unique | ColumnProperty.NotNull)
                );

            // "Unknown" is inserted first; the job table below gives its method id a default of 1.
            InsertScalar("VeriDriveSelectionMethod", "Name", "Unknown");
            InsertScalar("VeriDriveSelectionMethod", "Name", "Manual");
            InsertScalar("VeriDriveSelectionMethod", "Name", "Manual Random");
            InsertScalar("VeriDriveSelectionMethod", "Name", "Automatic Random");
            InsertScalar("VeriDriveSelectionMethod", "Name", "Automatic All");
            InsertScalar("VeriDriveSelectionMethod", "Name", "Automatic Other");


            // VeriDriveSelectionMethodId is not marked NOT NULL and defaults to 1, so a job row
            // inserted without a method stores 1.
            AddTableWithId("VeriDriveJobInfo",
                new Column("UUID", DbType.String, -1, ColumnProperty.NotNull, "''"),
                new Column("VeriDriveSelectionMethodId", DbType.Int32, -1, ColumnProperty.ForeignKey, 1),
                new Column("NumberOfDrivesSelected", DbType.Int16, ColumnProperty.NotNull),
                new Column("TotalNumberOfDrivesAvailable", DbType.Int16, ColumnProperty.NotNull)
                );

            AddForeignKey("VeriDriveJobInfo", "VeriDriveSelectionMethodId", "VeriDriveSelectionMethod", "Id");

            // No foreign key is declared here, so UUID text is the only link to other rows.
            // Percentages and the expected byte are stored as text, sector totals as 64-bit
            // integers and the skipped-sector counts as 32-bit.
            AddTableWithId("VeriDriveOperationLog",
                new Column("UUID", DbType.String, -1, ColumnProperty.NotNull, "''"),
                new Column("Method", DbType.String, 255, ColumnProperty.NotNull, "''"),
                new Column("ExpectedRepeatedByte", DbType.String, 255, ColumnProperty.NotNull, "''"),
                new Column("ExpectedPercentToVerify", DbType.String, 255, ColumnProperty.NotNull, "''"),
                new Column("ActualCandidatePercentVerified", DbType.String, 255, ColumnProperty.NotNull, "''"),

                new Column("UserAccessibleSectorsOnDrive", DbType.Int64, ColumnProperty.NotNull),
                new Column("NumSectorsCheckedDuringVerification", DbType.Int64, ColumnProperty.NotNull),
                new Column("SkippedSectorsAtBeginning", DbType.Int32, ColumnProperty.NotNull),
                new Column("SkippedSectorsAtEnd", DbType.Int32, ColumnProperty.NotNull),
                new Column("DriveByteErrorsDetected", DbType.Int64, ColumnProperty.NotNull)
                );
        }

        public override void Down()
        {
            // Only VeriDriveJobInfo has a key, so it is dropped first, and
            // VeriDriveSelectionMethod goes last because JobInfo referenced it.
            RemoveForeignKey("VeriDriveJobInfo", "VeriDriveSelectionMethod");
            Database.RemoveTable("VeriDriveJobInfo");
            Database.RemoveTable("VeriDriveOperationLog");
            Database.RemoveTable("VeriDriveSelectionMethod");
        }
    }
}
