// Replaces Migrator.Framework.MigrationAttribute of the migration framework that src/ was written
// for; no registry here serves that framework (see the README).
using System;

namespace Migrator.Framework
{
    /// <summary>
    /// Marks a migration class with its version number; migrations run in the order of it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MigrationAttribute : Attribute
    {
        public MigrationAttribute(long version)
        {
            Version = version;
        }

        public long Version { get; private set; }
    }
}
