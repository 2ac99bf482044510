/*
 * Base class for data access: each helper runs the named stored procedure through
 * SqlHelper.Execute on the configured connection, with values bound by position. GetData returns
 * the rows in a new DataTable, and SetData runs without a result table.
 */
using System.Data;
using Selneza.Asp.BL.Base.Util;
using Selneza.Asp.DL;

namespace Selneza.Asp.BL.Base
{
    /// <summary>
    /// Runs stored procedures on the database named DB in the configuration.
    /// </summary>
    public class BaseDAL
    {
        protected DataTable GetData(string spName, object[] values)
        {
            DataTable oDt = new DataTable();
            SqlHelper.Execute(ConfigUtil.ConnectionString, spName, values, false, oDt);
            return oDt;
        }

        protected void SetData(string spName, object[] values)
        {
            SqlHelper.Execute(ConfigUtil.ConnectionString, spName, values, false, null);
        }

        /// <summary>
        /// With bReturnValue false the return-value parameter is removed, so oPrms starts at the
        /// procedure's first declared parameter.
        /// </summary>
        protected void SetData(string spName, object[] values, bool bReturnValue, out IDataParameterCollection oPrms)
        {
            oPrms = SqlHelper.Execute(ConfigUtil.ConnectionString, spName, values, bReturnValue, null);
        }
    }
}
