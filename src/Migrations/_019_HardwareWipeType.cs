/*
 * Seeds a "Hardware" row in DiskOperationType, checking first so an existing row is not inserted
 * twice; Down leaves the table unchanged.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(19)]
    public class _019_HardwareWipeType : WcMigration
    {
        public override void Up()
        {
            if (!ValueExists("DiskOperationType", "Name", "Hardware"))
            {
                InsertScalar("DiskOperationType", "Name", "Hardware");
            }
        }

        public override void Down()
        {
           
        }
    }
}
