/*
 * GetData fills a fresh DataTable through a SqlDataAdapter, while ExecuteCommand discards the
 * affected-row count. Both change the caller's command through Prepare, so its CommandText must
 * already hold the procedure name.
 */
using System.Data;
using System.Data.SqlClient;

namespace PelveRix.DAL
{
    /// <summary>
    /// Runs TerminalDAL's commands as stored procedures on MainStaticObject's connection.
    /// </summary>
    public class DALHelper
    {
        protected DataTable GetData(SqlCommand command)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(Prepare(command)))
            {
                adapter.Fill(table);
            }
            return table;
        }

        protected void ExecuteCommand(SqlCommand command)
        {
            // Unlike the adapter's Fill, ExecuteNonQuery does not open a closed connection;
            // SetSqlConnection must have opened it first.
            Prepare(command).ExecuteNonQuery();
        }

        private static SqlCommand Prepare(SqlCommand command)
        {
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = MainStaticObject.Connection;
            return command;
        }
    }
}
