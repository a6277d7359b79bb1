/*
 * Prepares a local SQLite database in a Dati subfolder of a given directory and brings its schema
 * up to date. The constructor creates the folder and the quick.db file when they are missing,
 * creates the Pressioni and SerialiStabilo tables with their indexes, and fills the in-memory code
 * list. AddSerialiStabilo and ModifyDatabase are called afterwards on the same instance, because
 * they read the directory and list the constructor stores. Each method opens its own connection
 * and ignores SQL errors, so each can run again on a database that already has the tables, rows or
 * column.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Collections.Generic;

namespace Quick_Diabete_2
{
    public class SqliteUpdate
    {
        /// <summary>
        /// Base directory of the installation; it stays empty when the constructor received an
        /// empty string, and in that case no setup ran.
        /// </summary>
        private string install = "";
        /// <summary>
        /// Codes that AddSerialiStabilo inserts; it stays null for an empty directory, so the
        /// foreach there throws and its outer catch ends the method with nothing inserted.
        /// </summary>
        private List<string> elencoCodici;


        public SqliteUpdate(string installdir)
        {
            if (installdir != "")
            {
                install = installdir;
                DirectoryInfo dirInfo = new DirectoryInfo(installdir);
                dirInfo.CreateSubdirectory("Dati");
                // Puts exactly one backslash before Dati: C:\App and C:\App\ both give
                // C:\App\Dati\quick.db; each method builds its connection string by the same rule.
                string strFilePath = installdir.EndsWith(@"\") ? installdir + @"Dati\quick.db" : installdir + @"\Dati\quick.db";
                FileInfo fileInfo = new FileInfo(strFilePath);
                if(!fileInfo.Exists)
                {
                    // Only a missing file is created, so an existing database and its data are
                    // left as they are.
                    SQLiteConnection.CreateFile(strFilePath);
                }
                // Table creation runs on every construction; on an existing database the CREATE
                // statements fail, are ignored and leave the schema unchanged.
                AddPressioni();
                AddStabilo();
                elencoCodici = new List<string>();
                elencoCodici.Add("37101B9T");
                elencoCodici.Add("44102HRH");
                elencoCodici.Add("45102HST");
                elencoCodici.Add("48102HR0");
                elencoCodici.Add("44102HR4");
                elencoCodici.Add("40102LB4");
                elencoCodici.Add("40102M6W");
                elencoCodici.Add("40102N8J");
                elencoCodici.Add("40102N8T");
                elencoCodici.Add("41102M6V");
                elencoCodici.Add("41102N8S");
                elencoCodici.Add("41102NER");
                elencoCodici.Add("42102N8H");
                elencoCodici.Add("42102N8R");
                elencoCodici.Add("43102N8G");
                elencoCodici.Add("44102MTS");
                elencoCodici.Add("44102N8F");
                elencoCodici.Add("44102NGK");
                elencoCodici.Add("44102NH0");
                elencoCodici.Add("45102MM3");
                elencoCodici.Add("45102NB1");
                elencoCodici.Add("46102N8D");
                elencoCodici.Add("46102N8N");
                elencoCodici.Add("46102NE9");
                elencoCodici.Add("46102NEC");
                elencoCodici.Add("46102NEW");
                elencoCodici.Add("47102N8M");
                elencoCodici.Add("47102NE8");
                elencoCodici.Add("47102NEV");
                elencoCodici.Add("49102KH2");
            }
        }

        void AddPressioni()
        {
            try
            {
                string strCon = install.EndsWith(@"\") ? @"Data Source = " + install + @"Dati\quick.db" : @"Data Source = " + install + @"\Dati\quick.db";
                SQLiteConnection conn = new SQLiteConnection(strCon);
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(conn);
                // All four schema statements share one transaction; each has its own try so that a
                // failure, such as a table or index that already exists, does not stop the
                // remaining statements or the commit.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    command.CommandText = @"CREATE TABLE [Pressioni] ([numero] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [data] VARCHAR(8)  NULL, [ora] VARCHAR(8)  NULL, [sistolica] INTEGER  NULL, [diastolica] INTEGER  NULL, [frequenza] INTEGER  NULL, [idpaziente] VARCHAR(16)  NULL, [tipo] VARCHAR(1)  NULL)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    command.CommandText = @"CREATE INDEX [IX_Pressioni_IDPaziente] ON [Pressioni]([idpaziente]  ASC)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    command.CommandText = @"CREATE INDEX [IX_Pressioni_data] ON [Pressioni]([data]  ASC)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    // This unique index rejects a second row with the same data, ora and
                    // idpaziente, so storing a patient twice at the same date and time fails.
                    command.CommandText = @"CREATE UNIQUE INDEX [IX_Pressioni_UNI] ON [Pressioni]([data]  DESC, [ora]  DESC, [idpaziente]  DESC)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    transaction.Commit();
                }
                command.Dispose();
                conn.Close();
            }
            catch { }

        }

        void AddStabilo()
        {
            try
            {
                string strCon = install.EndsWith(@"\") ? @"Data Source = " + install + @"Dati\quick.db" : @"Data Source = " + install + @"\Dati\quick.db";
                SQLiteConnection conn = new SQLiteConnection(strCon);
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(conn);
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    command.CommandText = @"CREATE TABLE [SerialiStabilo] ([codice] VARCHAR(20)  NULL)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    // Makes codice distinct; AddSerialiStabilo relies on this so that running it
                    // again adds no duplicate codes.
                    command.CommandText = @"CREATE UNIQUE INDEX [IDX_SERIALISTABILO_Codice] ON [SerialiStabilo]([codice]  DESC)";
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch { }
                    transaction.Commit();
                }
                command.Dispose();
                conn.Close();
            }
            catch { }

        }

        public void AddSerialiStabilo()
        {
            try
            {
                string strCon = install.EndsWith(@"\") ? @"Data Source = " + install + @"Dati\quick.db" : @"Data Source = " + install + @"\Dati\quick.db";
                SQLiteConnection conn = new SQLiteConnection(strCon);
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(conn);

                // Each code gets its own transaction, so a rejected code does not undo the others.
                foreach (string codice in elencoCodici)
                {
                    command.CommandText = @"INSERT INTO SerialiStabilo(Codice) VALUES(@codice)";
                    // Clearing keeps exactly one @codice parameter on the reused command; without
                    // it each pass would add another.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@codice", codice);
                    try
                    {
                        using (SQLiteTransaction transaction = conn.BeginTransaction())
                        {
                            try
                            {
                                // A code already stored breaks the unique index and throws; Reset
                                // makes the command reusable, the empty transaction is still
                                // committed, and the loop goes on to the next code.
                                command.ExecuteNonQuery();
                            }
                            catch { command.Reset(); }
                            transaction.Commit();
                        }
                    }
                    catch { }
                }
                command.Dispose();
                conn.Close();
            }
            catch { }

        }

        public void ModifyDatabase()
        {
            try
            {
                string strCon = install.EndsWith(@"\") ? @"Data Source = " + install + @"Dati\quick.db" : @"Data Source = " + install + @"\Dati\quick.db";
                SQLiteConnection conn = new SQLiteConnection(strCon);
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(conn);
                // On a table that already has progressivo, or with no Pressioni table, the
                // statement fails, is ignored and the schema stays as it was.
                command.CommandText = @"ALTER TABLE [Pressioni] ADD COLUMN [progressivo] INTEGER NULL";
                try
                {
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch { }
                        transaction.Commit();
                    }
                }
                catch { }
                command.Dispose();
                conn.Close();
            }
            catch { }
        }
    }
}
