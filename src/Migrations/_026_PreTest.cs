/*
 * Adds an OperationStatus lookup and a PreTestLog table. Each PreTestLog row belongs to a
 * DiskOperationLog row and records a status, a duration and the sectors read. Down removes both
 * keys, then the log, then the lookup.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(26)]
    public class _026_PreTest : WcMigration
    {
        public override void Up()
        {
            // Name is unique, so each of the six seeded statuses can appear only once.
            AddTableWithId("OperationStatus",
                new Column("Name", DbType.String, 100, ColumnProperty.Unique | ColumnProperty.NotNull)
                );

            InsertScalar("OperationStatus", "Name", "UNDEFINED");
            InsertScalar("OperationStatus", "Name", "Success");
            InsertScalar("OperationStatus", "Name", "Canceled by user");
            InsertScalar("OperationStatus", "Name", "Canceled on error");
            InsertScalar("OperationStatus", "Name", "Failed");
            InsertScalar("OperationStatus", "Name", "Program error");

            // Result holds an OperationStatus Id, not text, while DurationSeconds and SectorsRead
            // may be null.
            AddTableWithId("PreTestLog",
                new Column("DiskOperationId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Result", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("DurationSeconds", DbType.Int32),
                new Column("SectorsRead", DbType.Int64)
                );

            AddForeignKey("PreTestLog", "DiskOperationId", "DiskOperationLog", "Id");
            AddForeignKey("PreTestLog", "Result", "OperationStatus", "Id");
        }

        public override void Down()
        {
            // Each call names the referenced table, so the two calls remove the two different
            // keys.
            RemoveForeignKey("PreTestLog", "DiskOperationLog");
            RemoveForeignKey("PreTestLog", "OperationStatus");
            Database.RemoveTable("PreTestLog");
            Database.RemoveTable("OperationStatus");
        }
    }
}
