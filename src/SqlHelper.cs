using System;
using System.Data;
using System.Data.SqlClient;

namespace Selneza.Asp.DL
{
    /// <summary>
    /// Runs one stored procedure, its values given by position.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Fills oDt, when given, with the procedure's rows; hands back its parameters, @RETURN_VALUE
        /// first only when bReturnValue asks for it.
        /// </summary>
        public static IDataParameterCollection Execute(string connectionString, string spName, object[] values, bool bReturnValue, DataTable oDt)
        {
            using (SqlConnection oConn = new SqlConnection(connectionString))
            using (SqlCommand oCmd = new SqlCommand(spName, oConn))
            {
                oCmd.CommandType = CommandType.StoredProcedure;
                oConn.Open();
                SqlCommandBuilder.DeriveParameters(oCmd);
                if (!bReturnValue)
                {
                    oCmd.Parameters.RemoveAt(0);
                }
                int iValue = 0;
                foreach (SqlParameter oPrm in oCmd.Parameters)
                {
                    if (oPrm.Direction != ParameterDirection.ReturnValue)
                    {
                        oPrm.Value = values[iValue++] ?? DBNull.Value;
                    }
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
