/*
 * Keeps one SQLite connection per database file name in a static map and opens each file in the
 * app's personal folder when it is first needed. Only Logs opens its file on demand, so callers
 * run OpenConnections before they use Settings. CreateAndUpdateTables then builds the log table
 * with raw SQL and the settings tables from mapped types. CloseConnections closes every cached
 * connection and empties the map, so a later Init opens fresh ones.
 */
using System;
using System.Collections.Generic;

using SQLite;

namespace GARDEVIK
{
    public class DB
    {
        private const string DB_SETTINGS = "sett.dat";
        private const string DB_LOGS = "logs.dat";

        /// <summary>
        /// Keyed by the bare file name, so each file has at most one connection at a time, shared
        /// by every caller of the static members.
        /// </summary>
        private static Dictionary<string, SQLiteConnection> connections = new Dictionary<string, SQLiteConnection>();

        public DB()
        {
        }

        /// <summary>
        /// Returns null until OpenConnections has run, because this getter never calls Init.
        /// </summary>
        public static SQLiteConnection Settings
        {
            get
            {
                if(connections.ContainsKey(DB_SETTINGS))
                {
                    return connections[DB_SETTINGS];
                }

                return null;
            }
        }

        public static SQLiteConnection Logs
        {
            get
            {
                // Init does nothing once the key exists, so repeated reads reuse the same
                // connection.
                Init(DB_LOGS);

                if(connections.ContainsKey(DB_LOGS))
                {
                    return connections[DB_LOGS];
                }

                return null;
            }
        }

        public static void OpenConnections()
        {
            Init(DB_LOGS);
            Init(DB_SETTINGS);
        }

        public static void CreateAndUpdateTables()
        {
            Log log = new Log("DB");
            log.Debug("CreateAndUpdateTables() BEGIN");

            // IF NOT EXISTS makes this safe to run on every start. The timestamp default is
            // SQLite's current UTC time as text with fractional seconds.
            Logs.Execute("CREATE TABLE IF NOT EXISTS logs (" +
                                        "timestamp INTEGER DEFAULT(STRFTIME('%Y-%m-%d %H:%M:%f', 'NOW'))," +
                                        " type varchar(10)," +
                                        " tag varchar(140)," +
                                        " message TEXT" +
                                   ");");

            // sqlite-net's CreateTable creates a table that is missing and adds columns for new
            // mapped properties to one that exists.
            Settings.CreateTable<MyData.Route>();
            Settings.CreateTable<MyData.Traject>();
            Settings.CreateTable<MyData.TrajectAlert>();

            log.Debug("CreateAndUpdateTables() END");
        }

        public static void CloseConnections()
        {
            foreach (SQLiteConnection cnn in connections.Values)
            {
                // Each close has its own try, so one failing connection does not stop the rest
                // from closing, and the map is still cleared afterwards.
                try
                {
                    cnn.Close();
                    cnn.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception while closing sqlite connection: {0}", ex.Message);
                }
            }
            connections.Clear();
        }

        private static void Init(string dbFilename)
        {
            try
            {
                // If opening fails, the error goes only to the console and no key is added, so the
                // getters return null for that file.
                if (!connections.ContainsKey(dbFilename))
                {
                    // folder path where dbs will be stored
                    var folder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); //InternalDir

                    if (!folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                        folder += System.IO.Path.DirectorySeparatorChar.ToString();
                    folder = System.IO.Path.Combine(folder, dbFilename);

                    SQLiteConnection cnn = new SQLiteConnection(folder, false);
                    connections.Add(dbFilename, cnn);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception during DB:Init(), for dbfilename-{0}: {1}", dbFilename, ex.Message);
            }
        }
    }
}
