/*
 * Adds OpalCryptoErasePasses, a 16-bit pass count, to DiskOperationLog; existing rows get -1,
 * which separates them from a run with zero passes.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(32)]
    public class _032_OPAL : WcMigration
    {
        public override void Up()
        {
            Database.AddColumn("DiskOperationLog", "OpalCryptoErasePasses", DbType.Int16, -1, ColumnProperty.NotNull, "-1");
        }

        public override void Down()
        {
            Database.RemoveColumn("DiskOperationLog", "OpalCryptoErasePasses");
        }
    }
}
