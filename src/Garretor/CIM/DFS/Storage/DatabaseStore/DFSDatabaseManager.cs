/*
 * Keeps DFS upload records in a SQLite file in the current directory, creating the table on
 * construction and reading pages of records for display. Each query opens its own connection and
 * disposes of it. Paging reads every row, then filters, orders and cuts out the page in memory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace Garretor.CIM.DFS.Storage.DatabaseStore
{
    /// <summary>
    /// DFS 上抛记录库（工作目录下的 SQLite 文件）
    /// </summary>
    public class DFSDatabaseManager
    {
        public const string FileName = "dfs-records.db";

        /// <summary>
        /// The table is created only if it is missing, so building the manager again keeps the
        /// existing rows.
        /// </summary>
        private const string Schema = @"CREATE TABLE IF NOT EXISTS DfsRecords (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    PanelId TEXT,
    ServerIp TEXT,
    Status INTEGER NOT NULL,
    Message TEXT,
    FileType TEXT,
    CreationTime TEXT NOT NULL,
    LocalFilePath TEXT,
    UploadTime TEXT,
    ServerFilePath TEXT,
    LocalDirectory TEXT,
    ServerDirectory TEXT,
    LocalPath TEXT,
    LocalFileName TEXT)";

        /// <summary>
        /// This column order fixes the ordinals ReadAll reads by, from 0 for Id to 13 for
        /// LocalFileName, so the two must change together.
        /// </summary>
        private const string Select = @"SELECT Id, PanelId, ServerIp, Status, Message, FileType, CreationTime, LocalFilePath,
    UploadTime, ServerFilePath, LocalDirectory, ServerDirectory, LocalPath, LocalFileName FROM DfsRecords";

        private readonly string _connectionString;

        /// <summary>
        /// The static constructor sets up the native SQLite provider once, before any connection is
        /// opened.
        /// </summary>
        static DFSDatabaseManager()
        {
            SQLitePCL.Batteries.Init();
        }

        public DFSDatabaseManager()
        {
            // The path is resolved from the current directory at construction, so a later change
            // of directory does not move the database.
            _connectionString = new SqliteConnectionStringBuilder
            {
                DataSource = Path.Combine(Directory.GetCurrentDirectory(), FileName)
            }.ToString();
            using (var connection = Open())
            using (var command = new SqliteCommand(Schema, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns one page of the records that match, in the given order, and the count of all
        /// records that match. The work is done before this returns.
        /// </summary>
        public Task<(List<DFSEntity>, long)> GetDfsAsync(Func<DFSEntity, bool> filter,
            Func<IEnumerable<DFSEntity>, IOrderedEnumerable<DFSEntity>> order, int pageIndex, int pageSize)
        {
            // Filters and then orders every row, and ToList makes the count and the page come from
            // the same list.
            var matches = order(ReadAll().Where(filter)).ToList();
            // pageIndex starts at 1: pageIndex 3 with pageSize 20 skips 40 rows and takes rows 41
            // to 60, and a page past the end comes back empty.
            var page = matches.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return Task.FromResult((page, (long)matches.Count));
        }

        private IEnumerable<DFSEntity> ReadAll()
        {
            var entities = new List<DFSEntity>();
            using (var connection = Open())
            using (var command = new SqliteCommand(Select, connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    entities.Add(new DFSEntity
                    {
                        Id = reader.GetInt64(0),
                        PanelId = Text(reader, 1),
                        ServerIp = Text(reader, 2),
                        Status = (DfsStatus)reader.GetInt32(3),
                        Message = Text(reader, 4),
                        FileType = Text(reader, 5),
                        CreationTime = reader.GetDateTime(6),
                        LocalFilePath = Text(reader, 7),
                        UploadTime = reader.IsDBNull(8) ? null : reader.GetDateTime(8),
                        ServerFilePath = Text(reader, 9),
                        LocalDirectory = Text(reader, 10),
                        ServerDirectory = Text(reader, 11),
                        LocalPath = Text(reader, 12),
                        LocalFileName = Text(reader, 13),
                    });
                }
            }
            return entities;
        }

        /// <summary>
        /// Schema marks only Status and CreationTime NOT NULL, so any text column may hold NULL;
        /// this returns null for those.
        /// </summary>
        private static string Text(SqliteDataReader reader, int ordinal) => reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);

        /// <summary>
        /// Returns an open connection that the caller must dispose of; each call makes a new one.
        /// </summary>
        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            return connection;
        }
    }
}
