// Replaces Migrator.Framework.ColumnProperty of the migration framework that src/ was written for;
// no registry here serves that framework (see the README).
using System;

namespace Migrator.Framework
{
    [Flags]
    public enum ColumnProperty
    {
        Null = 1,
        NotNull = 2,
        Unique = 4,
        // Indexed and ForeignKey add nothing to the column: the migrations add their indexes and
        // keys by their own calls.
        Indexed = 8,
        ForeignKey = 16,
        PrimaryKey = 32,
        PrimaryKeyWithIdentity = 64 | PrimaryKey
    }
}
