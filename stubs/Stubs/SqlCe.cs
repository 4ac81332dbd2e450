// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which is Windows-only: the
// connection and command the library's update script runs through, handed on to SQLite.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SQLiteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            Connection = new SQLiteConnection(connectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class SqlCeCommand
    {
        private readonly SQLiteCommand _command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            _command = new SQLiteCommand(commandText, connection.Connection);
        }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }
    }
}
