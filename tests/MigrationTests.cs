/*
 * Tests the runner against a live PostgreSQL database and gives each test a fresh schema. The
 * constructor points a connection string's search path at a uniquely named schema and creates it,
 * and Dispose drops the schema with everything the migrations built. Migrate drives the runner
 * with its output discarded, and Rows runs any SQL on a new connection with positional parameters
 * and collects every row. Value takes the single cell of a one-row result. The tests move the
 * schema between versions, insert rows in between, and check the catalog and table contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using Migrations;
using Migrator.Framework;
using Npgsql;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test migrates a schema of its own, in the database that scripts/postgres.sh prepares,
    /// through the example's runner.
    /// </summary>
    public class MigrationTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so the name works as an unquoted
        /// identifier.
        /// </summary>
        private readonly string schema = "test_" + Guid.NewGuid().ToString("N");
        private readonly string connectionString;

        public MigrationTests()
        {
            string database = Environment.GetEnvironmentVariable(Runner.ConnectionSetting) ?? Runner.DefaultConnection;
            // With this search path, the unqualified table names used by the runner, the
            // migrations and these queries all resolve inside this test's schema.
            connectionString = new NpgsqlConnectionStringBuilder(database) { SearchPath = schema }.ConnectionString;
            Rows("CREATE SCHEMA " + schema);
        }

        public void Dispose()
        {
            Rows("DROP SCHEMA " + schema + " CASCADE");
        }

        [Fact]
        public void NewDatabaseMigratesToTheLatestVersion()
        {
            long highest = typeof(Revision).Assembly.GetTypes()
                .Select(type => type.GetCustomAttribute<MigrationAttribute>()).Where(a => a != null).Max(a => a.Version);
            Assert.Equal(43, Revision.Current);
            Assert.Equal(highest, Revision.Current);

            Migrate(Revision.Current);

            Assert.Equal(43L, Value("SELECT MAX(Version) FROM SchemaInfo"));
            Assert.Equal(new object[] { "Wipe", "Verify", "Quick Verify", "Hardware", "VeriDrive", "Detalys" },
                Rows("SELECT Name FROM DiskOperationType ORDER BY Id").Select(row => row[0]));
            Assert.Equal(new object[] { "1 Unknown", "2 Clear", "3 Purge" },
                Rows("SELECT Id || ' ' || Method FROM NISTMethodType ORDER BY Id").Select(row => row[0]));
            // PostgreSQL folds unquoted identifiers to lower case, so catalog lookups use names
            // such as "diskoperationlog". COUNT returns bigint, hence 1L.
            Assert.Equal(1L, Value("SELECT COUNT(*) FROM pg_indexes WHERE schemaname = $1 AND indexname = $2",
                schema, "idx_macaddress_computer"));
            Assert.Equal(4000, Value("SELECT character_maximum_length FROM information_schema.columns"
                + " WHERE table_schema = $1 AND table_name = $2 AND column_name = $3", schema, "diskoperationlog", "options"));
            Assert.Equal(new[] { "fk_diskoperationlog_nistmethodtype", "fk_diskoperationlog_nistrequiredmethodtypeid" },
                NistKeys());
        }

        [Fact]
        public void OlderDatabaseWithRowsUpgradesWithDefaults()
        {
            // Rows are inserted at version 27 so that the later steps must fill their new columns
            // for existing data.
            Migrate(27);
            Rows("INSERT INTO Computer (MotherboardVendor, MotherboardModel, MacAddress) VALUES ($1, $2, $3)",
                "Vendor", "Board", "00:11:22:33:44:55");
            Rows("INSERT INTO HardDisk (ComputerId, Product, Serial, Gigabytes, SystemIndex)"
                + " SELECT Id, $1, $2, $3, $4 FROM Computer", "Disk", "S123", 500f, (short)0);
            // Placeholders are reused: $5 fills both pass counts, $6 fills the three flags, and $7
            // fills Errors and DirtySectors. The cross join picks the single HardDisk row and the
            // Id of the type named by $8.
            Rows("INSERT INTO DiskOperationLog (CustomComputerId, CustomField, Username, StartTime, NumPasses, Success,"
                + " Errors, DirtySectors, HardDiskId, DiskOperationTypeId, HpaFound, HpaRemoved, SecureErasePasses)"
                + " SELECT $1, $2, $3, $4, $5, $6, $7, $7, HardDisk.Id, DiskOperationType.Id, $6, $6, $5"
                + " FROM HardDisk, DiskOperationType WHERE DiskOperationType.Name = $8",
                "PC1", "", "admin", new DateTime(2020, 1, 2), (short)1, true, 0, "Wipe");

            Migrate(Revision.Current);

            // The expected types follow the columns: the two key columns read back as int,
            // SectorsVerified as bigint, and Options as text.
            Assert.Equal(new object[] { 1, 1, -1L, "" },
                Rows("SELECT NISTMethodTypeId, NISTRequiredMethodTypeId, SectorsVerified, Options FROM DiskOperationLog").Single());
        }

        [Fact]
        public void RollsBackToAnyEarlierVersionAndUpAgain()
        {
            Migrate(Revision.Current);

            Migrate(32);
            Assert.Equal(new[] { "fk_diskoperationlog_nistmethodtype" }, NistKeys());

            // Even at version 0, SchemaInfo itself stays, because no migration's Down removes it.
            Assert.Equal(0, Migrate(0));
            Assert.Equal(new object[] { "schemainfo" },
                Rows("SELECT table_name FROM information_schema.tables WHERE table_schema = $1", schema).Select(row => row[0]));

            Assert.Equal(Revision.Current, Migrate(Revision.Current));
        }

        [Fact]
        public void HardwareTypeAlreadyPresentIsNotInsertedTwice()
        {
            Migrate(18);
            Rows("INSERT INTO DiskOperationType (Name) VALUES ($1)", "Hardware");

            // The count must stay at 1, so the step to 19 has to respect a row that is already
            // present.
            Migrate(19);

            Assert.Equal(1L, Value("SELECT COUNT(*) FROM DiskOperationType WHERE Name = $1", "Hardware"));
        }

        private long Migrate(long target)
        {
            return Runner.Migrate(connectionString, target, TextWriter.Null);
        }

        private string[] NistKeys()
        {
            // The regclass casts resolve the table names through the search path, and the ORDER BY
            // keeps the array comparison stable.
            return Rows("SELECT conname FROM pg_constraint WHERE conrelid = $1::regclass AND confrelid = $2::regclass"
                + " ORDER BY conname", "diskoperationlog", "nistmethodtype").Select(row => (string)row[0]).ToArray();
        }

        private object Value(string sql, params object[] values)
        {
            // Single throws when the query returns no rows or more than one.
            return Rows(sql, values).Single()[0];
        }

        private List<object[]> Rows(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                foreach (object value in values)
                {
                    // Unnamed parameters bind to $1, $2 and so on, in the order the values are
                    // given.
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                }
                var rows = new List<object[]>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            }
        }
    }
}
