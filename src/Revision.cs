/*
 * Revision.Current counts the public types in this assembly that carry exactly one
 * MigrationAttribute, scanning every type again on each read.
 */
using System;
using System.Reflection;

namespace Migrations
{
    public static class Revision
    {
        private static bool TypeIsMigration(Type type)
        {
            if (!type.IsPublic)
            {
                return false;
            }

            // Passing false skips attributes inherited from a base class; WcMigration carries
            // none, so it is not counted. The total is how many types match, not the largest
            // migration number.
            return type.GetCustomAttributes(typeof(Migrator.Framework.MigrationAttribute), false).Length == 1;
        }

        public static int Current
        {
            get
            {
                int count = 0;

                Type[] types = Assembly.GetAssembly(typeof(Revision)).GetTypes();
                foreach (Type type in types)
                {
                    if (Revision.TypeIsMigration(type))
                    {
                        ++count;
                    }
                }

                return count;
            }
        }
    }
}
