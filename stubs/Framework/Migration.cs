// Replaces Migrator.Framework.Migration of the migration framework that src/ was written for; no
// registry here serves that framework (see the README).
namespace Migrator.Framework
{
    public abstract class Migration
    {
        /// <summary>
        /// The provider that the runner hands in before it calls Up or Down.
        /// </summary>
        public ITransformationProvider Database { get; set; }

        public abstract void Up();

        public abstract void Down();
    }
}
