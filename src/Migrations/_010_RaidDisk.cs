/*
 * Migration 10 adds RaidDisk, whose rows hold location, vendor, product, serial and size and point
 * through ParentId at a HardDisk row.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations {
   [Migration( 10 )]
   public class _010_RaidDisk : WcMigration {
      public override void Up()
      {
         AddTableWithId( "RaidDisk",
             new Column( "ParentId", DbType.Int32, -1, ColumnProperty.ForeignKey | ColumnProperty.NotNull, "0" ),
             new Column( "Location", DbType.String, -1, ColumnProperty.NotNull, "''" ),
             new Column( "Vendor", DbType.String, -1, ColumnProperty.NotNull, "''" ),
             new Column( "Product", DbType.String, -1, ColumnProperty.NotNull, "''" ),
             new Column( "Serial", DbType.String, -1, ColumnProperty.NotNull, "''" ),
             new Column( "Gigabytes", DbType.Single, -1, ColumnProperty.NotNull, "0" ) );

         // This key is named FK_RaidDisk_HardDisk. Down rebuilds that name from the same two table
         // names and removes the key before dropping the table.
         AddForeignKey( "RaidDisk", "ParentId", "HardDisk", "Id" );
      }

      public override void Down()
      {
         RemoveForeignKey( "RaidDisk", "HardDisk" );
         Database.RemoveTable( "RaidDisk" );
      }
   }
}
