/*
 * Migration 12 adds Kernel, SmartOverallPre and SmartOverallPost text columns to DiskOperationLog.
 * It also creates a SmartInfo table whose rows each point at one log row through DiskOpId, so one
 * disk operation can own many SmartInfo rows.
 */
using System;
using System.Data;
using Migrator.Framework;

namespace Migrations.Migrations {
   [Migration( 12 )]
   public class _012_SmartData : WcMigration {
      public override void Up() {
          Database.AddColumn( "DiskOperationLog", "Kernel", DbType.String, -1, ColumnProperty.NotNull, "''" );
          Database.AddColumn( "DiskOperationLog", "SmartOverallPre", DbType.String, -1, ColumnProperty.NotNull, "''" );
          Database.AddColumn( "DiskOperationLog", "SmartOverallPost", DbType.String, -1, ColumnProperty.NotNull, "''" );

          // Every attribute field, including Value, Worst, Threshold and RawValue, is stored as
          // text of up to 255 characters; only SmartId is an integer.
          AddTableWithId( "SmartInfo",
              new Column( "DiskOpId", DbType.Int32, ColumnProperty.ForeignKey | ColumnProperty.NotNull ),
              new Column( "PreWipe", DbType.Boolean, ColumnProperty.NotNull ),
              new Column( "SmartId", DbType.Int32, ColumnProperty.NotNull ),
              new Column( "Name", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Flags", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Value", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Worst", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Threshold", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Type", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "Updated", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "WhenFailed", DbType.String, 255, ColumnProperty.NotNull ),
              new Column( "RawValue", DbType.String, 255, ColumnProperty.NotNull ) );
          // The key column is DiskOpId rather than DiskOperationLogId. The key name is still
          // FK_SmartInfo_DiskOperationLog, because it is built from table names only.
          AddForeignKey( "SmartInfo", "DiskOpId", "DiskOperationLog", "Id" );
      }

      public override void Down() {
          Database.RemoveColumn( "DiskOperationLog", "Kernel" );
          Database.RemoveColumn( "DiskOperationLog", "SmartOverallPre" );
          Database.RemoveColumn( "DiskOperationLog", "SmartOverallPost" );

          // The key must be removed before SmartInfo is dropped. The log columns above can go
          // first because SmartInfo does not depend on them.
          RemoveForeignKey( "SmartInfo", "DiskOperationLog" );
          Database.RemoveTable( "SmartInfo" );
      }
   }
}
