/*
 * Migration 11 adds three non-null integer USB port counts to Computer, each defaulting to 0 so
 * existing computers read zero.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations {
   [Migration( 11 )]
   public class _011_Usb : WcMigration {
      public override void Up()
      {
          Database.AddColumn( "Computer", "UsbPorts", DbType.Int32, -1, ColumnProperty.NotNull, "0" );
          Database.AddColumn( "Computer", "Usb2Ports", DbType.Int32, -1, ColumnProperty.NotNull, "0" );
          Database.AddColumn( "Computer", "Usb3Ports", DbType.Int32, -1, ColumnProperty.NotNull, "0" );
      }

      /// <summary>
      /// This drops the three columns Up added.
      /// </summary>
      public override void Down() {
          Database.RemoveColumn( "Computer", "UsbPorts" );
          Database.RemoveColumn( "Computer", "Usb2Ports" );
          Database.RemoveColumn( "Computer", "Usb3Ports" );
      }
   }
}
