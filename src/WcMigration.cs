/*
 * WcMigration is the base of the numbered migrations and wraps the Migrator.NET Database provider
 * with helpers. Foreign key and index names are built from table names, so each Add helper and its
 * Remove counterpart must get the same tables to reach the same object. Index SQL is written by
 * hand and depends on whether the provider is the PostgreSQL one.
 */
using System;
using System.Data;
using Migrator.Framework;
using Migrator.Providers.PostgreSQL;

namespace Migrations
{
    public abstract class WcMigration : Migration
    {
        public abstract override void Up();

        public abstract override void Down();

        public void AddTableWithId(string tableName, params Column[] columns)
        {
            // Every table made here starts with an integer identity primary key named Id, which
            // the migrations' foreign keys point at. The other columns are added one by one after
            // it.
            Database.AddTable(tableName, new Column("Id", DbType.Int32, ColumnProperty.PrimaryKeyWithIdentity));

            foreach (var column in columns)
            {
                Database.AddColumn(tableName, column);
            }
        }

        public void AddForeignKey(string foreignTable, string foreignColumn,
            string primaryTable, string primaryColumn)
        {
            Database.AddForeignKey(MakeForeignKeyName(foreignTable, primaryTable),
                foreignTable, foreignColumn, primaryTable, primaryColumn);
        }

        public void AddIndex(string name, string table, params string[] columns)
        {
            Database.ExecuteNonQuery(string.Format("CREATE INDEX {0} ON {1} ({2}) ",
                MakeIndexName(name, table), table, string.Join(", ", columns)));
        }

        public void RemoveIndex(string table, string name)
        {
            if (Database.GetType() == typeof(PostgreSQLTransformationProvider))
            {
                // PostgreSQL's DROP INDEX takes only the name; the other branch uses the DROP
                // INDEX name ON table form.
                Database.ExecuteNonQuery(string.Format("DROP INDEX {0}",
                    MakeIndexName(name, table)));
            }
            else
            {
                Database.ExecuteNonQuery(string.Format("DROP INDEX {1} ON {0}",
                    table, MakeIndexName(name, table)));
            }
        }

        private string MakeIndexName(string name, string table)
        {
            if (Database.GetType() == typeof(PostgreSQLTransformationProvider))
            {
                // On PostgreSQL the table name is appended, so IDX_MacAddress on Computer becomes
                // IDX_MacAddress_Computer; elsewhere the name is used as given.
                name = name + "_" + table;
            }
            return name;
        }

        public void RemoveForeignKey(string foreignTable, string primaryTable)
        {
            Database.RemoveForeignKey(foreignTable, MakeForeignKeyName(foreignTable, primaryTable));
        }

        private static string MakeForeignKeyName(string foreignTable, string primaryTable)
        {
            return string.Format("FK_{0}_{1}", foreignTable, primaryTable);
        }

        public void InsertScalar(string tableName, string columnName, object value)
        {
            Database.Insert(tableName, new string[] { columnName }, new string[] { value.ToString() });
        }

        public bool ValueExists(string tableName, string columnName, object value)
        {
            // Single quotes are doubled, so a'b becomes a''b inside the literal; the value is
            // compared by its ToString text.
            string queryString = string.Format("SELECT * FROM {0} WHERE {1} = '{2}'", tableName, columnName,
                value.ToString().Replace("'", "''"));
            using (IDataReader reader = Database.ExecuteQuery(queryString))
            {
                // This returns true when at least one row matches; the reader is disposed when the
                // using block ends.
                return reader.Read();
            }
        }
    }
}
