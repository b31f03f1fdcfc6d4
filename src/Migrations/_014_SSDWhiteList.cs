/*
 * Adds an SSDSuportLevel text column (up to 255 characters, NOT NULL) to DiskOperationLog and
 * fills existing rows with an empty string; Down drops it.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(14)]
    public class _014_SSDWhiteList : WcMigration
    {
        public override void Up()
        {
            Database.AddColumn("DiskOperationLog", "SSDSuportLevel", DbType.String, 255, ColumnProperty.NotNull, "''");
        }

        public override void Down()
        {
            Database.RemoveColumn("DiskOperationLog", "SSDSuportLevel");
        }
    }
}
