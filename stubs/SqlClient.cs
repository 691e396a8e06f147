// Stand-in for SQL Server, used by the tests and the example: SQL Server can't run here.
// It declares only the members that DataService calls and hands the work on to SQLite: once per process it reads
// Database.sql into one shared in-memory database, runs its table and seed batches, keeps each procedure's body
// by name, and a command runs the body of the procedure that it names with the command's parameters.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        static readonly Dictionary<string, string> procedures = new Dictionary<string, string>();
        static readonly SqliteConnection database = Load();
        internal readonly SqliteConnection connection = new SqliteConnection(database.ConnectionString);

        /// <summary>
        /// The connection string is ignored, unlike the real class; every connection opens the one
        /// shared in-memory database.
        /// </summary>
        public SqlConnection(string connectionString)
        {
        }

        public void Open() => connection.Open();

        public void Close() => connection.Close();

        internal static string Procedure(string name) => procedures[name];

        static SqliteConnection Load()
        {
            var database = new SqliteConnection("Data Source=BackEnd;Mode=Memory;Cache=Shared");
            database.Open();
            var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database.sql"));
            foreach (var batch in Regex.Split(script, @"^GO\r?$", RegexOptions.Multiline))
            {
                var procedure = Regex.Match(batch, @"^\s*CREATE PROCEDURE (\w+).*?^AS\r?$(.*)", RegexOptions.Multiline | RegexOptions.Singleline);
                if (procedure.Success)
                {
                    procedures[procedure.Groups[1].Value] = procedure.Groups[2].Value;
                }
                else if (batch.Trim().Length > 0)
                {
                    var command = database.CreateCommand();
                    command.CommandText = batch.Replace("int IDENTITY(1,1)", "INTEGER");
                    command.ExecuteNonQuery();
                }
            }
            return database;
        }
    }

    public class SqlCommand
    {
        internal readonly SqliteCommand command;

        public SqlCommand(string procedure, SqlConnection connection)
        {
            command = connection.connection.CreateCommand();
            command.CommandText = SqlConnection.Procedure(procedure);
        }

        /// <summary>
        /// Only stored here: unlike the real class, the command always runs the named procedure's
        /// body whatever this holds.
        /// </summary>
        public CommandType CommandType { get; set; }

        public SqliteParameterCollection Parameters => command.Parameters;

        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public object ExecuteScalar() => command.ExecuteScalar();
    }

    public class SqlDataAdapter
    {
        readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand command)
        {
            this.command = command;
        }

        public int Fill(DataTable table)
        {
            var connection = command.command.Connection;
            var closed = connection.State == ConnectionState.Closed;
            if (closed)
            {
                connection.Open();
            }
            using (var reader = command.command.ExecuteReader())
            {
                table.Load(reader);
            }
            if (closed)
            {
                connection.Close();
            }
            return table.Rows.Count;
        }
    }
}
