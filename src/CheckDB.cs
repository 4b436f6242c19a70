/*
 * Makes sure the local SQL Server Compact trade database exists and is upgraded to the scripts
 * held in the UpdateDB resource text. Check copies a blank database out of the embedded resource
 * when the file is missing. Otherwise it reads the stored version through GetDBVersion, parses
 * numbered script blocks and runs every block numbered above that version. If anything outside the
 * per-block handler throws, the file is renamed aside and a blank copy is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.IO;

namespace MimeMex.ReceiveTradeTask.Sqlce
{
    class CheckDB
    {
        public void Check()
        {
            // The database always lives in a Database folder under the application base directory,
            // as Trade.sdf.
            var dbFile = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, @"Database") + @"\Trade.sdf";
            var updateDb = Properties.Resources.UpdateDB;
            if (!File.Exists(dbFile))
            {
                // A freshly restored copy is returned as is, so no update scripts run on it during
                // this call.
                RestoreFile(dbFile);
                return;
            }
            try
            {
                // A failure to open the file is not caught inside GetDBVersion, so it reaches the
                // outer catch below.
                var version = GetDBVersion(dbFile);
                var updates = new Dictionary<int, string>();
                // Each block is "v<number>:" followed by SQL. The lazy body stops at the first
                // semicolon that is followed by optional whitespace and then a v (either case) or
                // the end of the text. For example, "v2:A;B;\nv3:C;" gives key 2 with body "A;B"
                // and key 3 with body "C".
                var regex = new System.Text.RegularExpressions.Regex(@"(v(\d+):([\s\S]+?);([\s]{0,}?)(?=(v|$)))",
           System.Text.RegularExpressions.RegexOptions.IgnoreCase |
           System.Text.RegularExpressions.RegexOptions.Singleline);
                if (regex.IsMatch(updateDb))
                {
                    var matches = regex.Matches(updateDb);
                    foreach (System.Text.RegularExpressions.Match match in matches)
                    {
                        // If a version number appears more than once, the block that appears later
                        // replaces the earlier one.
                        if (updates.ContainsKey(Convert.ToInt32(match.Groups[2].Value)) == false)
                            updates.Add(Convert.ToInt32(match.Groups[2].Value), match.Groups[3].Value);
                        else
                            updates[Convert.ToInt32(match.Groups[2].Value)] = match.Groups[3].Value;
                    }
                }

                var conString = "Data Source = " + dbFile;
                using (var con = new SqlCeConnection(conString))
                {
                    con.Open();
                    using (var cmd = new SqlCeCommand())
                    {
                        cmd.Connection = con;
                        // Where filters the blocks but does not sort them. This code never writes
                        // the Version table, so the stored version changes only if a script
                        // updates it.
                        foreach (var item in updates.Where(o => o.Key > version).ToArray())
                        {
                            // Statements are separated by semicolons. Empty pieces are dropped, so
                            // trailing or doubled semicolons add no commands.
                            var sqls = item.Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            // If a statement throws, the rest of that block is skipped silently
                            // and the next block still runs.
                            try
                            {

                                for (int i = 0; i < sqls.Length; i++)
                                {
                                    cmd.CommandText = sqls[i];
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        con.Close();
                    }
                }
            }
            catch (Exception)
            {
                // The broken file is kept beside the original with a ".bad." suffix and a
                // millisecond timestamp, so the restore can create a new file at the original
                // path.
                File.Move(dbFile, dbFile + ".bad." + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                this.RestoreFile(dbFile);
            }
        }

        private void RestoreFile(string dbFile)
        {
            // The resource name is this class's namespace followed by ".Database.Trade.sdf".
            using (var dbFileStream = GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".Database.Trade.sdf"))
            {
                if (!Directory.Exists(Path.GetDirectoryName(dbFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(dbFile));
                }
                using (var o = File.Create(dbFile))
                {
                    using (var reader = new BinaryReader(dbFileStream))
                    {
                        using (var writer = new BinaryWriter(o))
                        {
                            // The whole resource is read into memory at once, with its length cast
                            // to int.
                            writer.Write(reader.ReadBytes((int)dbFileStream.Length));
                            writer.Flush();
                            writer.Close();
                        }
                        reader.Close();
                    }
                    o.Close();
                }
                dbFileStream.Close();
            }
        }

        /// <summary>
        /// Returns the version from the first row of the Version table. If the table is empty, it
        /// stores and returns 1. If the query fails, it returns 0, so every block numbered above 0
        /// is run.
        /// </summary>
        private int GetDBVersion(string dbFile)
        {
            int version = 0;
            var conString = "Data Source = " + dbFile;
            using (var con = new SqlCeConnection(conString))
            {
                con.Open();
                try
                {
                    using (var cmGet = new SqlCeCommand())
                    {
                        cmGet.Connection = con;
                        cmGet.CommandText = @"Select Version from Version";
                        using (var dtGet = cmGet.ExecuteResultSet(System.Data.SqlServerCe.ResultSetOptions.Scrollable))
                        {

                            if (dtGet.HasRows)
                            {
                                dtGet.Read();
                                version = Convert.ToInt32(dtGet["Version"].ToString());
                                dtGet.Close();
                            }
                            else
                            {
                                // The result set is closed before the same command is reused for
                                // the insert.
                                dtGet.Close();
                                cmGet.CommandText = @"Insert into Version(Version) values (1)";
                                cmGet.ExecuteNonQuery();
                                version = 1;
                            }
                        }
                    }
                    con.Close();
                }
                catch (Exception)
                {
                    version = 0;
                    con.Close();
                }
            }
            return version;

        }
    }
}
