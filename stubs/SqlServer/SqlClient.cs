// Stand-in for SQL Server: the System.Data.SqlClient members that this project calls, on SQLite. A CREATE
// PROCEDURE text is kept in a table; a procedure runs statement by statement, SELECT @X = ... setting @X,
// and hands back its last other SELECT.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.Sql
{
    public class SqlNotificationRequest
    {
    }
}

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        public SqlConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public class SqlParameter : SqliteParameter
    {
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }

    public class SqlCommand : SqliteCommand
    {
        private const string Procedures = "CREATE TABLE IF NOT EXISTS SQLSERVER_PROCEDURE (NAME TEXT PRIMARY KEY, TEXT TEXT);";

        private static readonly Regex Header = new Regex(@"^\s*CREATE\s+PROCEDURE\s+(\w+)(.*?)\bAS\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public SqlCommand(string cmdText, SqlConnection connection) : base(cmdText, connection)
        {
        }

        public override CommandType CommandType { get; set; }

        public override int ExecuteNonQuery()
        {
            if (CommandType == CommandType.StoredProcedure)
            {
                // Procedures called this way always report -1 here and never set @RETURN_VALUE,
                // where SqlClient reports rows affected unless NOCOUNT is on and fills the return
                // value.
                ExecuteDbDataReader(CommandBehavior.Default)?.Dispose();
                return -1;
            }
            Match oProc = Header.Match(CommandText);
            if (!oProc.Success)
            {
                return base.ExecuteNonQuery();
            }
            SqliteCommand oCmd = new SqliteCommand(Procedures + "INSERT INTO SQLSERVER_PROCEDURE VALUES ($name, $text)", Connection);
            oCmd.Parameters.AddWithValue("$name", oProc.Groups[1].Value);
            oCmd.Parameters.AddWithValue("$text", CommandText);
            return oCmd.ExecuteNonQuery();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteDataReader oResult = null;
            foreach (string sStatement in Procedure().Groups[3].Value.Trim().TrimEnd(';').Split(';'))
            {
                List<string> oNames = new List<string>();
                string sSql = !Regex.IsMatch(sStatement, @"^\s*SELECT\s+@", RegexOptions.IgnoreCase) ? sStatement
                    : Regex.Replace(sStatement, @"(@\w+)\s*=", oMatch => { oNames.Add(oMatch.Groups[1].Value); return ""; });
                SqliteCommand oCmd = new SqliteCommand(sSql, Connection);
                foreach (SqliteParameter oPrm in Parameters)
                {
                    oCmd.Parameters.AddWithValue(oPrm.ParameterName, oPrm.Value ?? DBNull.Value);
                }
                SqliteDataReader oRd = oCmd.ExecuteReader();
                if (oNames.Count == 0 && oRd.FieldCount > 0)
                {
                    // Each later result set replaces the earlier one, so a table is filled from
                    // the procedure's last SELECT; with SQL Server, Fill takes the first.
                    oResult?.Dispose();
                    oResult = oRd;
                    continue;
                }
                // Only the first row is assigned here, while SQL Server leaves the variables
                // holding the last row's values.
                if (oRd.Read())
                {
                    for (int i = 0; i < oNames.Count; i++)
                    {
                        Parameters[oNames[i]].Value = oRd.GetValue(i);
                    }
                }
                oRd.Dispose();
            }
            return oResult;
        }

        /// <summary>
        /// Groups 1 to 3: the kept procedure's name, parameters and body.
        /// </summary>
        internal Match Procedure()
        {
            SqliteCommand oCmd = new SqliteCommand(Procedures + "SELECT TEXT FROM SQLSERVER_PROCEDURE WHERE NAME = $name", Connection);
            oCmd.Parameters.AddWithValue("$name", CommandText);
            string sText = (string)oCmd.ExecuteScalar();
            if (sText == null)
            {
                throw new InvalidOperationException("Could not find stored procedure '" + CommandText + "'.");
            }
            return Header.Match(sText);
        }
    }

    public static class SqlCommandBuilder
    {
        public static void DeriveParameters(SqlCommand command)
        {
            command.Parameters.Clear();
            command.Parameters.Add(new SqlParameter { ParameterName = "@RETURN_VALUE", Direction = ParameterDirection.ReturnValue });
            foreach (Match oPrm in Regex.Matches(command.Procedure().Groups[2].Value, @"(@\w+)\s+\w+(\([^)]*\))?(\s+OUTPUT)?", RegexOptions.IgnoreCase))
            {
                command.Parameters.Add(new SqlParameter { ParameterName = oPrm.Groups[1].Value, Direction = oPrm.Groups[3].Success ? ParameterDirection.InputOutput : ParameterDirection.Input });
            }
        }
    }

    public class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
