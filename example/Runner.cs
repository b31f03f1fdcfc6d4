/*
 * Migrates a PostgreSQL database from the command line or from tests. Main takes the target
 * version from the first argument and the connection string from an environment variable, with a
 * local default, and passes both to Migrate. Migrate finds migration classes by their attribute
 * and keeps the applied versions in a SchemaInfo table. It runs each step in its own transaction
 * and reports the version the table holds afterwards, while Main turns any exception into a
 * message on standard error and exit code 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Migrations;
using Migrator.Framework;
using Migrator.Providers.PostgreSQL;
using Npgsql;

namespace Example
{
    /// <summary>
    /// Does the runner's part of the migration framework: brings the database that the setting
    /// names to the version of the first argument, by default Revision.Current.
    /// </summary>
    public static class Runner
    {
        public const string ConnectionSetting = "MIGRATIONS_CONNECTION";

        public const string DefaultConnection = "Host=localhost;Username=wc;Password=wc;Database=wc";

        public static int Main(string[] args)
        {
            try
            {
                // A non-numeric argument makes long.Parse throw, so the run ends with exit code 1
                // before any connection opens.
                long target = args.Length > 0 ? long.Parse(args[0]) : Revision.Current;
                Migrate(Environment.GetEnvironmentVariable(ConnectionSetting) ?? DefaultConnection, target, Console.Out);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Failed: " + e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Runs Up for each step above the stored version up to the target, or Down for each step
        /// above the target, highest first. Each step and its version record share one
        /// transaction, so a step that fails leaves the database at the version before it.
        /// </summary>
        public static long Migrate(string connectionString, long target, TextWriter output)
        {
            // Only public classes that carry the attribute count, sorted by version in ascending
            // order. If two classes share a version, both are selected, and the primary key
            // rejects the second INSERT, which rolls back that step.
            var migrations = typeof(Revision).Assembly.GetTypes()
                .Where(type => type.IsPublic && type.GetCustomAttribute<MigrationAttribute>() != null)
                .OrderBy(Version).ToList();

            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                var provider = new PostgreSQLTransformationProvider(connection);
                // This must run before StoredVersion so that a database that has never been
                // migrated can be read at all.
                provider.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS SchemaInfo (Version bigint PRIMARY KEY)");
                long current = StoredVersion(connection);
                // When the target equals the stored version, Down is chosen, but its filter
                // matches nothing. For example, stored 27 and target 43 runs Up for each version
                // from 28 through 43, while stored 43 and target 32 runs Down from 43 to 33 and
                // keeps 32.
                bool up = target > current;
                var steps = up
                    ? migrations.Where(type => Version(type) > current && Version(type) <= target)
                    : migrations.Where(type => Version(type) > target && Version(type) <= current).Reverse();

                foreach (Type type in steps)
                {
                    output.WriteLine("{0} {1} {2}", up ? "Up" : "Down", Version(type), type.Name);
                    using (var transaction = connection.BeginTransaction())
                    {
                        var migration = (Migration)Activator.CreateInstance(type);
                        migration.Database = provider;
                        if (up)
                        {
                            migration.Up();
                        }
                        else
                        {
                            migration.Down();
                        }
                        using (var command = new NpgsqlCommand(up ? "INSERT INTO SchemaInfo (Version) VALUES ($1)"
                            : "DELETE FROM SchemaInfo WHERE Version = $1", connection))
                        {
                            command.Parameters.Add(new NpgsqlParameter { Value = Version(type) });
                            command.ExecuteNonQuery();
                        }
                        // The commit comes only after both the step and its SchemaInfo row
                        // succeed. An exception skips it, and disposing the uncommitted
                        // transaction rolls both back.
                        transaction.Commit();
                    }
                }

                // The version is read again instead of returning the target, so a target that no
                // migration carries yields the highest version actually recorded.
                current = StoredVersion(connection);
                output.WriteLine("Version {0}", current);
                return current;
            }
        }

        private static long Version(Type type)
        {
            return type.GetCustomAttribute<MigrationAttribute>().Version;
        }

        private static long StoredVersion(NpgsqlConnection connection)
        {
            // COALESCE makes an empty table read as version 0. The version is the highest row, not
            // a count, so gaps in the numbering don't matter.
            using (var command = new NpgsqlCommand("SELECT COALESCE(MAX(Version), 0) FROM SchemaInfo", connection))
            {
                return (long)command.ExecuteScalar();
            }
        }
    }
}
