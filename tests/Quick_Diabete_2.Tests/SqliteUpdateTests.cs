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
            using (SQLiteConnection conn = new SQLiteConnection("Data Source = " + db))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        // As the /patch start runs it: new SqliteUpdate(installDir), AddSerialiStabilo, ModifyDatabase.
        [Fact]
        public void CreatesTheDatabaseAndSeedsSerialsOnceEvenWhenRunTwice()
        {
            string install = Path.Combine(Path.GetTempPath(), "qd2-" + Guid.NewGuid().ToString("N")) + @"\";
            Directory.CreateDirectory(install);
            for (int i = 0; i < 2; i++)
            {
                SqliteUpdate upd = new SqliteUpdate(install);
                upd.AddSerialiStabilo();
                upd.ModifyDatabase();
            }
            string db = install + @"Dati\quick.db";
            Assert.True(File.Exists(db));
            Assert.Equal(30, Scalar(db, "SELECT COUNT(*) FROM SerialiStabilo"));
            Assert.Equal(1, Scalar(db, "SELECT COUNT(*) FROM pragma_table_info('Pressioni') WHERE name = 'progressivo'"));
        }
    }
}
