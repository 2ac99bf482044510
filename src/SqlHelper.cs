/*
 * Runs one stored procedure on its own connection per call. The parameter list is read from the
 * procedure itself and values are bound in declared order. The parameters are returned so callers
 * can read output values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Selneza.Asp.DL
{
    public static class SqlHelper
    {
        /// <summary>
        /// Runs one stored procedure, values by position; fills oDt when given.
        /// </summary>
        public static IDataParameterCollection Execute(string connectionString, string spName, object[] values, bool bReturnValue, DataTable oDt)
        {
            using (SqlConnection oConn = new SqlConnection(connectionString))
            using (SqlCommand oCmd = new SqlCommand(spName, oConn))
            {
                oCmd.CommandType = CommandType.StoredProcedure;
                oConn.Open();
                SqlCommandBuilder.DeriveParameters(oCmd);
                for (int i = 0; i < values.Length; i++)
                {
                    // Index 0 holds the return value, so values[0] binds the first declared
                    // parameter; a null becomes DBNull.Value so the procedure receives SQL NULL.
                    oCmd.Parameters[i + 1].Value = values[i] ?? DBNull.Value;
                }
                if (!bReturnValue)
                {
                    // Removed only after binding, so the i + 1 offset above still matches the
                    // derived list.
                    oCmd.Parameters.RemoveAt(0);
                }
                if (oDt == null)
                {
                    oCmd.ExecuteNonQuery();
                }
                else
                {
                    new SqlDataAdapter(oCmd).Fill(oDt);
                }
                return oCmd.Parameters;
            }
        }
    }
}
