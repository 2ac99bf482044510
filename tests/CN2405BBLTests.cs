/*
 * Tests CN2405BBL against a database rebuilt for every test. xUnit makes a new instance per test,
 * so the constructor opens oConn, runs the script's batches and seeds two headers and two lines,
 * and Dispose closes the connection. The helpers fix the invoice keys so each test varies only the
 * value under test.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Selneza.Asp.BL.Base.Util;
using Selneza.Asp.BL.Etc;
using Xunit;

namespace Selneza.Asp.Tests
{
    /// <summary>
    /// Each test has a fresh database from db/CN2405B.sql, alive while oConn is open.
    /// </summary>
    public class CN2405BBLTests : IDisposable
    {
        private readonly SqlConnection oConn = new SqlConnection(ConfigUtil.ConnectionString);
        private readonly CN2405BBL oBL = new CN2405BBL();

        public CN2405BBLTests()
        {
            oConn.Open();
            // Climbs four folders from the test output folder to reach the db script.
            foreach (string sBatch in File.ReadAllText(AppContext.BaseDirectory + "../../../../db/CN2405B.sql").Split("\nGO\n"))
            {
                new SqlCommand(sBatch, oConn).ExecuteNonQuery();
            }
            new SqlCommand("INSERT INTO CN2405B_INVOICE_H (CO_CD, DIV_CD, INV_NO, INV_DT, TR_CD, DEPT_CD, EMP_CD) VALUES ('C', 'D', 'I1', '20261201', 'T1', 'D1', 'E1'),"
                + " ('C', 'D', 'I2', '20261215', 'T2', 'D2', 'E2'); INSERT INTO CN2405B_INVOICE_L VALUES ('C', 'D', 'I1', 2, 'Ink', 20, 2), ('C', 'D', 'I1', 1, 'Pen', 10, 1)", oConn).ExecuteNonQuery();
        }

        public void Dispose()
        {
            oConn.Dispose();
        }

        /// <summary>
        /// Joins the column's values in row order with commas; an empty table gives "".
        /// </summary>
        private static string Join(DataTable oDt, string sColumn)
        {
            return string.Join(",", oDt.Rows.Cast<DataRow>().Select(oRow => oRow[sColumn]));
        }

        private object[] Issue(string sIsuDt)
        {
            // Always issues for invoice I1 as user kim; only the issue date varies.
            return oBL.Set_CN2405B_ADOCUD_INSERT("C", "D", "I1", "kim", "20261201", sIsuDt, 0);
        }

        private object[] Cancel(decimal dIsuSq)
        {
            // Cancels on I1 as user lee with fixed dates and flag "Y"; only the sequence varies.
            return oBL.Set_CN2405B_ADOCUD_CANCEL_UPDATE("C", "D", "I1", "lee", "20261201", "20261213", dIsuSq, "Y");
        }

        [Fact]
        public void Missing_procedure_throws_to_the_caller()
        {
            // Closing oConn ends the database, so the BL's own connection finds no stored
            // procedure and the InvalidOperationException reaches the test.
            oConn.Close();
            Assert.Throws<InvalidOperationException>(() => oBL.Get_CN2405B_INVOICE_T_SELECT("C", "D"));
        }

        [Fact]
        public void Header_search_holds_the_date_range_and_filters_only_by_what_is_given()
        {
            Func<string, string, string, string, string> Headers = (sTrCd, sTo, sDeptCd, sEmpCd)
                => Join(oBL.Get_CN2405B_INVOICE_H_SELECT("C", "D", sTrCd, "20261201", sTo, sDeptCd, sEmpCd), "INV_NO");
            // The end date is inclusive: ending at 20261215 keeps I2, and ending at 20261214 drops
            // it.
            Assert.Equal("I1,I2", Headers("", "20261215", "", ""));
            Assert.Equal("I1", Headers("", "20261214", "", ""));
            // Empty filters match everything, while TR_CD T2 keeps only I2.
            Assert.Equal("I2", Headers("T2", "20261231", "", ""));
            // D1 belongs to I1 and E2 belongs to I2, so filters combine with AND and no header
            // matches.
            Assert.Equal("", Headers("", "20261231", "D1", "E2"));
        }

        [Fact]
        public void Lines_in_line_order()
        {
            Assert.Equal("Pen,Ink", Join(oBL.Get_CN2405B_INVOICE_L_SELECT("C", "D", "I1"), "ITEM_NM"));
        }

        [Fact]
        public void Confirm_and_external_number_are_kept_on_the_header()
        {
            oBL.Set_CN2405B_INVOICE_H_UPDATE("C", "D", "I1", "kim", "Y");
            oBL.Set_CN2405B_INVOICE_NO_UPDATE("C", "D", "I1", "BW-7");
            DataRow oRow = oBL.Get_CN2405B_INVOICE_H_SELECT("C", "D", "", "20261201", "20261201", "", "").Rows[0];
            // The confirm call records its user as UPDATE_ID, and the number call sets BW_INV_NO
            // on the same header.
            Assert.Equal(new[] { "Y", "kim", "BW-7" }, new[] { oRow["YN_CONFIRM"], oRow["UPDATE_ID"], oRow["BW_INV_NO"] });
        }

        [Fact]
        public void Issue_document_copies_the_lines_and_numbers_per_date_without_reusing_cancelled_numbers()
        {
            // The first issue on a date gets sequence "1", with both values handed back as
            // strings.
            Assert.Equal(new object[] { "20261213", "1" }, Issue("20261213"));
            Assert.Equal("Pen,Ink", Join(oBL.Get_CN2405B_INVOICE_L2_SELECT("C", "D", "I1"), "ITEM_NM"));
            Issue("20261213");
            Cancel(2);
            // Issue 2 was cancelled, yet the next issue gets 3, so a cancelled number is not
            // reused.
            Assert.Equal(new object[] { "20261213", "3" }, Issue("20261213"));
            // A new issue date restarts the sequence at 1.
            Assert.Equal(new object[] { "20261214", "1" }, Issue("20261214"));
        }

        [Fact]
        public void Cancel_document_hides_its_rows_and_a_missing_one_hands_back_an_empty_flag()
        {
            // Before any issue there is nothing to cancel, and the flag comes back as "".
            Assert.Equal(new object[] { "" }, Cancel(1));
            Issue("20261213");
            Assert.Equal(new object[] { "Y" }, Cancel(1));
            // Once cancelled, the issued lines no longer appear in the issued-line query.
            Assert.Empty(oBL.Get_CN2405B_INVOICE_L2_SELECT("C", "D", "I1").Rows);
        }

        [Fact]
        public void Tokens_and_admin_share_one_row_per_division_created_once()
        {
            oBL.Set_CN2405B_INVOICE_T_UPDATE("C", "D", "R1", "A1", "F1");
            oBL.Set_CN2405B_INVOICE_ADMIN_UPDATE("C", "D", "admin", "secret");
            oBL.Set_CN2405B_INVOICE_T_UPDATE("C", "D", "R2", "A2", "F2");
            DataTable oDt = oBL.Get_CN2405B_INVOICE_T_SELECT("C", "D");
            // Skip(2) drops the first two columns. The second token update replaced R1, A1 and F1
            // but kept the admin values, and Single proves that only one row exists.
            Assert.Equal("R2,A2,F2,admin,secret", string.Join(",", oDt.Rows.Cast<DataRow>().Single().ItemArray.Skip(2)));
        }

        [Fact]
        public void Key_lookup_finds_no_key()
        {
            // A fresh database holds no key row, so the lookup is empty.
            Assert.Empty(oBL.Get_CN2405B_INVOICE_K_SELECT("P1", "C", "D", "20261213").Rows);
        }
    }
}
