// Replaces Migrator.Framework.Column of the migration framework that src/ was written for; no
// registry here serves that framework (see the README).
using System.Data;

namespace Migrator.Framework
{
    /// <summary>
    /// A column as a migration describes it. A size of 0 or less sets no size; a null default
    /// sets none.
    /// </summary>
    public class Column
    {
        public Column(string name, DbType type)
            : this(name, type, 0, ColumnProperty.Null, null)
        {
        }

        public Column(string name, DbType type, int size)
            : this(name, type, size, ColumnProperty.Null, null)
        {
        }

        public Column(string name, DbType type, ColumnProperty property)
            : this(name, type, 0, property, null)
        {
        }

        public Column(string name, DbType type, int size, ColumnProperty property)
            : this(name, type, size, property, null)
        {
        }

        public Column(string name, DbType type, int size, ColumnProperty property, object defaultValue)
        {
            Name = name;
            Type = type;
            Size = size;
            Property = property;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        public DbType Type { get; private set; }

        public int Size { get; private set; }

        public ColumnProperty Property { get; private set; }

        public object DefaultValue { get; private set; }
    }
}
