/*
 * Adds a MemoryDetails table linked to Computer and an IsSSD flag on HardDisk; Down undoes both in
 * reverse order.
 */
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations
{
    [Migration(20)]
    public class _020_MemoryDetails : WcMigration
    {
        public override void Up()
        {
            // Capacity is stored as text, while MemoryBanks is a 16-bit integer.
            AddTableWithId("MemoryDetails",
                new Column("ComputerId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull),
                new Column("Capacity", DbType.String, 255, ColumnProperty.NotNull),
                new Column("MemoryBanks", DbType.Int16, ColumnProperty.NotNull),
                new Column("Description", DbType.String, 255, ColumnProperty.NotNull)
                );

            AddForeignKey("MemoryDetails", "ComputerId", "Computer", "Id");
            // The default is passed as a boolean false rather than a quoted literal, so every
            // existing disk row starts as not SSD.
            Database.AddColumn("HardDisk", "IsSSD", DbType.Boolean, -1, ColumnProperty.NotNull, false);
        }

        public override void Down()
        {
            RemoveForeignKey("MemoryDetails", "Computer");
            Database.RemoveTable("MemoryDetails");
            Database.RemoveColumn("HardDisk","IsSSD");
        }
    }
}
