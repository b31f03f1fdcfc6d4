// A type-only stand-in for Migrator.Providers.SqlServer.SqlServerTransformationProvider of the
// migration framework that src/ was written for. SQL Server can't run here: this class exists
// only so that the provider checks of migrations 42 and 43 compile, and does nothing.
namespace Migrator.Providers.SqlServer
{
    public class SqlServerTransformationProvider
    {
    }
}
