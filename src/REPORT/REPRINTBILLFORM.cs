/*
 * Loads one bill's header and footer text and its line items for a sub-firm, organization and
 * session, then hands them to the GA1 report shown in the viewer. DATA must be called after
 * construction and before the form is shown, since Load reads only the fields DATA sets. Any
 * failure is shown in a message box and leaves the viewer empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AYURVEDA.CLASS;

namespace AYURVEDA.REPORT
{
    /// <summary>
    /// Shows one bill on GA1 in a report viewer: the rows and parameters REPRINT BILL's PRINT uses.
    /// </summary>
    public partial class REPRINTBILLFORM : Form
    {
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
        DataLAccess dlac = new DataLAccess();
        System.Data.SqlClient.SqlDataAdapter da;
        DataSet ds;
        DataTable dt;

        string date, billno, subfirm, session, organization, defgst, bheader, bfooter;

        public REPRINTBILLFORM()
        {
            dlac.CreateConnection();
            con = new System.Data.SqlClient.SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Copies the combo boxes' text at call time, so later changes in the calling screen do not
        /// reach this form; the bill number is kept untrimmed while the sub-firm is trimmed, and dt
        /// stays a string until Load parses it.
        /// </summary>
        public void DATA(string dt, ComboBox bno, ComboBox subfm, string ssn, string fm, string df)
        {
            date = dt;
            billno = bno.Text;
            subfirm = subfm.Text.Trim();
            session = ssn;
            organization = fm;
            defgst = df;
        }

        private void REPRINTBILLFORM_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "BILL " + billno + "->" + organization;
                string header = "select BILLHEADER,BILLFOOTER from TELRONO_HEADERFOOTER where SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                da = new System.Data.SqlClient.SqlDataAdapter(header, con);
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", subfirm);
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_HEADERFOOTER");
                bheader = "";
                bfooter = "";
                // A missing TELRONO_HEADERFOOTER row leaves both texts empty rather than failing;
                // with several rows the first one is used.
                if (ds.Tables["TELRONO_HEADERFOOTER"].Rows.Count > 0)
                {
                    bheader = ds.Tables["TELRONO_HEADERFOOTER"].Rows[0]["BILLHEADER"].ToString();
                    bfooter = ds.Tables["TELRONO_HEADERFOOTER"].Rows[0]["BILLFOOTER"].ToString();
                }

                // The same columns as REPRINT BILL's PRINT; HSN and UOM join in unless DEFGST is Y.
                string getDATA = "select TELRONO_BILL.BILLNO,TELRONO_BILL.BILLDATE,TELRONO_BILL.ORDERID" +
                ",TELRONO_BILL.ORDERDATE,TELRONO_BILL.PATEINTID,TELRONO_BILL.PRODUCTNAME,TELRONO_BILL.SHORTNAME,TELRONO_BILL.PRICE,TELRONO_BILL.MRP" +
                ",TELRONO_BILL.QUANTITY,TELRONO_BILL.TAX,TELRONO_BILL.TAXCODE,TELRONO_BILL.DISCPER,TELRONO_BILL.DISCAMT" +
                ",TELRONO_BILL.TAXABLEAMT,TELRONO_BILL.NONTAXAMT,TELRONO_BILL.GST,TELRONO_BILL.SGST,TELRONO_BILL.SGST_VAL,TELRONO_BILL.CGST" +
                ",TELRONO_BILL.CGST_VAL,TELRONO_BILL.CESSPER,TELRONO_BILL.CESSAMT,TELRONO_BILL.SETTMODE,TELRONO_BILL.ROUNDOFF,TELRONO_BILL.STATUS" +
                ",TELRONO_BILL.SESSION,TELRONO_BILL.FIRM,TELRONO_PATEINT.Address,TELRONO_PATEINT.PateintName,TELRONO_PATEINT.MobileNo" +
                ",TELRONO_PATEINT.Pincode,TELRONO_PATEINT.District,TELRONO_PATEINT.State,TELRONO_PATEINT.Tehsil,TELRONO_ORDER.Medicine,TELRONO_ORDER.ORDERNOTE,TELRONO_ORDER.Pincode as POPincode" +
                ",TELRONO_ORDER.District as PODistrict,TELRONO_ORDER.State as POState,TELRONO_ORDER.Tehsil as POTehsil" +
                (defgst == "Y" ? "" : ",TELRONO_PRODUCTMASTER.HSN,TELRONO_PRODUCTMASTER.UOM") +
                " from TELRONO_BILL " +
                "INNER JOIN TELRONO_PATEINT ON TELRONO_BILL.PATEINTID=TELRONO_PATEINT.PateintId " +
                "INNER JOIN TELRONO_ORDER ON TELRONO_BILL.ORDERID=TELRONO_ORDER.OrderId " +
                (defgst == "Y" ? "" : "INNER JOIN TELRONO_PRODUCTMASTER ON TELRONO_BILL.PRODUCTNAME=TELRONO_PRODUCTMASTER.PRODUCTNAME ") +
                " WHERE TELRONO_BILL.BILLNO=@BILLNO AND TELRONO_BILL.BILLDATE=@BILLDATE AND TELRONO_BILL.SESSION=@SESSION AND TELRONO_BILL.SUBFIRM=@SUBFIRM AND TELRONO_BILL.FIRM=@FIRM";
                // The bill is keyed by these five values; when DEFGST is "Y" the product master is
                // not joined, so HSN and UOM are absent and lines whose product has no entry there
                // are not dropped by that inner join.
                da = new System.Data.SqlClient.SqlDataAdapter(getDATA, con);
                da.SelectCommand.Parameters.AddWithValue("@BILLNO", billno);
                // Parsed with the current culture's order of day and month, so the same text can
                // name a different day on another machine; BILLDATE must equal the result exactly,
                // time part included.
                da.SelectCommand.Parameters.AddWithValue("@BILLDATE", Convert.ToDateTime(date));
                da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", subfirm);
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                dt = new DataTable();
                // A bare DataTable takes its columns from the query, so the report's fields bind
                // by these names, including the aliases POPincode, PODistrict, POState and
                // POTehsil.
                da.Fill(dt);

                CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                // The layout is read from the same fixed folder on drive C that holds SETTING.ini.
                cryRpt.Load(@"C:\AYURVEDAREPORTS\GA1.rpt");
                cryRpt.SetDataSource(dt);
                // Names must match parameters defined in GA1.rpt; the Header parameter receives
                // the sub-firm name, while the header text goes to BILLHEADER.
                cryRpt.SetParameterValue("Header", subfirm);
                cryRpt.SetParameterValue("BILLHEADER", bheader);
                cryRpt.SetParameterValue("BILLFOOTER", bfooter);
                cryRpt.SetParameterValue("SNO", "DEVELOPED BY TELRONO - 0000000000");
                crystalReportViewer1.ReportSource = cryRpt;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
    }
}
