/*
 * Schema step 41 adds a life-remaining estimate (up to 255 characters) and its explanation (up to
 * 1200) to DiskOperationLog, and adds a completion time to the HardwareTest table from step 37.
 * Down removes all three.
 */
using Migrator.Framework;

namespace Migrations.Migrations
{
  [Migration(41)]
  public class _041_DriveLifeEstimation : WcMigration
  {
    public override void Up()
    {
      Database.AddColumn("DiskOperationLog", "LifeRemainingEstimation", System.Data.DbType.String, 255, ColumnProperty.NotNull, "''");
      Database.AddColumn("DiskOperationLog", "LifeRemainingEstimationExplanation", System.Data.DbType.String, 1200, ColumnProperty.NotNull, "''");

      // Only the type is given here, with no ColumnProperty, unlike the NOT NULL columns above.
      Database.AddColumn("HardwareTest", "TestCompleteTime", System.Data.DbType.DateTime);
    }

    public override void Down()
    {
      Database.RemoveColumn("DiskOperationLog", "LifeRemainingEstimation");
      Database.RemoveColumn("DiskOperationLog", "LifeRemainingEstimationExplanation");

      Database.RemoveColumn("HardwareTest", "TestCompleteTime");
    }
  }
}
