/*
 * Runs the database upgrade step in a fresh temporary install folder and inspects the resulting
 * SQLite file with one-off queries. The tests check that repeated runs add no duplicate seed rows
 * or columns, and that the database shipped with the build matches a freshly made one.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class SqliteUpdateTests
    {
        private static long Scalar(string db, string sql)
        {
            return Convert.ToInt64(Value(db, sql));
        }

        /// <summary>
        /// Opens a new connection for each query and returns the first column of the first row. For
        /// a DELETE that value is null, which Convert.ToInt64 turns into 0.
        /// </summary>
        private static object Value(string db, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source = " + db))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        // As the /patch start runs it: new SqliteUpdate(installDir), AddSerialiStabilo, ModifyDatabase;
        // the second run finds a database that already holds part of the serials.
        [Fact]
        public void CreatesTheDatabaseAndSeedsSerialsOnceEvenWhenRunTwice()
        {
            // The trailing backslash lets the database path below be formed by plain
            // concatenation.
            string install = Path.Combine(Path.GetTempPath(), "qd2-" + Guid.NewGuid().ToString("N")) + @"\";
            Directory.CreateDirectory(install);
            string db = install + @"Dati\quick.db";
            for (int i = 0; i < 2; i++)
            {
                SqliteUpdate upd = new SqliteUpdate(install);
                upd.AddSerialiStabilo();
                upd.ModifyDatabase();
                // Deleting the serials whose codice is above '45', compared as text, leaves a
                // partly seeded table. The second run must then add back only the missing rows to
                // reach 30.
                if (i == 0)
                    Scalar(db, "DELETE FROM SerialiStabilo WHERE codice > '45'");
            }
            Assert.True(File.Exists(db));
            Assert.Equal(30, Scalar(db, "SELECT COUNT(*) FROM SerialiStabilo"));
            // Exactly one progressivo column in Pressioni shows that the second ModifyDatabase
            // neither failed on the column nor duplicated it.
            Assert.Equal(1, Scalar(db, "SELECT COUNT(*) FROM pragma_table_info('Pressioni') WHERE name = 'progressivo'"));
        }

        // The Stabil-O-Graph window opens Dati\quick.db beside the exe: a new install ships the
        // database that SqliteUpdate makes, with the same tables and serials.
        [Fact]
        public void ShipsTheDatabaseThatSqliteUpdateMakes()
        {
            string install = Path.Combine(Path.GetTempPath(), "qd2-" + Guid.NewGuid().ToString("N")) + @"\";
            Directory.CreateDirectory(install);
            SqliteUpdate upd = new SqliteUpdate(install);
            upd.AddSerialiStabilo();
            upd.ModifyDatabase();
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dati", "quick.db");
            // Schema statements ordered by name, and serials ordered by code, are each joined into
            // one string, so both order and content must match.
            foreach (string sql in new[] { "SELECT group_concat(sql, ';') FROM (SELECT sql FROM sqlite_master ORDER BY name)",
                                           "SELECT group_concat(codice) FROM (SELECT codice FROM SerialiStabilo ORDER BY codice)" })
                Assert.Equal(Convert.ToString(Value(install + @"Dati\quick.db", sql)), Convert.ToString(Value(shipped, sql)));
        }
    }
}
