/*
 * Runs named stored procedures for invoice data through the inherited BaseDAL helpers, with no
 * state of its own between calls. Each method packs its arguments into an object array in a fixed
 * order and hands it with a procedure name to base.GetData or base.SetData. Reads return the
 * DataTable from GetData. Plain writes return nothing. Two writes return strings read by position
 * from the output parameter collection. Every exception is rethrown, so callers see failures only
 * as exceptions and never as a null or empty result.
 */
using System;
using System.Data;
using Selneza.Asp.DL;
using System.Data.SqlClient;
using System.Data.Sql;
using Selneza.Asp.BL.Base;

using Selneza.Asp.BL.Base.Util;

namespace Selneza.Asp.BL.Etc
{
    public class CN2405BDAL : BaseDAL
    {

        public CN2405BDAL()
        {
        }

        /// <summary>
        /// Seven filter values go through as strings without parsing, so the dates must already be
        /// in the form the procedure expects.
        /// </summary>
        public DataTable Get_CN2405B_INVOICE_H_SELECT(string co_cd, string div_cd, string tr_cd, string dt_from, string dt_to, string dept_cd, string emp_cd)
        {
            DataTable oDt = null;
            try
            {
                // GetData receives the values in this order; when the procedure gains or moves an
                // argument, keep this order in step with it.
                object[] oMa_Inf = new object[]       {  co_cd
                                                                ,div_cd
                                                                ,tr_cd
                                                                ,dt_from
                                                                ,dt_to
                                                                ,dept_cd
                                                                ,emp_cd 
                };
                oDt = base.GetData("USP_CN2405B_INVOICE_H_SELECT", oMa_Inf);

            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }

            return oDt;
        }

        /// <summary>
        /// Same three keys as the L2 read; only the procedure name differs.
        /// </summary>
        public DataTable Get_CN2405B_INVOICE_L_SELECT(string co_cd, string div_cd, string inv_no)
        {
            DataTable oDt = null;
            try
            {
                object[] oMa_Inf = new object[]       {  co_cd
                                                                ,div_cd
                                                                ,inv_no
                };
                oDt = base.GetData("USP_CN2405B_INVOICE_L_SELECT", oMa_Inf);
            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }
            return oDt;
        }

        /// <summary>
        /// Identical to the L read apart from the procedure it calls.
        /// </summary>
        public DataTable Get_CN2405B_INVOICE_L2_SELECT(string co_cd, string div_cd, string inv_no)
        {
            DataTable oDt = null;
            try
            {
                object[] oMa_Inf = new object[]       {  co_cd
                                                                ,div_cd
                                                                ,inv_no
                };
                oDt = base.GetData("USP_CN2405B_INVOICE_L2_SELECT", oMa_Inf);
            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }
            return oDt;
        }


