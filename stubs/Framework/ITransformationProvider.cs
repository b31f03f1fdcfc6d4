// Replaces Migrator.Framework.ITransformationProvider of the migration framework that src/ was
// written for; no registry here serves that framework (see the README). It holds only the members
// that the migrations call.
using System.Data;

namespace Migrator.Framework
{
    public interface ITransformationProvider
    {
        void AddTable(string name, params Column[] columns);

        void RemoveTable(string name);

        void AddColumn(string table, Column column);

        // The shorter forms describe one Column each.
        void AddColumn(string table, string column, DbType type)
        {
            AddColumn(table, new Column(column, type));
        }

        void AddColumn(string table, string column, DbType type, ColumnProperty property)
        {
            AddColumn(table, new Column(column, type, property));
        }

        void AddColumn(string table, string column, DbType type, ColumnProperty property, object defaultValue)
        {
            AddColumn(table, new Column(column, type, 0, property, defaultValue));
        }

        void AddColumn(string table, string column, DbType type, int size, ColumnProperty property)
        {
            AddColumn(table, new Column(column, type, size, property));
        }

        void AddColumn(string table, string column, DbType type, int size, ColumnProperty property, object defaultValue)
        {
            AddColumn(table, new Column(column, type, size, property, defaultValue));
        }

        void RemoveColumn(string table, string column);

        void RenameColumn(string table, string oldName, string newName);

        /// <summary>
        /// Sets the column's type, its nullability and, where the column has one, its default.
        /// </summary>
        void ChangeColumn(string table, Column column);

        void AddForeignKey(string name, string foreignTable, string foreignColumn, string primaryTable, string primaryColumn);

        void RemoveForeignKey(string table, string name);

        void AddUniqueConstraint(string name, string table, params string[] columns);

        void RemoveConstraint(string table, string name);

        /// <summary>
        /// The values go to the server as parameters of no set type, which it converts to the
        /// columns' types.
        /// </summary>
        void Insert(string table, string[] columns, string[] values);

        void ExecuteNonQuery(string sql);

        IDataReader ExecuteQuery(string sql);
    }
}
