/*
 * Thin helpers over System.Data.SQLite for opening a connection, running a statement, attaching a
 * second database file under an alias, testing whether a table has a column, and reading a whole
 * blob. The connection returned by OpenDatabase belongs to the caller, who must close it. The
 * other helpers dispose only the commands they create.
 */
using System.Data.SQLite;
using System.IO;

namespace LantaRa.Nodes
{
    public class SqliteUtils
    {
        /// <summary>
        /// Reads in 1024-byte chunks, advancing the offset until GetBytes returns 0. A 2500-byte
        /// blob takes reads of 1024, 1024 and 452 bytes, then a zero read.
        /// </summary>
        public static byte[] GetBlob(SQLiteDataReader reader, int columnNumber)
        {
            var buffer = new byte[1024];
            long startPos = 0;

            using (var ms = new MemoryStream())
            {
                long bytesRead;
                while ((bytesRead = reader.GetBytes(columnNumber, startPos, buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, (int) bytesRead);
                    startPos += bytesRead;
                }

                return ms.ToArray();
            }
        }

        public static void AttachDatabase(SQLiteConnection sqLiteConnection, string fullDatabasePath, string abbreviation)
        {
            // The path is bound as a parameter, but an alias is an identifier and cannot be, so it
            // is quoted with inner double quotes doubled: my"db becomes "my""db".
            using (var command = new SQLiteCommand("attach @databasePath as \"" + abbreviation?.Replace("\"", "\"\"") + "\"", sqLiteConnection))
            {
                command.Parameters.AddWithValue("@databasePath", fullDatabasePath ?? "");
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The path is placed directly in the connection string.
        /// </summary>
        public static SQLiteConnection OpenDatabase(string databasePath)
        {
            var sqLiteConnection = new SQLiteConnection("Data Source=" + databasePath + ";Version=3;");
            sqLiteConnection.Open();

            return sqLiteConnection;
        }

        public static void ExecuteSQLiteNonQuery(SQLiteConnection sqLiteConnection, string sql)
        {
            using (var command = new SQLiteCommand(sql, sqLiteConnection))
            {
                command.ExecuteNonQuery();
            }
        }

        public static bool IsColumnInTable(SQLiteConnection sqLiteConnection, string tableName, string columnName)
        {
            bool retVal = false;

            using (var command = new SQLiteCommand("PRAGMA table_info('" + tableName?.Replace("'", "''") + "')", sqLiteConnection))
            {
                using (var reader = command.ExecuteReader())
                while (reader.Read())
                {
                    if (reader.GetString(1) == columnName)
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }
    }
}