        /// <summary>
        /// Returns nothing, so a caller learns of a failed update only by the exception it throws.
        /// </summary>
        public void Set_CN2405B_INVOICE_H_UPDATE(string CO_CD, string DIV_CD, string INV_NO, string INSERT_ID, string YN_CONFIRM)
        {
            try
            {
                object[] objInfoArr = new object[]       {
                CO_CD
                ,DIV_CD
                ,INV_NO
                ,INSERT_ID
                ,YN_CONFIRM
                };

                base.SetData("USP_CN2405B_INVOICE_H_UPDATE", objInfoArr);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns a two-element array of strings taken from output parameters. The array starts as
        /// two empty strings, but those defaults never reach the caller, because both slots are
        /// overwritten or an exception is thrown.
        /// </summary>
        public object[] Set_CN2405B_ADOCUD_INSERT(string CO_CD, string DIV_CD, string INV_NO, string USER_ID, string INV_DT, string ISU_DT, decimal ISU_SQ)
        {
            object[] value_rt = new object[2] { "", "" };
            try
            {
                IDataParameterCollection objRtnPr = null;

                object[] oMa_Inf = new object[]       {
                CO_CD
                ,DIV_CD
                ,INV_NO
                ,USER_ID
                ,INV_DT
                ,ISU_DT
                ,ISU_SQ
                };
                // The out collection is read only after SetData returns without throwing.
                base.SetData("USP_CN2405B_ADOCUD_INSERT", oMa_Inf, false, out objRtnPr);

                // Index 5 and index 6 are read here. With a seven-entry collection, these are its
                // last two entries. A DBNull value becomes an empty string. A null Value, or a
                // collection shorter than seven, throws, and the exception is rethrown.
                value_rt[0] = ((SqlParameter)objRtnPr[5]).Value.ToString();     // return값 1
                value_rt[1] = ((SqlParameter)objRtnPr[6]).Value.ToString();     // return값 2
            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }
            return value_rt;
        }

        /// <summary>
        /// Takes the same seven inputs as the insert plus DEL_FG, and returns a one-element array.
        /// </summary>
        public object[] Set_CN2405B_ADOCUD_CANCEL_UPDATE(string CO_CD, string DIV_CD, string INV_NO, string USER_ID, string INV_DT, string ISU_DT, decimal ISU_SQ, string DEL_FG)
        {
            object[] value_rt = new object[1] { "" };
            try
            {
                IDataParameterCollection objRtnPr = null;

                object[] oMa_Inf = new object[]       {
                CO_CD
                ,DIV_CD
                ,INV_NO
                ,USER_ID
                ,INV_DT
                ,ISU_DT
                ,ISU_SQ
                ,DEL_FG
                };
                base.SetData("USP_CN2405B_ADOCUD_CANCEL_UPDATE", oMa_Inf, false, out objRtnPr);

                // With eight inputs passed, the result is read from index 7. A collection with
                // fewer entries throws here rather than returning the empty default.
                value_rt[0] = ((SqlParameter)objRtnPr[7]).Value.ToString();     // return값 1
            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }
            return value_rt;
        }

        /// <summary>
        /// Stores REQUESTID and both token strings exactly as received. Nothing is checked or
        /// transformed before the call.
        /// </summary>
        public void Set_CN2405B_INVOICE_T_UPDATE(string CO_CD, string DIV_CD, string REQUESTID, string ACCESS_TOKEN, string REFRESH_TOKEN)
        {
            try
            {
                object[] objInfoArr = new object[]       {
                CO_CD
                ,DIV_CD
                ,REQUESTID
                ,ACCESS_TOKEN
                ,REFRESH_TOKEN
                };

                base.SetData("USP_CN2405B_INVOICE_T_UPDATE", objInfoArr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only company and division are passed, so any narrowing beyond those two keys happens
        /// inside the procedure.
        /// </summary>
        public DataTable Get_CN2405B_INVOICE_T_SELECT(string co_cd, string div_cd)
        {
            DataTable oDt = null;
            try
            {
                object[] oMa_Inf = new object[]       {  co_cd
                                                                ,div_cd
                };
                oDt = base.GetData("USP_CN2405B_INVOICE_T_SELECT", oMa_Inf);

            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }

            return oDt;
        }

        /// <summary>
        /// ADMIN_ID and PASS are forwarded unchanged.
        /// </summary>
        public void Set_CN2405B_INVOICE_ADMIN_UPDATE(string CO_CD, string DIV_CD, string ADMIN_ID, string PASS)
        {
            try
            {
                object[] objInfoArr = new object[]       {
                CO_CD
                ,DIV_CD
                ,ADMIN_ID
                ,PASS
                };

                base.SetData("USP_CN2405B_INVOICE_ADMIN_UPDATE", objInfoArr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other methods, prd_cd comes first and co_cd second, so keep this order if the
        /// argument list is edited.
        /// </summary>
        public DataTable Get_CN2405B_INVOICE_K_SELECT(string prd_cd, string co_cd, string div_cd, string key_dt)
        {
            DataTable oDt = null;
            try
            {
                object[] oMa_Inf = new object[]       {
                prd_cd
                ,co_cd
                ,div_cd
                ,key_dt
                };
                oDt = base.GetData("USP_CN2405B_INVOICE_K_SELECT", oMa_Inf);

            }
            catch (Exception ex)
            {
                //처리중 오류가 발생하면 Exception 정보를 호출화면에 전달
                throw ex;
            }

            return oDt;
        }

        /// <summary>
        /// Sends INV_NO and BW_INV_NO together in one call, with no check that either is non-empty.
        /// </summary>
        public void Set_CN2405B_INVOICE_NO_UPDATE(string CO_CD, string DIV_CD, string INV_NO, string BW_INV_NO)
        {
            try
            {
                object[] objInfoArr = new object[]       {
                CO_CD
                ,DIV_CD
                ,INV_NO
                ,BW_INV_NO
                };

                base.SetData("USP_CN2405B_INVOICE_NO_UPDATE", objInfoArr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
