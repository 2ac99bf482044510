// Deploys db/CN2405B.sql, adds an invoice and issues its accounting document.
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Selneza.Asp.BL.Base.Util;
using Selneza.Asp.BL.Etc;

using (SqlConnection oConn = new SqlConnection(ConfigUtil.ConnectionString))
{
    oConn.Open();
    // Splits the script at lines holding only GO, a tool batch separator that is not SQL, and runs
    // each batch as its own command; the split needs \n line endings.
    foreach (string sBatch in File.ReadAllText("db/CN2405B.sql").Split("\nGO\n"))
    {
        new SqlCommand(sBatch, oConn).ExecuteNonQuery();
    }
    // Seeds invoice INV1 with two lines, dated inside the range queried below.
    new SqlCommand("INSERT INTO CN2405B_INVOICE_H (CO_CD, DIV_CD, INV_NO, INV_DT) VALUES ('1000', '01', 'INV1', '20261201');"
        + " INSERT INTO CN2405B_INVOICE_L VALUES ('1000', '01', 'INV1', 1, 'Pen', 10, 1), ('1000', '01', 'INV1', 2, 'Ink', 20, 2)", oConn).ExecuteNonQuery();
    CN2405BBL oBL = new CN2405BBL();
    Print(oBL.Get_CN2405B_INVOICE_H_SELECT("1000", "01", "", "20261201", "20261231", "", ""));
    Print(oBL.Get_CN2405B_INVOICE_L_SELECT("1000", "01", "INV1"));
    // Issues the document dated 20261213; the result holds the issue date at index 0 and its
    // sequence at index 1.
    object[] oIssued = oBL.Set_CN2405B_ADOCUD_INSERT("1000", "01", "INV1", "kim", "20261201", "20261213", 0);
    Console.WriteLine("ISU_DT " + oIssued[0] + ", ISU_SQ " + oIssued[1]);
    Print(oBL.Get_CN2405B_INVOICE_L2_SELECT("1000", "01", "INV1"));
}

static void Print(DataTable oDt)
{
    foreach (DataRow oRow in oDt.Rows)
    {
        Console.WriteLine(string.Join(" | ", oRow.ItemArray));
    }
}
