/*
 * Lists dispatched orders joined with their patients in a grid, filtered by status, dispatch
 * method, booking-date range and a search term, and writes the user's edits to barcode, payment,
 * remark and status back to the order table one row at a time. Load reads settings from a fixed
 * ini file and several lookup tables into fields, then inserts the status, tick and image columns
 * that the rest of the code reaches by position. The designer's fifteen columns plus these
 * insertions therefore form one fixed index map. The bill button runs btnUPDATEBILL_Click,
 * BILLSAVE, GETCURRBILLSERIESBIND, GetGST and GETCALCULATE in that order for each qualifying row,
 * passing the bill number, tax rates and flags through shared fields rather than return values.
 * Print and export handlers gather the orders ticked in a tick column into report documents, a PDF
 * or Excel workbooks, and every query shares one SqlConnection that is opened around each command
 * and closed again in the finally block of most methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Speech.Synthesis;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using AYURVEDA.CLASS;

namespace AYURVEDA
{
    /// <summary>
    /// Form whose working state lives almost entirely in fields: the loop counters, datasets,
    /// adapter and command are reused by every method, and the tax and bill fields carry values
    /// from one helper to the next. A value read from a field may therefore still hold what an
    /// earlier row or call left there, unless the current path assigns it first.
    /// </summary>
    public class ORDERSTATUS : Form
    {

        /// <summary>
        /// The empty connection created here is replaced in the constructor by one built from the
        /// data-access helper's connection string; every adapter and command in the form uses that
        /// single replacement object.
        /// </summary>
        SqlConnection con = new SqlConnection();
        /// <summary>
        /// Helper whose connection has to be created before its SqlCon property is read in the
        /// constructor.
        /// </summary>
        DataLAccess dlac = new DataLAccess();
       
        /// <summary>
        /// CreateConnection runs first because the next line copies dlac.SqlCon's connection string
        /// into the form's own connection. InitializeComponent comes last, so the designer controls
        /// exist before Load fires and touches them.
        /// </summary>
        public ORDERSTATUS()
        {
            dlac.CreateConnection();
            con = new SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }
        /// <summary>
        /// Shared ADO.NET objects: each query replaces da or cmd, so a method must take what it
        /// needs from them before calling another method that queries. readBILL holds the
        /// later-bill check's reader only until the connection is closed.
        /// </summary>
        SqlDataAdapter da;
        SqlCommand cmd;
        SqlDataReader readBILL;
        
        /// <summary>
        /// Datasets reused across methods; ds in particular is overwritten by almost every query,
        /// so each method copies the values it needs into fields or locals straight after its Fill.
        /// </summary>
        DataSet ds, dsBILLGEN, dsTSN, dsETAX, dsTXN, dsFACTOR1, dsFACTOR2, dsCMPINFO;
        DataTable dt;
        bool hasmd;

        /// <summary>
        /// hccitems entries are parsed in Load as grid column indexes to hide; mdigitems entries
        /// are compared in GetGST with an order's product short name.
        /// </summary>
        string[] mdigitems, hccitems;
        /// <summary>
        /// The text box currently editing the PAYMENT cell, kept so PAYMENT_KeyPress can look at
        /// the text typed so far.
        /// </summary>
        TextBox tb;
        String data;

        /// <summary>
        /// INTRA value from the header/footer table. GetGST compares an order's state with it,
        /// ignoring case, to choose the "GST" or "IGST" code prefix; if that table has no rows it
        /// stays empty and only an order with a blank state would count as intra-state.
        /// </summary>
        string intrastate = "";
        string checkstatetype = "INTRA";
        /// <summary>
        /// Tax state shared by GetGST and GETCALCULATE: taxcode and currtaxcode name the tax
        /// structure, while taxon, stax, cumtype and Structaxtype steer the calculation. defgst,
        /// deftax, ogst and otax come from the ini file, and gettax keeps the digits last taken
        /// from a tax code. None of these is reset between orders, so each holds the previous
        /// order's value until GetGST assigns it again.
        /// </summary>
        string taxcode, currtaxcode, taxon, tsn, taxon1, stax, stax1, cumtype, cumtype1, Structaxtype = "", Structaxtype1 = "", gettax = "NT", oidbillgen = "N", defgst = "N", deftax = "NT", taxod, ogst = "N", otax = "NT", vppbtn = "N", userlevel = "";
        /// <summary>
        /// bkddate carries the booked date from BILLSAVE to GETCALCULATE; date is the login form's
        /// date text, used for payment dates, FPMTDATE and message dates.
        /// </summary>
        string bkddate, date, sorderdate, smedicine;
        /// <summary>
        /// Per-row scratch values: pdate becomes the PaymentDate written by the two update
        /// handlers, the s-prefixed fields carry grid cells to the message senders, and session
        /// comes from the login form and scopes the bill series and the later-bill check.
        /// </summary>
        string bstatus, barcode, pmnt, session, pdate, crmk, mname, sorderid, spateint, coid;
        /// <summary>
        /// Message settings read from the ini file in Load. smssend "Y" turns on the SMS loops
        /// after saving, and smstype picks one of three senders in the WhatsApp column click ("1",
        /// "2", anything else). loctext through wappimgurl are passed to those senders unchanged,
        /// while defmsgtype is filled from a stored procedure.
        /// </summary>
        string smssend = "N", smsask = "N", smswapp = "N", smstype = "1", smobno, sbarcode, defmsgtype = "", filetype = "Text", loctext="", tradetext="", queryno="", website="", wappimgurl="";
        string taxtype, valuetype, subvalue1;
        /// <summary>
        /// Rates and amounts for one bill line: vat is the total tax percent and vat1 and vat2 the
        /// two parts of a compound structure. GETCALCULATE zeroes the amounts it builds at the
        /// start of each call.
        /// </summary>
        double vat, vat1, vat2, rate, total, cessper, cessamt, discount1, discount3, roundtax, roundvalue;
        double value, values, round, round1;
        double caldiscount, calVAT1, round2, round3, calVAT2, discountedtotal, nontax, calTaxAmt, calVAT;
        /// <summary>
        /// Loop counters kept as fields and shared: GENERATEEXCEL and GENERATECOMPLAINEXCEL loop k
        /// over grid rows and reuse i and j inside. That is sound only because their callers' own
        /// loops over i have finished before the call is made.
        /// </summary>
        int i, j, k, l;

        /// <summary>
        /// mdig and hcc are raw ini lists; mdigitems and hccitems hold their split forms.
        /// </summary>
        string organization = "", billgen="N", billstatus = "COMPLETED", billno = "", mdig, hce="N", hcc, path="", comppath="", seriesprefix = "";
        /// <summary>
        /// Copy count passed to every PrintToPrinter call in this form; nothing here changes it
        /// from 1.
        /// </summary>
        int copies = 1;

        /// <summary>
        /// Takes session data from the owning login form, reads the ini settings, fills the firm
        /// list, builds the extra grid columns and loads the default message type, round-off values
        /// and intra-state name. Everything sits in one try, so the first failure shows a message
        /// and skips every later step. The grid stays empty until a filter change, search or OK
        /// loads it.
        /// </summary>
        private void ORDERSTATUS_Load(object sender, EventArgs e)
        {
            try
            {
                // The owner has to be the login form: another form type makes the cast throw, and
                // with no owner f is null and reading its labels throws. Either way the catch
                // below shows the error and every setting keeps its field default.
                LOGIN f = (LOGIN)this.Owner;
                // The login form's labels supply the working date, the session and the user level;
                // these three strings drive dates, bill series scope and the copy restriction.
                date = f.label9.Text;
                session = f.label13.Text;
                userlevel = f.lbluserlevel.Text;
                // organization is the text after the first "->" in the login form's title, e.g.
                // "LOGIN->Firm A" gives "Firm A". With no "->", IndexOf returns -1, so
                // Substring(1) only drops the first character.
                organization = f.Text.Substring(f.Text.IndexOf("->") + 2);
                this.Text = "ORDER STATUS" + "->" + organization;

                mname = Environment.MachineName;
                // Each setting below is read from the SP section of this fixed ini file into a
                // string field, overwriting the field's initializer.
                IniFile MyIni = new IniFile(@"C:\AYURVEDAREPORTS\SETTING.ini");
                smssend = MyIni.IniReadValue("SP", "SMSSEND");
                smsask = MyIni.IniReadValue("SP", "SMSASK");
                smswapp = MyIni.IniReadValue("SP", "SMSWAPP");
                smstype = MyIni.IniReadValue("SP", "SMSTYPE");

                // DEFGST, TAX, OGST and OTAX decide in GetGST whether the product's own tax code
                // is used or one of the two configured defaults.
                defgst = MyIni.IniReadValue("SP", "DEFGST");
                deftax = MyIni.IniReadValue("SP", "TAX");
                ogst = MyIni.IniReadValue("SP", "OGST");
                otax = MyIni.IniReadValue("SP", "OTAX");
                mdig = MyIni.IniReadValue("SP", "MDG");
                hce = MyIni.IniReadValue("SP", "HCE");
                hcc = MyIni.IniReadValue("SP", "HC");
                // VPPPATH and COMPPATH are the output folders for the VPP files and the complaint
                // workbook; VPPPATH is used as written, so its trailing separator matters.
                path = MyIni.IniReadValue("SP", "VPPPATH");
                comppath = MyIni.IniReadValue("SP", "COMPPATH");
                vppbtn = MyIni.IniReadValue("SP", "VPP");
                loctext = MyIni.IniReadValue("SP", "LOCTEXT");
                tradetext = MyIni.IniReadValue("SP", "TRADETEXT");
                queryno = MyIni.IniReadValue("SP", "QUERYNO");
                website = MyIni.IniReadValue("SP", "WEBSITE");
                wappimgurl = MyIni.IniReadValue("SP", "WAPPIMGURL");

                // Split on a non-null string yields at least one entry, so an empty MDG or HC
                // value gives a single empty string. With HCE "Y" and an empty HC,
                // Convert.ToInt32("") throws a FormatException and the rest of Load is skipped.
                mdigitems = mdig.Split(',');
                hccitems = hcc.Split(',');

                // BINDCOMPANY fills the firm list and clears its selection. The query below then
                // sets the combo text to the first organization row whose User_Level is 'T'; with
                // no such row the combo stays blank.
                BINDCOMPANY();
                String sql = "select Organization_Name from TELRONO_ORGANIZATION where User_Level='T'";
                da = new SqlDataAdapter(sql, con);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_ORGANIZATION");
                if (ds.Tables["TELRONO_ORGANIZATION"].Rows.Count > 0)
                {
                    cmbFIRM.Text = ds.Tables["TELRONO_ORGANIZATION"].Rows[0]["Organization_Name"].ToString();
                }
                
                // DGVBIND has to run before any binding and before the hide loop: the bind methods
                // map column 15 to BookedStatus, and the HC indexes count the inserted columns.
                DGVBIND();

                // HCE "Y" hides the grid columns listed in HC by index, e.g. HC "7,11" hides
                // AMOUNT and PAYMENT. An index past the last column, 20, throws and ends Load.
                if (hce == "Y")
                {
                    for (int i = 0; i < hccitems.Length; i++)
                    {
                        dgvCOSTATUS.Columns[Convert.ToInt32(hccitems[i])].Visible = false;
                    }
                }

                // VPP "Y" reveals the VPP and complaint buttons, which the designer creates
                // hidden; any other value keeps them hidden.
                if (vppbtn == "Y")
                {
                    btnVPPDETAILPRINT.Visible = true;
                    btnVPPIMPORT.Visible = true;
                    btnVPPPRINT.Visible = true;
                    btnComplain.Visible = true;
                }

                // Calls CALLDEFAULTMSGTYPE with @DefMsg "1" and reads @DEFMSGTYPE back. Output
                // parameters are filled once ExecuteNonQuery returns, so reading after Close
                // works, and a NULL output arrives as DBNull, whose ToString() gives "".
                cmd = new SqlCommand("CALLDEFAULTMSGTYPE", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@DefMsg", "1");
                cmd.Parameters.Add("@DEFMSGTYPE", SqlDbType.VarChar, 50);
                cmd.Parameters["@DEFMSGTYPE"].Direction = ParameterDirection.Output;
                
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                
                defmsgtype = cmd.Parameters["@DEFMSGTYPE"].Value.ToString();

                String sqlROUNDOFF = "select RoundOffTax,RoundOffValue,Tax_Type,Value_Type from TELRONO_ROUNDOFF";
                da = new SqlDataAdapter(sqlROUNDOFF, con);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_ROUNDOFF");
                if (ds.Tables["TELRONO_ROUNDOFF"].Rows.Count > 0)
                {
                    roundtax = Convert.ToDouble(ds.Tables["TELRONO_ROUNDOFF"].Rows[0]["RoundOffTax"].ToString());
                    roundvalue = Convert.ToDouble(ds.Tables["TELRONO_ROUNDOFF"].Rows[0]["RoundOffValue"].ToString());
                    taxtype = ds.Tables["TELRONO_ROUNDOFF"].Rows[0]["Tax_Type"].ToString();
                    valuetype = ds.Tables["TELRONO_ROUNDOFF"].Rows[0]["Value_Type"].ToString();
                }
                // Fetches the intra-state name used by GetGST; only the first row counts.
                String sqlstate = "select INTRA from TELRONO_HEADERFOOTER";
                da = new SqlDataAdapter(sqlstate, con);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_HEADERFOOTER");
                if (ds.Tables["TELRONO_HEADERFOOTER"].Rows.Count > 0)
                {
                    intrastate = ds.Tables["TELRONO_HEADERFOOTER"].Rows[0]["INTRA"].ToString();
                }
                // Focus goes to the search box so typing starts a search straight away.
                txtSEARCH.Focus();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes the shared connection even when a query threw while it was open; Close on
                // a connection that is already closed does nothing.
                con.Close();
            }

        }
        public delegate void delPASSDATA(string oid, string pnm, string pc, string po, string dst, string mno, string odt, string bcode, string pmt, string rmk, string cs, string du);

        /// <summary>
        /// Binds firm names to cmbFIRM and clears the selection so no firm is picked yet. With no
        /// rows the combo keeps no data source; a failure is only shown, and Load carries on
        /// because this method has its own catch.
        /// </summary>
        private void BINDCOMPANY()
        {
            try
            {
                String sql = "select Organization_Name from TELRONO_FIRM";
                da = new SqlDataAdapter(sql, con);
                dsCMPINFO = new DataSet();
                da.Fill(dsCMPINFO, "TELRONO_FIRM");
                if (dsCMPINFO.Tables["TELRONO_FIRM"].Rows.Count > 0)
                {
                    cmbFIRM.DataSource = dsCMPINFO.Tables["TELRONO_FIRM"];
                    cmbFIRM.DisplayMember = "Organization_Name";
                    cmbFIRM.SelectedIndex = -1;
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message);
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

        /// <summary>
        /// Appends the editable columns after the designer's fifteen (indexes 0 to 14): 15 status
        /// combo, 16 SMS tick, 17 BILL tick, 18 VPP tick, 19 Complain tick, 20 WhatsApp image.
        /// Other methods read these by index, so the insert positions must not change. Only the
        /// status column is later bound; the ticks are unbound and lose their values whenever the
        /// grid is rebound.
        /// </summary>
        private void DGVBIND()
        {
            try
            {
                DataGridViewComboBoxColumn cboBox = new DataGridViewComboBoxColumn();
                dgvCOSTATUS.Columns.Insert(15, cboBox);
                cboBox.Width = 85;
                cboBox.HeaderText = "CHANGE STATUS";
                cboBox.FlatStyle = FlatStyle.Popup;

                // The combo's list comes from the status table sorted by Status; each row's bound
                // BookedStatus value is shown through this list.
                string sql = "select Status from TELRONO_STATUS order by Status";
                da = new SqlDataAdapter(sql, con);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_STATUS");
                if (ds.Tables["TELRONO_STATUS"].Rows.Count > 0)
                {
                    cboBox.DataSource = ds.Tables["TELRONO_STATUS"];
                    cboBox.DisplayMember = "Status";
                }

                DataGridViewCheckBoxColumn chkColumn = new DataGridViewCheckBoxColumn();
                // The tick columns start unticked; their values are read with Convert.ToBoolean,
                // which turns a never-touched null cell into false.
                dgvCOSTATUS.Columns.Insert(16, chkColumn);
                chkColumn.HeaderText = "SMS";
                chkColumn.Width = 40;

                DataGridViewCheckBoxColumn chkColumn1 = new DataGridViewCheckBoxColumn();
                dgvCOSTATUS.Columns.Insert(17, chkColumn1);
                chkColumn1.HeaderText = "BILL";
                chkColumn1.Width = 40;

                DataGridViewCheckBoxColumn chkColumn2 = new DataGridViewCheckBoxColumn();
                dgvCOSTATUS.Columns.Insert(18, chkColumn2);
                chkColumn2.HeaderText = "VPP";
                chkColumn2.Width = 40;

                DataGridViewCheckBoxColumn chkColumn3 = new DataGridViewCheckBoxColumn();
                dgvCOSTATUS.Columns.Insert(19, chkColumn3);
                chkColumn3.HeaderText = "Complain";
                chkColumn3.Width = 40;

                DataGridViewImageColumn picture = new DataGridViewImageColumn();
                dgvCOSTATUS.Columns.Insert(20, picture);
                picture.HeaderText = "WhatsApp";
                // The image comes from a fixed file in the reports folder. If it is missing,
                // Image.FromFile throws, the catch shows the message, and the sort loop below is
                // skipped while the columns already inserted stay in place.
                picture.Image = Image.FromFile(@"C:\AYURVEDAREPORTS\whatsappimage.jpg");
                picture.Width = 65;


                // Turns off header-click sorting on every column, the inserted ones included, so
                // rows stay in the order the SQL sorted them.
                foreach (DataGridViewColumn col in dgvCOSTATUS.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Reloads the grid for the status filter and the booking-date range, leaving out the
        /// dispatch filter and the search text. "ALL" shows every order whose BookedStatus is
        /// neither PENDING nor BOOKED; any other choice matches that status exactly. When the query
        /// returns no rows the grid stays empty, because its source was cleared first.
        /// </summary>
        private void UOGVBIND()
        {
            try
            {
                if (cmbFILTER.Text.Equals("ALL"))
                {
                    dgvCOSTATUS.DataSource = null;
                    // The ORDER BY splits OrderId at its first digit and sorts by the letter
                    // prefix, then by the rest as an integer, so "A2" comes before "A10" where a
                    // text sort would put "A10" first. An id with no digit makes PATINDEX return
                    // 0, LEFT then gets length -1, which SQL Server rejects, and the whole query
                    // fails. Name and medicine are joined with a space, and under SQL Server's
                    // default setting a NULL in either part makes the joined value NULL.
                    String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus<>'PENDING' and TELRONO_ORDER.BookedStatus<>'BOOKED' and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103) " + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                    da = new SqlDataAdapter(sql, con);
                    // The date pickers' text goes in as strings and is turned into dates by the
                    // SQL Convert; BETWEEN keeps both end dates.
                    da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                    da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                    dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        // With automatic columns off, only the existing columns are bound, each by
                        // position: 0 OrderId through 14 POSTBY, while 15, the status combo from
                        // DGVBIND, takes BookedStatus. Setting Name replaces designer names such
                        // as "Column1". Every cell index used elsewhere depends on this map.
                        dgvCOSTATUS.AutoGenerateColumns = false;
                        dgvCOSTATUS.Columns[0].Name = "OrderId";
                        dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                        dgvCOSTATUS.Columns[1].Name = "PateintName";
                        dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                        dgvCOSTATUS.Columns[2].Name = "PinCode";
                        dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                        dgvCOSTATUS.Columns[3].Name = "Post";
                        dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                        dgvCOSTATUS.Columns[4].Name = "District";
                        dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                        dgvCOSTATUS.Columns[5].Name = "State";
                        dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                        dgvCOSTATUS.Columns[6].Name = "Medicine";
                        dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                        dgvCOSTATUS.Columns[7].Name = "Amount";
                        dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                        dgvCOSTATUS.Columns[8].Name = "MobileNo";
                        dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                        dgvCOSTATUS.Columns[9].Name = "BookedDate";
                        dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";

                        dgvCOSTATUS.Columns[10].Name = "Barcode";
                        dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                        dgvCOSTATUS.Columns[11].Name = "Payment";
                        dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                        dgvCOSTATUS.Columns[12].Name = "CRemark";
                        dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                        dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                        dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                        dgvCOSTATUS.Columns[14].Name = "POSTBY";
                        dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                        dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                        dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                        // Binding happens last, after the map is set, so the data lands in the
                        // mapped columns instead of new generated ones.
                        dgvCOSTATUS.DataSource = dt;
                        dgvCOSTATUS.ClearSelection();
                    }
                }
                else
                {
                    dgvCOSTATUS.DataSource = null;
                    String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus=@BookedStatus and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103) " + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                    da = new SqlDataAdapter(sql, con);
                    // Same query with an exact match on the status chosen in cmbFILTER.
                    da.SelectCommand.Parameters.AddWithValue("@BookedStatus", cmbFILTER.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                    da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                    dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        dgvCOSTATUS.AutoGenerateColumns = false;
                        dgvCOSTATUS.Columns[0].Name = "OrderId";
                        dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                        dgvCOSTATUS.Columns[1].Name = "PateintName";
                        dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                        dgvCOSTATUS.Columns[2].Name = "PinCode";
                        dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                        dgvCOSTATUS.Columns[3].Name = "Post";
                        dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                        dgvCOSTATUS.Columns[4].Name = "District";
                        dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                        dgvCOSTATUS.Columns[5].Name = "State";
                        dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                        dgvCOSTATUS.Columns[6].Name = "Medicine";
                        dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                        dgvCOSTATUS.Columns[7].Name = "Amount";
                        dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                        dgvCOSTATUS.Columns[8].Name = "MobileNo";
                        dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                        dgvCOSTATUS.Columns[9].Name = "BookedDate";
                        dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";

                        dgvCOSTATUS.Columns[10].Name = "Barcode";
                        dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                        dgvCOSTATUS.Columns[11].Name = "Payment";
                        dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";


                        dgvCOSTATUS.Columns[12].Name = "CRemark";
                        dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";


                        dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                        dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                        dgvCOSTATUS.Columns[14].Name = "POSTBY";
                        dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                        dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                        dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                        dgvCOSTATUS.DataSource = dt;
                        dgvCOSTATUS.ClearSelection();
                    }
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Reloads the grid from both filters and the date range: the status filter works as in
        /// UOGVBIND, while cmbPOST "ALL" skips the POSTBY condition and any other value must match
        /// POSTBY exactly. Each of the four filter combinations holds its own copy of the query and
        /// column map, so a change to the select list has to be made in all four, in UOGVBIND and
        /// in the search handler.
        /// </summary>
        private void DATEDATABIND()
        {
            

            try
            {
                

                if (cmbFILTER.Text.Trim().Equals("ALL"))
                {
                    // Both filters "ALL": the same rows as UOGVBIND's ALL branch.
                    if (cmbPOST.Text.Trim().Equals("ALL"))
                    {
                        dgvCOSTATUS.DataSource = null;
                        String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus<>'PENDING' and TELRONO_ORDER.BookedStatus<>'BOOKED' and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103)" + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            dgvCOSTATUS.AutoGenerateColumns = false;
                            dgvCOSTATUS.Columns[0].Name = "OrderId";
                            dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                            dgvCOSTATUS.Columns[1].Name = "PateintName";
                            dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                            dgvCOSTATUS.Columns[2].Name = "PinCode";
                            dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                            dgvCOSTATUS.Columns[3].Name = "Post";
                            dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                            dgvCOSTATUS.Columns[4].Name = "District";
                            dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                            dgvCOSTATUS.Columns[5].Name = "State";
                            dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                            dgvCOSTATUS.Columns[6].Name = "Medicine";
                            dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                            dgvCOSTATUS.Columns[7].Name = "Amount";
                            dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                            dgvCOSTATUS.Columns[8].Name = "MobileNo";
                            dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                            dgvCOSTATUS.Columns[9].Name = "BookedDate";
                            dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";


                            dgvCOSTATUS.Columns[10].Name = "Barcode";
                            dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                            dgvCOSTATUS.Columns[11].Name = "Payment";
                            dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                            dgvCOSTATUS.Columns[12].Name = "CRemark";
                            dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                            dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                            dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                           
                            dgvCOSTATUS.Columns[14].Name = "POSTBY";
                            dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                            dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                            dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                            dgvCOSTATUS.DataSource = dt;
                            dgvCOSTATUS.ClearSelection();
                        }
                    }
                    else
                    {
                        dgvCOSTATUS.DataSource = null;
                        // Adds POSTBY=@POSTBY, e.g. "COURIER" keeps only courier orders, still
                        // leaving out PENDING and BOOKED.
                        String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus<>'PENDING' and TELRONO_ORDER.BookedStatus<>'BOOKED' and TELRONO_ORDER.POSTBY=@POSTBY and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103) order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@POSTBY", cmbPOST.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            dgvCOSTATUS.AutoGenerateColumns = false;
                            dgvCOSTATUS.Columns[0].Name = "OrderId";
                            dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                            dgvCOSTATUS.Columns[1].Name = "PateintName";
                            dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                            dgvCOSTATUS.Columns[2].Name = "PinCode";
                            dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                            dgvCOSTATUS.Columns[3].Name = "Post";
                            dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                            dgvCOSTATUS.Columns[4].Name = "District";
                            dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                            dgvCOSTATUS.Columns[5].Name = "State";
                            dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                            dgvCOSTATUS.Columns[6].Name = "Medicine";
                            dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                            dgvCOSTATUS.Columns[7].Name = "Amount";
                            dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                            dgvCOSTATUS.Columns[8].Name = "MobileNo";
                            dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                            dgvCOSTATUS.Columns[9].Name = "BookedDate";
                            dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";


                            dgvCOSTATUS.Columns[10].Name = "Barcode";
                            dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                            dgvCOSTATUS.Columns[11].Name = "Payment";
                            dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                            dgvCOSTATUS.Columns[12].Name = "CRemark";
                            dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                            dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                            dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                           
                            dgvCOSTATUS.Columns[14].Name = "POSTBY";
                            dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                            dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                            dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";
                            

                            dgvCOSTATUS.DataSource = dt;
                            dgvCOSTATUS.ClearSelection();
                        }
                    }
                }
                else
                {
                    if (cmbPOST.Text.Trim().Equals("ALL"))
                    {
                        dgvCOSTATUS.DataSource = null;
                        // Exact status, any dispatch method.
                        String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus=@BookedStatus and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103)" + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@BookedStatus", cmbFILTER.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            dgvCOSTATUS.AutoGenerateColumns = false;
                            dgvCOSTATUS.Columns[0].Name = "OrderId";
                            dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                            dgvCOSTATUS.Columns[1].Name = "PateintName";
                            dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                            dgvCOSTATUS.Columns[2].Name = "PinCode";
                            dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                            dgvCOSTATUS.Columns[3].Name = "Post";
                            dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                            dgvCOSTATUS.Columns[4].Name = "District";
                            dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                            dgvCOSTATUS.Columns[5].Name = "State";
                            dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                            dgvCOSTATUS.Columns[6].Name = "Medicine";
                            dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                            dgvCOSTATUS.Columns[7].Name = "Amount";
                            dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                            dgvCOSTATUS.Columns[8].Name = "MobileNo";
                            dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                            dgvCOSTATUS.Columns[9].Name = "BookedDate";
                            dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";


                            dgvCOSTATUS.Columns[10].Name = "Barcode";
                            dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                            dgvCOSTATUS.Columns[11].Name = "Payment";
                            dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                            dgvCOSTATUS.Columns[12].Name = "CRemark";
                            dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                            dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                            dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                           
                            dgvCOSTATUS.Columns[14].Name = "POSTBY";
                            dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                            dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                            dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                            dgvCOSTATUS.DataSource = dt;
                            dgvCOSTATUS.ClearSelection();
                        }
                    }
                    else
                    {
                        dgvCOSTATUS.DataSource = null;
                        // Exact status and exact dispatch method, e.g. "RETURN" together with
                        // "SPEED POST".
                        String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.BookedStatus=@BookedStatus and TELRONO_ORDER.POSTBY=@POSTBY and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103) order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                        da = new SqlDataAdapter(sql, con);
                        da.SelectCommand.Parameters.AddWithValue("@BookedStatus", cmbFILTER.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@POSTBY", cmbPOST.Text.Trim());
                        da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                        da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                        dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            dgvCOSTATUS.AutoGenerateColumns = false;
                            dgvCOSTATUS.Columns[0].Name = "OrderId";
                            dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                            dgvCOSTATUS.Columns[1].Name = "PateintName";
                            dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                            dgvCOSTATUS.Columns[2].Name = "PinCode";
                            dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                            dgvCOSTATUS.Columns[3].Name = "Post";
                            dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                            dgvCOSTATUS.Columns[4].Name = "District";
                            dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                            dgvCOSTATUS.Columns[5].Name = "State";
                            dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                            dgvCOSTATUS.Columns[6].Name = "Medicine";
                            dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                            dgvCOSTATUS.Columns[7].Name = "Amount";
                            dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                            dgvCOSTATUS.Columns[8].Name = "MobileNo";
                            dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                            dgvCOSTATUS.Columns[9].Name = "BookedDate";
                            dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";


                            dgvCOSTATUS.Columns[10].Name = "Barcode";
                            dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                            dgvCOSTATUS.Columns[11].Name = "Payment";
                            dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                            dgvCOSTATUS.Columns[12].Name = "CRemark";
                            dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                            dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                            dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                           
                            dgvCOSTATUS.Columns[14].Name = "POSTBY";
                            dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                            dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                            dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                            dgvCOSTATUS.DataSource = dt;
                            dgvCOSTATUS.ClearSelection();
                        }
                    }
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR 850", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR 854", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Saves every grid row, changed or not: one UPDATE per row writes Barcode, Payment,
        /// CRemark, BookedStatus, PaymentDate and FPMTDATE, opening and closing the connection each
        /// time. There is no transaction, so when a row fails, e.g. on a login date that cannot be
        /// parsed, the rows before it stay saved and the rest are not written. After a full pass
        /// the grid is reloaded through UOGVBIND, which applies the status filter but not the
        /// dispatch filter.
        /// </summary>
        private void btnUPDATE_Click(object sender, EventArgs e)
        {
            try
            {
                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    // pdate follows cell 9, the ORDER DATE column: a non-empty order date gives
                    // the login date, an empty one gives "".
                    if (String.IsNullOrEmpty(dgvCOSTATUS.Rows[i].Cells[9].FormattedValue.ToString()))
                    {
                        pdate = "";
                    }
                    else
                    {
                        pdate = date;
                    }
                    string sqlUP = "update TELRONO_ORDER set Barcode=@Barcode,Payment=@Payment,CRemark=@CRemark,BookedStatus=@BookedStatus,PaymentDate=@PaymentDate,FPMTDATE=@FPMTDATE where OrderId=@OrderId";
                    cmd = new SqlCommand(sqlUP, con);
                    // Values are read through FormattedValue, the text the grid shows, so the
                    // payment goes to the database as the typed string.
                    cmd.Parameters.AddWithValue("@Barcode", dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@Payment", dgvCOSTATUS.Rows[i].Cells[11].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@CRemark", dgvCOSTATUS.Rows[i].Cells[12].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@BookedStatus", dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString());
                    cmd.Parameters.AddWithValue("@PaymentDate", pdate);
                    // Convert.ToDateTime parses the login date text with the current culture; text
                    // it cannot parse throws a FormatException and stops the loop at this row.
                    cmd.Parameters.AddWithValue("@FPMTDATE", Convert.ToDateTime(date));
                    cmd.Parameters.AddWithValue("@OrderId", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                    con.Open();
                    cmd.ExecuteNonQuery();
                    con.Close();
                }

                // Messages go out only when SMSSEND is "Y" and only for rows ticked in the SMS
                // column (16). A CONFIRM row also needs a barcode, while a RETURN row goes to
                // SMSRETURN with whatever barcode it has, even an empty one.
                if (smssend == "Y")
                {
                    for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[16].Value))
                        {
                            if (dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString().Equals("CONFIRM") && !String.IsNullOrEmpty(dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString()))
                            {
                                smobno = dgvCOSTATUS.Rows[i].Cells[8].FormattedValue.ToString();
                                sorderid = dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString();
                                sbarcode = dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString();
                                SMSCONFIRM.SendSms(smobno, sorderid, date, sbarcode);
                            }
                            if (dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString().Equals("RETURN"))
                            {
                                smobno = dgvCOSTATUS.Rows[i].Cells[8].FormattedValue.ToString();
                                sorderid = dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString();
                                sbarcode = dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString();
                                SMSRETURN.SendSms(smobno, sorderid, date, sbarcode);
                            }
                        }
                    }
                }
                MessageBox.Show("ORDER STATUS UPDATED SUCCESSFULLY");
                // Reloading recreates the rows, so the SMS, BILL, VPP and Complain ticks are
                // cleared; the search box is emptied to match the reloaded list.
                UOGVBIND();
                txtSEARCH.Text = "";
                txtSEARCH.Focus();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Closes only after the user confirms with OK.
        /// </summary>
        private void btnCLOSE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control: Esc asks
        /// before closing, F1 focuses the search box, F2 saves, F3 saves and bills, F5 resets both
        /// filters and reloads, and F6 applies the filters like OK.
        /// </summary>
        private void ORDERSTATUS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult dres = MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dres == DialogResult.OK)
                {
                    Close();
                }
                if (dres == DialogResult.Cancel)
                {
                    // Cancel returns early; the key tests below would not match Escape anyway.
                    return;
                }
            }
            if (e.KeyCode == Keys.F1)
            {
                txtSEARCH.Focus();
            }
            if (e.KeyCode == Keys.F2)
            {
                btnUPDATE.PerformClick();
            }
            if (e.KeyCode == Keys.F3)
            {
                btnUPDATEBILL.PerformClick();
            }
            if (e.KeyCode == Keys.F5)
            {
                // Both combos go back to "ALL", but UOGVBIND reads only the status filter; the
                // reset cmbPOST takes effect the next time OK runs DATEDATABIND.
                cmbFILTER.Text = "ALL";
                cmbPOST.Text = "ALL";
                UOGVBIND();
                txtSEARCH.Text = "";
                txtSEARCH.Focus();
            }
            if (e.KeyCode == Keys.F6)
            {
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// Swallowing every character keeps the status combo pick-only; KeyDown below also blocks
        /// Backspace and Delete, and Delete never reaches KeyPress at all.
        /// </summary>
        private void cmbFILTER_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmbFILTER_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Any new status choice reloads the grid through UOGVBIND, which ignores the search text
        /// and the dispatch filter.
        /// </summary>
        private void cmbFILTER_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UOGVBIND();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Same confirmation as the CLOSE button.
        /// </summary>
        private void toolStripClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Resets only the status filter to "ALL", leaves cmbPOST and the dates as they are, then
        /// reloads and clears the search box.
        /// </summary>
        private void toolStripNew_Click(object sender, EventArgs e)
        {
            cmbFILTER.Text = "ALL"; 
            UOGVBIND();
            txtSEARCH.Text = "";
            txtSEARCH.Focus();
        }

        /// <summary>
        /// Prints one report covering every row now in the grid, not only ticked ones. Each order's
        /// joined order and patient row is appended to the same DataTable, and the report file is
        /// loaded and bound again on each pass, so after the loop it is bound to the table holding
        /// all rows. The printer is the default one, taken from a new PrintDocument's settings.
        /// </summary>
        private void toolStripPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument cryRpt = new ReportDocument();
                dt = new DataTable();

                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    String strQuery = "SELECT TELRONO_PATEINT.PateintId, TELRONO_PATEINT.PateintName,TELRONO_PATEINT.PateintCO, TELRONO_PATEINT.MobileNo, TELRONO_PATEINT.Address, TELRONO_PATEINT.PinCode, TELRONO_PATEINT.District, TELRONO_PATEINT.Post, TELRONO_PATEINT.State, TELRONO_PATEINT.Age, TELRONO_PATEINT.Height, TELRONO_PATEINT.Weight, TELRONO_PATEINT.Medicine, TELRONO_ORDER.BookedDate, TELRONO_ORDER.Payment, TELRONO_ORDER.BookedBy, TELRONO_ORDER.BookedStatus, TELRONO_ORDER.OrderId, TELRONO_ORDER.Barcode, TELRONO_ORDER.DLUNDL,  TELRONO_PATEINT.Tehsil, TELRONO_PATEINT.AltMobileNo, TELRONO_PATEINT.RegisterDate, TELRONO_PATEINT.RegisterBy, TELRONO_ORDER.PaymentDate, TELRONO_ORDER.Medicine AS Expr1, TELRONO_ORDER.Time, TELRONO_ORDER.Amount, TELRONO_ORDER.Remark, TELRONO_ORDER.BKTIME, TELRONO_ORDER.CTIME FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                    da = new SqlDataAdapter(strQuery, con);
                    da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                    // Fill adds to the rows already in dt rather than replacing them, since dt is
                    // created once before the loop.
                    da.Fill(dt);
                    cryRpt.Load("C:\\AYURVEDAREPORTS\\OSREPORT.rpt");
                    cryRpt.SetDataSource(dt);
                    // The ORGANIZATION report parameter gets the firm name taken from the login
                    // title.
                    cryRpt.SetParameterValue("ORGANIZATION", organization);
                }

                PrintDocument pd = new PrintDocument();
                cryRpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;

                // Start and end page 0 send the whole report; copies is 1 and collation is on.
                cryRpt.PrintToPrinter(copies, true, 0, 0);
                cryRpt.Close();
                cryRpt.Dispose();


            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// OK applies both filters and the date range through DATEDATABIND; the search text is not
        /// used.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DATEDATABIND();
         }

        private void btnALL_Click(object sender, EventArgs e)
        {

        }


        private void dgvCOSTATUS_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }



        private void cmbPOST_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void cmbPOST_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void dgvCOSTATUS_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            
        }

        /// <summary>
        /// The grid reuses one editing control across cells, so the payment filter is detached on
        /// every edit and attached again only for column 11 (PAYMENT). Without the removal it would
        /// stay on the barcode and remark editors and could be added twice to the same control.
        /// </summary>
        private void dgvCOSTATUS_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
           
                e.Control.KeyPress -= new KeyPressEventHandler(PAYMENT_KeyPress);

                if (dgvCOSTATUS.CurrentCell.ColumnIndex == 11) //Desired Column
                {
                    tb = e.Control as TextBox;
                    if (tb != null)
                    {
                        tb.KeyPress += new KeyPressEventHandler(PAYMENT_KeyPress);
                    }
                }
        }

        /// <summary>
        /// Lets through digits, control keys such as Backspace, and a single dot: typing "12", then
        /// ".", then "5" gives "12.5", while a second "." is rejected because the text already
        /// holds one. The check reads tb, the editor stored when editing began.
        /// </summary>
        private void PAYMENT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                if (tb.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsControl(e.KeyChar)
                && !Char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Fetches the current bill prefix and number for this session, sub-firm (cmbFIRM) and
        /// firm. billno is prefix plus number, e.g. "B" and "15" give "B15". On failure the
        /// previous prefix and billno stay in the fields and billgen becomes "N", so BILLSAVE
        /// writes no bill.
        /// </summary>
        private void GETCURRBILLSERIESBIND()
        {
            try
            {
                // Asks GETCURRBILLSERIES for the "Bill" series of the current session, sub-firm
                // and firm; both outputs are VarChar(30) and are read after the call returns.
                cmd = new SqlCommand("GETCURRBILLSERIES", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Transaction_Description", "Bill");
                cmd.Parameters.AddWithValue("@Session", session);
                cmd.Parameters.AddWithValue("@SubFirm", cmbFIRM.Text.Trim());
                cmd.Parameters.AddWithValue("@Firm", organization);
                cmd.Parameters.Add("@CurrPrefix", SqlDbType.VarChar, 30);
                cmd.Parameters.Add("@CurrNo", SqlDbType.VarChar, 30);
                cmd.Parameters["@CurrPrefix"].Direction = ParameterDirection.Output;
                cmd.Parameters["@CurrNo"].Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                // The prefix is also kept on its own because the bill row stores BILLPREFIX and
                // BILLNO in separate columns, BILLNO including the prefix. A NULL output becomes
                // "", so a series with no number yields the prefix alone.
                seriesprefix = cmd.Parameters["@CurrPrefix"].Value.ToString();
                billno = cmd.Parameters["@CurrPrefix"].Value.ToString() + cmd.Parameters["@CurrNo"].Value.ToString();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                billgen = "N";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                billgen = "N";
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Builds and inserts the bill row for one order. The call order matters: the series fetch
        /// sets billno, GetGST sets the rate fields, and GETCALCULATE reads both. This method has
        /// no try of its own, so a failure in its first two queries or in the quantity conversion
        /// reaches btnUPDATEBILL_Click and ends its loop there. A failure in the three calls is
        /// shown and sets billgen to "N": the calls after it are skipped and no bill is written.
        /// </summary>
        private void BILLSAVE(string oid, string state, string pmt)
        {
            // Defaults for an order that is missing or has no product match: empty names and a
            // quantity of 1.
            string shortname = "", pid = "", prodname = "";
            double quantity = 1;

            // The order's Medicine is the short name used to look up the product, and its Time
            // column, when filled, is the quantity, e.g. "2" gives 2. If the order row is missing,
            // shortname and pid stay "" and bkddate keeps the value from the previous bill.
            String sqlOrd = "select Medicine,PateintId,Time,BookedBy,BookedDate from TELRONO_ORDER where OrderId=@OrderId";
            da = new SqlDataAdapter(sqlOrd, con);
            da.SelectCommand.Parameters.AddWithValue("@OrderId", oid);
            ds = new DataSet();
            da.Fill(ds, "TELRONO_ORDER");
            if (ds.Tables["TELRONO_ORDER"].Rows.Count > 0)
            {
                shortname = ds.Tables["TELRONO_ORDER"].Rows[0]["Medicine"].ToString();
                pid = ds.Tables["TELRONO_ORDER"].Rows[0]["PateintId"].ToString();
                if (String.IsNullOrEmpty(ds.Tables["TELRONO_ORDER"].Rows[0]["Time"].ToString()))
                {
                    quantity = 1;
                }
                else
                {
                    quantity = Convert.ToDouble(ds.Tables["TELRONO_ORDER"].Rows[0]["TIme"].ToString());

                }
                bkddate = ds.Tables["TELRONO_ORDER"].Rows[0]["BookedDate"].ToString();
            }

            // Takes the product's TAX code and full name; with no match the code becomes "NT" and
            // the name "", so GetGST starts from "NT".
            String sqlPM = "select TAX,PRODUCTNAME from TELRONO_PRODUCTMASTER where SHORTNAME=@SHORTNAME";
            da = new SqlDataAdapter(sqlPM, con);
            da.SelectCommand.Parameters.AddWithValue("@SHORTNAME", shortname);
            ds = new DataSet();
            da.Fill(ds, "TELRONO_PRODUCTMASTER");
            if (ds.Tables["TELRONO_PRODUCTMASTER"].Rows.Count > 0)
            {
                taxcode = ds.Tables["TELRONO_PRODUCTMASTER"].Rows[0]["TAX"].ToString();
                prodname = ds.Tables["TELRONO_PRODUCTMASTER"].Rows[0]["PRODUCTNAME"].ToString();
            }
            else
            {
                taxcode = "NT";
                prodname = "";
            }

            // The series is fetched for each billed order, right before its tax lookup.
            GETCURRBILLSERIESBIND();

            // Each step runs only while billgen is still "Y", since the step before sets it to "N"
            // when it fails.
            if (billgen == "Y")
            {
                GetGST(taxcode, state, shortname);
            }

            if (billgen == "Y")
            {
                GETCALCULATE(shortname, oid, pid, pmt, quantity, prodname, bkddate, currtaxcode, state);
            }
        }

        /// <summary>
        /// Works out the tax structure code for one line and loads its rates into fields. With
        /// DEFGST "N" it starts from the product's code; otherwise it uses OTAX when the short name
        /// is in the MDG list and OGST is "Y", and DEFTAX in every other case. A code that is
        /// neither empty nor "NT" is rebuilt from its first run of digits: "GST" plus those digits
        /// when the order's state equals intrastate ignoring case, else "IGST", e.g. "GST12"
        /// becomes "IGST12" for another state.
        /// </summary>
        private void GetGST(string taxcode, string state, string shortname)
        {
            try
            {
                // Only vat1 and vat2 are reset here; vat is set on each path below.
                vat1 = 0;
                vat2 = 0;
                if (defgst == "N")
                {
                    if (!String.IsNullOrEmpty(taxcode))
                    {
                        if (!taxcode.Equals("NT"))
                        {
                            // Regex.Match returns the first run of digits, e.g. "T18" gives "18";
                            // a code with no digits gives "", leaving just "GST" or "IGST".
                            gettax = System.Text.RegularExpressions.Regex.Match(taxcode, @"\d+").Value;
                            if (state.Equals(intrastate, StringComparison.InvariantCultureIgnoreCase))
                            {
                                taxcode = "GST" + gettax;
                            }
                            else
                            {
                                taxcode = "IGST" + gettax;
                            }
                        }
                    }
                }
                else
                {
                    // Contains on the string array is an exact, case-sensitive match, so an MDG
                    // list written "A, B" holds " B" and does not match "B".
                    hasmd = mdigitems.Contains(shortname);
                    if (hasmd == false)
                    {
                        taxcode = deftax;
                        if (!String.IsNullOrEmpty(deftax))
                        {
                            if (!deftax.Equals("NT"))
                            {
                                gettax = System.Text.RegularExpressions.Regex.Match(deftax, @"\d+").Value;
                                if (state.Equals(intrastate, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    taxcode = "GST" + gettax;
                                }
                                else
                                {
                                    taxcode = "IGST" + gettax;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Listed short names use OTAX only when OGST is "Y"; otherwise they fall
                        // back to DEFTAX like every other product.
                        if (ogst == "Y")
                        {
                            taxcode = otax;
                            if (!String.IsNullOrEmpty(otax))
                            {
                                if (!otax.Equals("NT"))
                                {
                                    gettax = System.Text.RegularExpressions.Regex.Match(otax, @"\d+").Value;
                                    if (state.Equals(intrastate, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        taxcode = "GST" + gettax;
                                    }
                                    else
                                    {
                                        taxcode = "IGST" + gettax;
                                    }
                                }
                            }
                        }
                        else
                        {
                            taxcode = deftax;
                            if (!String.IsNullOrEmpty(deftax))
                            {
                                if (!deftax.Equals("NT"))
                                {
                                    gettax = System.Text.RegularExpressions.Regex.Match(deftax, @"\d+").Value;
                                    if (state.Equals(intrastate, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        taxcode = "GST" + gettax;
                                    }
                                    else
                                    {
                                        taxcode = "IGST" + gettax;
                                    }
                                }
                            }
                        }

                    }
                }
                // currtaxcode keeps the final code, which the bill row stores as TAXCODE.
                currtaxcode = taxcode;
                // TaxOn on the structure row picks the path: "On Tax" means a compound rate built
                // from a linked row plus this row, anything else a single factor, and no row at
                // all means no tax.
                String sqlTXN = "select TaxOn from TELRONO_TAXSTRUCTURE where Tax_Structure_Code=@TAXCODE";
                da = new SqlDataAdapter(sqlTXN, con);
                da.SelectCommand.Parameters.AddWithValue("@TAXCODE", taxcode);
                dsTXN = new DataSet();
                da.Fill(dsTXN, "TELRONO_TAXSTRUCTURE");
                if (dsTXN.Tables["TELRONO_TAXSTRUCTURE"].Rows.Count > 0)
                {
                    taxon = dsTXN.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["TaxOn"].ToString();
                    if (taxon == "On Tax")
                    {
                        String sqlTSN = "select Tax_Serial_No from TELRONO_TAXSTRUCTURE where Tax_Structure_Code=@TAXCODE";
                        da = new SqlDataAdapter(sqlTSN, con);
                        da.SelectCommand.Parameters.AddWithValue("@TAXCODE", taxcode);
                        dsTSN = new DataSet();
                        da.Fill(dsTSN, "TELRONO_TAXSTRUCTURE");
                        // Rows[0] is read without a count check because the TaxOn query above
                        // found a row for the same code.
                        tsn = dsTSN.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Tax_Serial_No"].ToString();
                        // Tax_Serial_No names the linked row by S_No; "0" or an empty value means
                        // no link and a tax of 0.
                        if (tsn != "0" && !String.IsNullOrEmpty(tsn))
                        {
                            // The linked row gives vat1 and also the taxon1, stax, cumtype and
                            // Structaxtype that GETCALCULATE uses, so on this path those come from
                            // the linked row, not from the code's own row. A missing linked row
                            // sets vat1 to 0 and marks the line non-taxable.
                            String sqlETAX = "select Status,Factor,STax,TaxOn,Cummulative_Type,Tax_Type from TELRONO_TAXSTRUCTURE where S_No=@SNO";
                            da = new SqlDataAdapter(sqlETAX, con);
                            da.SelectCommand.Parameters.AddWithValue("@SNO", tsn);
                            dsETAX = new DataSet();
                            da.Fill(dsETAX, "TELRONO_TAXSTRUCTURE");
                            if (dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows.Count > 0)
                            {
                                taxon1 = dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["TaxOn"].ToString();
                                stax = dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["STax"].ToString();
                                cumtype = dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Cummulative_Type"].ToString();
                                Structaxtype = dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Tax_Type"].ToString();
                                string factor = dsETAX.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Factor"].ToString();
                                // An empty Factor counts as 0% instead of failing the conversion.
                                if (String.IsNullOrEmpty(factor))
                                {
                                    vat1 = 0;
                                }
                                else
                                {
                                    vat1 = Convert.ToDouble(factor);
                                }
                            }
                            else
                            {
                                vat1 = 0;
                                Structaxtype = "N-NonTaxable";
                            }

                            // The code's own row gives vat2 and the stax1, cumtype1, Structaxtype1
                            // and taxod fields; taxon is read again and stays "On Tax".
                            String sqlFACTOR1 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type,Tax_Code,TaxOnDiscount from TELRONO_TAXSTRUCTURE where Tax_Structure_Code=@TAXCODE";
                            da = new SqlDataAdapter(sqlFACTOR1, con);
                            da.SelectCommand.Parameters.AddWithValue("@TAXCODE", taxcode);
                            dsFACTOR1 = new DataSet();
                            da.Fill(dsFACTOR1, "TELRONO_TAXSTRUCTURE");
                            if (dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows.Count > 0)
                            {
                                taxon = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["TaxOn"].ToString();
                                stax1 = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["STax"].ToString();
                                cumtype1 = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Cummulative_Type"].ToString();
                                Structaxtype1 = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Tax_Type"].ToString();
                                taxod = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["TaxOnDiscount"].ToString();
                                string factor = dsFACTOR1.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Factor"].ToString();
                                if (String.IsNullOrEmpty(factor))
                                {
                                    vat2 = 0;
                                }
                                else
                                {
                                    vat2 = Convert.ToDouble(factor);
                                }
                            }
                            // vat is the sum of both parts, e.g. 6 and 6 give 12, which
                            // GETCALCULATE uses for inclusive splits and the bill stores as TAX.
                            vat = vat1 + vat2;
                        }
                        else
                        {
                            vat = 0;
                        }
                    }
                    else
                    {
                        // A single-factor structure sets vat alone; vat1 and vat2 stay at the 0
                        // set at the top, so the bill's SGST and CGST columns get 0, e.g. "IGST12"
                        // with factor 12 stores TAX 12 and SGST and CGST 0.
                        String sqlFACTOR2 = "select Factor,TaxOn,STax,Cummulative_Type,Tax_Type from TELRONO_TAXSTRUCTURE where Tax_Structure_Code=@TAXCODE";
                        da = new SqlDataAdapter(sqlFACTOR2, con);
                        da.SelectCommand.Parameters.AddWithValue("@TAXCODE", taxcode);
                        dsFACTOR2 = new DataSet();
                        da.Fill(dsFACTOR2, "TELRONO_TAXSTRUCTURE");
                        if (dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows.Count > 0)
                        {
                            taxon = dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["TaxOn"].ToString();
                            stax = dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["STax"].ToString();
                            cumtype = dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Cummulative_Type"].ToString();
                            Structaxtype = dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Tax_Type"].ToString();
                            string factor = dsFACTOR2.Tables["TELRONO_TAXSTRUCTURE"].Rows[0]["Factor"].ToString();
                            if (String.IsNullOrEmpty(factor))
                            {
                                vat = 0;
                            }
                            else
                            {
                                vat = Convert.ToDouble(factor);
                            }
                        }
                        else
                        {
                            vat = 0;
                            Structaxtype = "N-NonTaxable";
                        }
                    }
                }
                else
                {
                    // A code with no structure row, such as "NT" when no row carries it, taxes
                    // nothing and marks the line non-taxable.
                    vat = 0;
                    Structaxtype = "N-NonTaxable";
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failure here marks the bill as not generated, so BILLSAVE skips GETCALCULATE
                // for this order.
                billgen = "N";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                billgen = "N";
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Turns the payment into a taxable amount, tax parts and cess, then inserts one bill row.
        /// The split runs only when cumtype is "Percentage". taxon chooses the base (value,
        /// discounted value, or a compound rate from GetGST), and stax chooses Extra, where tax is
        /// added on top, or Inclusive, where tax is taken out of the payment.
        /// </summary>
        private void GETCALCULATE(string shortname, string oid, string pid, string pmt, double quantity, string prodname, string bkddate, string currtaxcode, string state)
        {
            try
            {
                // pmt is the PAYMENT cell text. The caller passes only non-empty text and the key
                // filter on column 11 admits only digits and one dot, yet a lone "." still fails
                // to convert; any exception here is shown, the insert below is skipped and
                // billgen becomes "N", so the order is not marked billed.
                rate = Convert.ToDouble(pmt);
                // total is the single payment amount; the calc fields are zeroed so amounts from
                // the previous order do not carry into this one.
                total = rate;
                discountedtotal = 0;
                calTaxAmt = 0;
                nontax = 0;
                calVAT = 0;
                calVAT1 = 0;
                calVAT2 = 0;

                // Any cumtype other than "Percentage" skips the split, leaving the taxable amount
                // and tax at 0.
                if (cumtype == "Percentage")
                {
                    // "On Value": Extra on a payment of 1000 at 12% gives taxable 1000 and tax
                    // 120, and Inclusive on 1120 gives taxable 1120 / 112 × 100 = 1000 and tax
                    // 120. Cess is taken on the whole total in both cases.
                    if (taxon == "On Value")
                    {

                        if (stax == "Extra")
                        {
                            calTaxAmt = total;
                            calVAT = (total * vat / 100);
                            cessamt = total * cessper / 100;
                        }
                        if (stax == "Inclusive")
                        {
                            calTaxAmt = ((total / (100 + vat + cessper)) * 100);
                            calVAT = (calTaxAmt * vat / 100);
                            cessamt = total * cessper / 100;
                        }

                    }

                    // "On Discounted Value" takes caldiscount off the total first and then splits
                    // as above, with cess on the taxable amount.
                    if (taxon == "On Discounted Value")
                    {
                        if (stax == "Extra")
                        {
                            calTaxAmt = total - caldiscount;
                            calVAT = (calTaxAmt * vat / 100);
                            cessamt = calTaxAmt * cessper / 100;
                        }
                        if (stax == "Inclusive")
                        {
                            discountedtotal = total - caldiscount;
                            calTaxAmt = ((discountedtotal / (100 + vat + cessper)) * 100);
                            calVAT = (calTaxAmt * vat / 100);
                            cessamt = calTaxAmt * cessper / 100;
                        }
                    }
                    // Compound rate from GetGST: vat1 and vat2 are applied separately to the same
                    // base, and in the Extra cases the total tax is the sum of the two parts each
                    // rounded to 2 places, e.g. 6% and 6% of 1000 give 60 and 60, tax 120.
                    if (taxon == "On Tax")
                    {
                        if (taxon1 == "On Value")
                        {
                            if (stax == "Extra")
                            {
                                calTaxAmt = total;
                                calVAT1 = (calTaxAmt * vat1 / 100);
                                calVAT2 = (calTaxAmt * vat2 / 100);
                                cessamt = (calTaxAmt * cessper / 100);
                                calVAT = Math.Round(calVAT1, 2, MidpointRounding.ToEven) + Math.Round(calVAT2, 2, MidpointRounding.ToEven);
                            }
                            if (stax == "Inclusive")
                            {
                                // Inclusive on value: 1120 at 6% + 6% gives taxable 1000 and parts
                                // 60 and 60; these stay unrounded here and the insert rounds each
                                // value when storing it.
                                calTaxAmt = ((total / (100 + vat + cessper)) * 100);
                                calVAT = (calTaxAmt * vat / 100);
                                calVAT1 = (calTaxAmt * vat1 / 100);
                                calVAT2 = (calTaxAmt * vat2 / 100);
                                cessamt = (calTaxAmt * cessper / 100);
                            }
                        }
                        if (taxon1 == "On Discounted Value")
                        {
                            if (stax == "Extra")
                            {
                                calTaxAmt = total - caldiscount;
                                calVAT1 = (calTaxAmt * vat1 / 100);
                                calVAT2 = (calTaxAmt * vat2 / 100);
                                cessamt = (calTaxAmt * cessper / 100);
                                calVAT = Math.Round(calVAT1, 2, MidpointRounding.ToEven) + Math.Round(calVAT2, 2, MidpointRounding.ToEven);
                            }
                            // Inclusive on discounted value recomputes the taxable amount as the
                            // rounded total minus the rounded parts, so stored taxable plus tax
                            // equals the payment: 1000 at 6% + 6% gives parts of 53.5714… rounded
                            // to 53.57 each, taxable 1000 − 107.14 = 892.86, tax 107.14.
                            if (stax == "Inclusive")
                            {
                                discountedtotal = total - caldiscount;
                                calTaxAmt = ((discountedtotal / (100 + vat + cessper)) * 100);
                                calVAT1 = (calTaxAmt * vat1 / 100);
                                calVAT2 = (calTaxAmt * vat2 / 100);
                                calTaxAmt = Math.Round(discountedtotal, 2, MidpointRounding.ToEven) - (Math.Round(calVAT1, 2, MidpointRounding.ToEven) + Math.Round(calVAT2, 2, MidpointRounding.ToEven));
                                calVAT = Math.Round(calVAT1, 2, MidpointRounding.ToEven) + Math.Round(calVAT2, 2, MidpointRounding.ToEven);
                                cessamt = (calTaxAmt * cessper / 100);
                            }
                        }
                    }
                }

                // An Inclusive line totals taxable plus tax plus cess, e.g. 1000 + 120 + 0 =
                // 1120.00; an Extra line totals payment minus discount plus tax plus cess, e.g.
                // 1000 − 0 + 120 + 0 = 1120.00. subvalue1 keeps that total as text with two
                // decimals.
                if (stax == "Inclusive")
                {
                    value = calTaxAmt + calVAT + cessamt;
                    subvalue1 = value.ToString("0.00");
                }
                else
                {
                    value = total - caldiscount + calVAT + cessamt;
                    subvalue1 = value.ToString("0.00");
                }

                // A non-taxable structure moves the base to NONTAXAMT and zeroes TAXABLEAMT, e.g.
                // 500 with no tax stores 0 taxable and 500 non-taxable; any other Tax_Type keeps
                // both as calculated.
                if (Structaxtype.Equals("T-Taxable"))
                {
                    nontax = 0;
                }
                if (Structaxtype.Equals("N-NonTaxable"))
                {
                    nontax = calTaxAmt;
                    calTaxAmt = 0;
                }

                // One row per order: PRICE and MRP both take the payment text, TAX the total rate,
                // and SGST and CGST the two compound parts. Amounts are rounded to 2 places with
                // ties to even (0.125 becomes 0.12, 0.375 becomes 0.38), and discount figures go
                // in as text with two decimals.
                string sqlINSBill = "insert into TELRONO_BILL(BILLPREFIX,BILLNO,BILLDATE,ORDERID,ORDERDATE,PATEINTID,BILLSTATE,PRODUCTNAME,SHORTNAME,PRICE,MRP,QUANTITY,TAXCODE,TAX,DISCPER,DISCAMT,TAXABLEAMT,NONTAXAMT,GST,SGST,SGST_VAL,CGST,CGST_VAL,CESSPER,CESSAMT,STATUS,SESSION,SUBFIRM,FIRM) values(@BILLPREFIX,@BILLNO,@BILLDATE,@ORDERID,@ORDERDATE,@PATEINTID,@BILLSTATE,@PRODUCTNAME,@SHORTNAME,@PRICE,@MRP,@QUANTITY,@TAXCODE,@TAX,@DISCPER,@DISCAMT,@TAXABLEAMT,@NONTAXAMT,@GST,@SGST,@SGST_VAL,@CGST,@CGST_VAL,@CESSPER,@CESSAMT,@STATUS,@SESSION,@SUBFIRM,@FIRM)";
                cmd = new SqlCommand(sqlINSBill, con);
                cmd.Parameters.AddWithValue("@BILLPREFIX", seriesprefix);
                cmd.Parameters.AddWithValue("@BILLNO", billno);
                // BILLDATE is parsed from the bill date picker's text and ORDERDATE from the
                // booked date text read in BILLSAVE, both with the current culture, so both have
                // to round-trip through it.
                cmd.Parameters.AddWithValue("@BILLDATE", Convert.ToDateTime(dateBILL.Text));
                cmd.Parameters.AddWithValue("@ORDERID", oid);
                cmd.Parameters.AddWithValue("@ORDERDATE", Convert.ToDateTime(bkddate));
                cmd.Parameters.AddWithValue("@PATEINTID", pid);
                cmd.Parameters.AddWithValue("@BILLSTATE", state);
                cmd.Parameters.AddWithValue("@PRODUCTNAME", prodname);
                cmd.Parameters.AddWithValue("@SHORTNAME", shortname);
                cmd.Parameters.AddWithValue("@PRICE", pmt);
                cmd.Parameters.AddWithValue("@MRP", pmt);
                cmd.Parameters.AddWithValue("@QUANTITY", quantity);
                cmd.Parameters.AddWithValue("@TAXCODE", currtaxcode);
                cmd.Parameters.AddWithValue("@TAX", vat);
                cmd.Parameters.AddWithValue("@DISCPER", discount1.ToString("0.00"));
                cmd.Parameters.AddWithValue("@DISCAMT", caldiscount.ToString("0.00"));
                cmd.Parameters.AddWithValue("@TAXABLEAMT", Math.Round(calTaxAmt, 2, MidpointRounding.ToEven));
                cmd.Parameters.AddWithValue("@NONTAXAMT", Math.Round(nontax, 2, MidpointRounding.ToEven));
                cmd.Parameters.AddWithValue("@GST", Math.Round(calVAT, 2, MidpointRounding.ToEven));
                cmd.Parameters.AddWithValue("@SGST", vat1);
                cmd.Parameters.AddWithValue("@SGST_VAL", Math.Round(calVAT1, 2, MidpointRounding.ToEven));
                cmd.Parameters.AddWithValue("@CGST", vat2);
                cmd.Parameters.AddWithValue("@CGST_VAL", Math.Round(calVAT2, 2, MidpointRounding.ToEven));
                cmd.Parameters.AddWithValue("@CESSPER", cessper);
                cmd.Parameters.AddWithValue("@CESSAMT", Math.Round(cessamt, 2, MidpointRounding.ToEven));
                // Rows written here always carry the status "COMPLETED".
                cmd.Parameters.AddWithValue("@STATUS", "COMPLETED");
                cmd.Parameters.AddWithValue("@SESSION", session);
                // The bill is stamped with the sub-firm, firm and session used for the series
                // lookup, which the later-bill check in btnUPDATEBILL_Click filters on.
                cmd.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                cmd.Parameters.AddWithValue("@FIRM", organization);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                billgen = "N";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                billgen = "N";
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Saves every row as UPDATE does, billing the qualifying rows first. It refuses when this
        /// session, sub-firm and firm already have a bill dated after the chosen bill date: with a
        /// bill on day 10, day 9 is refused while day 10 is allowed. A row is billed only when its
        /// PAYMENT cell is filled, its BILL tick (17) is set and its status is CONFIRM, and a
        /// successful bill sets the order's BILLGEN to "Y" and BILLSTATUS to "COMPLETED".
        /// </summary>
        private void btnUPDATEBILL_Click(object sender, EventArgs e)
        {
             try
            {
                // Opened by hand because ExecuteReader needs an open connection, whereas the
                // adapters open and close it themselves.
                con.Open();

                cmd = new SqlCommand("select BILLNO from TELRONO_BILL where BILLDATE>@SELECTDATE and SESSION=@SESSION and SUBFIRM=@SUBFIRM and FIRM=@FIRM", con);
                cmd.Parameters.AddWithValue("@SELECTDATE", Convert.ToDateTime(dateBILL.Text));
                cmd.Parameters.AddWithValue("@SESSION", session);
                cmd.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                cmd.Parameters.AddWithValue("@FIRM", organization);

                readBILL = cmd.ExecuteReader();
                // HasRows is read before Close, since closing the connection also closes the
                // reader.
                bool laterBillExists = readBILL != null && readBILL.HasRows;
                con.Close();

                if (laterBillExists)
                {
                    // On refusal nothing is saved, not even the row edits, and the grid keeps its
                    // ticks.
                    MessageBox.Show("OOPS....YOU CAN'T GENERATE BILL ON THESE DATE...");
                }
                else
                {
                    for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                    {
                        // The checks read the grid as shown: cell 11 Payment, cell 17 the BILL
                        // tick and cell 15 the status combo.
                        if (!String.IsNullOrEmpty(dgvCOSTATUS.Rows[i].Cells[11].FormattedValue.ToString()) && Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[17].Value) && dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString().Equals("CONFIRM"))
                        {
                            // billgen goes back to "Y" for each qualifying row, because a failed
                            // row leaves it at "N", which would otherwise block every later bill.
                            billgen = "Y";
                            billstatus = "COMPLETED";
                            // Cell 5 (State) steers the GST prefix choice and cell 11 (Payment) is
                            // the amount to bill.
                            BILLSAVE(dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString(), dgvCOSTATUS.Rows[i].Cells[5].FormattedValue.ToString(), dgvCOSTATUS.Rows[i].Cells[11].FormattedValue.ToString());

                            if (billgen == "Y")
                            {
                                String sqlBILL = "update TELRONO_ORDER set BILLGEN=@BILLGEN,BILLSTATUS=@BILLSTATUS where OrderId=@OrderId";
                                cmd = new SqlCommand(sqlBILL, con);
                                cmd.Parameters.AddWithValue("@BILLGEN", billgen);
                                cmd.Parameters.AddWithValue("@BILLSTATUS", billstatus);
                                cmd.Parameters.AddWithValue("@OrderId", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                        }
                        // This update runs for every row, billed or not, after any billing, so a
                        // row whose bill a helper's catch refused still has its edits saved.
                        if (String.IsNullOrEmpty(dgvCOSTATUS.Rows[i].Cells[9].FormattedValue.ToString()))
                        {
                            pdate = "";
                        }
                        else
                        {
                            pdate = date;
                        }
                        string sqlUP = "update TELRONO_ORDER set Barcode=@Barcode,Payment=@Payment,CRemark=@CRemark,BookedStatus=@BookedStatus,PaymentDate=@PaymentDate,FPMTDATE=@FPMTDATE where OrderId=@OrderId";
                        cmd = new SqlCommand(sqlUP, con);
                        cmd.Parameters.AddWithValue("@Barcode", dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString());
                        cmd.Parameters.AddWithValue("@Payment", dgvCOSTATUS.Rows[i].Cells[11].FormattedValue.ToString());
                        cmd.Parameters.AddWithValue("@CRemark", dgvCOSTATUS.Rows[i].Cells[12].FormattedValue.ToString());
                        cmd.Parameters.AddWithValue("@BookedStatus", dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString());
                        cmd.Parameters.AddWithValue("@PaymentDate", pdate);
                        cmd.Parameters.AddWithValue("@FPMTDATE", Convert.ToDateTime(date));
                        cmd.Parameters.AddWithValue("@OrderId", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();


                    }
                    // SMS and the success message follow only when the date check passed and the
                    // rows were saved.
                    if (smssend == "Y")
                    {
                        for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[16].Value))
                            {
                                if (dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString().Equals("CONFIRM") && !String.IsNullOrEmpty(dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString()))
                                {
                                    smobno = dgvCOSTATUS.Rows[i].Cells[8].FormattedValue.ToString();
                                    sorderid = dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString();
                                    sbarcode = dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString();
                                    SMSCONFIRM.SendSms(smobno, sorderid, date, sbarcode);
                                }
                                if (dgvCOSTATUS.Rows[i].Cells[15].FormattedValue.ToString().Equals("RETURN"))
                                {
                                    smobno = dgvCOSTATUS.Rows[i].Cells[8].FormattedValue.ToString();
                                    sorderid = dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString();
                                    sbarcode = dgvCOSTATUS.Rows[i].Cells[10].FormattedValue.ToString();
                                    SMSRETURN.SendSms(smobno, sorderid, date, sbarcode);
                                }
                            }
                        }
                    }
                    MessageBox.Show("ORDER STATUS UPDATED SUCCESSFULLY");
                    UOGVBIND();
                    txtSEARCH.Text = "";
                    txtSEARCH.Focus();
                }

            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }

        }
        /// <summary>
        /// Prints the VPP report for the orders ticked in column 18, gathering each order's patient
        /// and order address fields, amount, payment and barcode into one table. Ticks are cleared
        /// as rows are gathered, before printing, so a print failure leaves them cleared. With no
        /// ticked row the table stays empty and nothing is printed.
        /// </summary>
        private void btnVPPPRINT_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument cryRpt = new ReportDocument();
                dt = new DataTable();
                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[18].Value))
                    {
                        string strQuery = "SELECT TELRONO_PATEINT.PinCode, TELRONO_PATEINT.District, TELRONO_PATEINT.Post, TELRONO_PATEINT.Tehsil, TELRONO_PATEINT.State,TELRONO_ORDER.PinCode as POPinCode, TELRONO_ORDER.District as PODistrict, TELRONO_ORDER.Post as POPost, TELRONO_ORDER.Tehsil as POTehsil, TELRONO_ORDER.State as POState,TELRONO_ORDER.Amount,TELRONO_ORDER.Payment,TELRONO_ORDER.Barcode FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                        // dt is created once, so each Fill appends; the report is reloaded and
                        // rebound each pass and ends bound to the full table.
                        da.Fill(dt);
                        cryRpt.Load("C:\\AYURVEDAREPORTS\\VPPPRINT.rpt");
                        cryRpt.SetDataSource(dt);
                        dgvCOSTATUS.Rows[i].Cells[18].Value = false;
                    }


                }
                // Prints only when at least one ticked order was found; otherwise the report was
                // never loaded and nothing is sent.
                if (dt.Rows.Count > 0)
                {
                    PrintDocument pd = new PrintDocument();
                    cryRpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;

                    cryRpt.PrintToPrinter(copies, true, 0, 0);
                    cryRpt.Close();
                    cryRpt.Dispose();

                }

            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }

        }

        /// <summary>
        /// Gathers and prints exactly as VPP PRINT does, then exports the same report to a PDF
        /// named VPPPRINT.pdf in the VPPPATH folder.
        /// </summary>
        private void btnVPPIMPORT_Click(object sender, EventArgs e)
        {

            try
            {
                ReportDocument cryRpt = new ReportDocument();
                dt = new DataTable();
                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[18].Value))
                    {
                        string strQuery = "SELECT TELRONO_PATEINT.PinCode, TELRONO_PATEINT.District, TELRONO_PATEINT.Post, TELRONO_PATEINT.Tehsil, TELRONO_PATEINT.State,TELRONO_ORDER.PinCode as POPinCode, TELRONO_ORDER.District as PODistrict, TELRONO_ORDER.Post as POPost, TELRONO_ORDER.Tehsil as POTehsil, TELRONO_ORDER.State as POState,TELRONO_ORDER.Amount,TELRONO_ORDER.Payment,TELRONO_ORDER.Barcode FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                        da.Fill(dt);
                        cryRpt.Load("C:\\AYURVEDAREPORTS\\VPPPRINT.rpt");
                        cryRpt.SetDataSource(dt);
                        dgvCOSTATUS.Rows[i].Cells[18].Value = false;
                    }


                }
                if (dt.Rows.Count > 0)
                {
                    PrintDocument pd = new PrintDocument();
                    cryRpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;

                    cryRpt.PrintToPrinter(copies, true, 0, 0);
                    DiskFileDestinationOptions ObjDfo = new DiskFileDestinationOptions();
                    PdfRtfWordFormatOptions ObjDFOption = new PdfRtfWordFormatOptions();
                    // The file name is appended to VPPPATH as it stands, so the setting needs a
                    // trailing backslash: "X:\Out\" gives "X:\Out\VPPPRINT.pdf", while "X:\Out"
                    // gives "X:\OutVPPPRINT.pdf".
                    ObjDfo.DiskFileName = path + "VPPPRINT.pdf";
                    ExportOptions ObjExpOption = cryRpt.ExportOptions;
                    ObjExpOption.ExportDestinationType = ExportDestinationType.DiskFile;
                    ObjExpOption.ExportFormatType = ExportFormatType.PortableDocFormat;
                    ObjExpOption.DestinationOptions = ObjDfo;
                    ObjExpOption.FormatOptions = ObjDFOption;
                    // The export runs after printing, so a print failure skips the PDF too, with
                    // the ticks already cleared.
                    cryRpt.Export();
                    cryRpt.Close();
                    cryRpt.Dispose();

                }

            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }


        /// <summary>
        /// Prints the VPP report for ticked rows and then writes them to the detail workbook
        /// through GENERATEEXCEL. Unlike the other VPP buttons, its loop leaves the ticks set, and
        /// GENERATEEXCEL needs them: it picks rows by the same column-18 ticks and clears them
        /// afterwards.
        /// </summary>
        private void btnVPPDETAILPRINT_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument cryRpt = new ReportDocument();
                ReportDocument cryRpt1 = new ReportDocument();
                dt = new DataTable();
                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[18].Value))
                    {
                        string strQuery = "SELECT TELRONO_PATEINT.PinCode, TELRONO_PATEINT.District, TELRONO_PATEINT.Post, TELRONO_PATEINT.Tehsil, TELRONO_PATEINT.State,TELRONO_ORDER.PinCode as POPinCode, TELRONO_ORDER.District as PODistrict, TELRONO_ORDER.Post as POPost, TELRONO_ORDER.Tehsil as POTehsil, TELRONO_ORDER.State as POState,TELRONO_ORDER.Amount,TELRONO_ORDER.Payment,TELRONO_ORDER.Barcode FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                        da.Fill(dt);
                        cryRpt.Load("C:\\AYURVEDAREPORTS\\VPPPRINT.rpt");
                        cryRpt.SetDataSource(dt);
                        // A second report is loaded and bound to the same table; only the first
                        // one is sent to the printer.
                        cryRpt1.Load("C:\\AYURVEDAREPORTS\\VPPDETAIL.rpt");
                        cryRpt1.SetDataSource(dt);
                    }


                }
                if (dt.Rows.Count > 0)
                {
                    PrintDocument pd = new PrintDocument();
                    cryRpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;

                    cryRpt.PrintToPrinter(copies, true, 0, 0);
                    // Runs only after printing succeeds; an exception while printing skips it and
                    // leaves the ticks set.
                    GENERATEEXCEL();
                    
                    cryRpt.Close();
                    cryRpt.Dispose();
                    cryRpt1.Close();
                    cryRpt1.Dispose();

                }

            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Writes the ticked orders to Excel in two steps: it first rebuilds a template workbook
        /// with a styled header row, then creates a dated output file from that template and fills
        /// one row per ticked order from row 2 down. Both files live in the VPPPATH folder; the
        /// template is replaced on every run, and an output file already made the same day is
        /// replaced too.
        /// </summary>
        private void GENERATEEXCEL()
        {
            try
            {
                // CreateDirectory makes the folder and any missing parents, and does nothing when
                // it already exists.
                Directory.CreateDirectory(path);
                DirectoryInfo dir = new DirectoryInfo(path);
                if (!dir.Exists)
                {
                    MessageBox.Show("Output Directory doesn't Exist.Please Create Directory on this location");
                }
                FileInfo file = new FileInfo(dir.FullName + @"\TVPPDETAIL.xlsx");
                // The old template is deleted first, because opening it again would load its
                // existing VPPDETAIL sheet, and adding a sheet with the same name throws.
                if (file.Exists)
                {
                    file.Delete();
                    file = new FileInfo(dir.FullName + @"\TVPPDETAIL.xlsx");
                }
                using (ExcelPackage package = new ExcelPackage(file))
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("VPPDETAIL");
                    worksheet.Cells[1, 1].Value = "Order Id";
                    worksheet.Cells[1, 2].Value = "Booked Date";
                    worksheet.Cells[1, 3].Value = "Pateint Name";
                    worksheet.Cells[1, 4].Value = "PinCode";
                    worksheet.Cells[1, 5].Value = "Post Office";
                    worksheet.Cells[1, 6].Value = "District";
                    worksheet.Cells[1, 7].Value = "State";
                    worksheet.Cells[1, 8].Value = "Amount";
                    worksheet.Cells[1, 9].Value = "BarCode";

                    // Styles the nine header cells: bold black text on a solid azure fill.
                    using (ExcelRange Rng = worksheet.Cells[1, 1, 1, 9])
                    {
                        Rng.Style.Font.Bold = true;
                        Rng.Style.Fill.PatternType = ExcelFillStyle.Solid;                      //Set Pattern for the background to Solid
                        Rng.Style.Fill.BackgroundColor.SetColor(Color.Azure);
                        Rng.Style.Font.Color.SetColor(Color.Black);
                    }
                    // Excel header codes give size 24, underline and bold Arial for the title; the
                    // footer shows page numbers, sheet name and file path through the library's
                    // field codes.
                    worksheet.HeaderFooter.OddHeader.CenteredText = "&24&U&\"Arial,Regular Bold\" VPP Detail";
                    worksheet.HeaderFooter.OddFooter.RightAlignedText = string.Format("Page {0} of {1}", ExcelHeaderFooter.PageNumber, ExcelHeaderFooter.NumberOfPages);
                    worksheet.HeaderFooter.OddFooter.CenteredText = ExcelHeaderFooter.SheetName;
                    worksheet.HeaderFooter.OddFooter.LeftAlignedText = ExcelHeaderFooter.FilePath + ExcelHeaderFooter.FileName;
                    package.Workbook.Properties.Title = "VPPDETAIL";
                    package.Workbook.Properties.Author = "IXRORIO";
                    package.Workbook.Properties.Comments = "This excel sheet for VPP Detail";
                    package.Workbook.Properties.Company = "TELRONO";                    
                    package.Save();
                }
                // l counts data rows across all ticked orders, and each row goes to sheet row l +
                // 2, below the header.
                l = 0;
                DirectoryInfo dir1 = new DirectoryInfo(path);
                if (!dir1.Exists)
                {
                    MessageBox.Show("First click on a Blank Format then click on Import");
                }
                FileInfo file1 = new FileInfo(dir1.FullName + @"\TVPPDETAIL.xlsx");
                // The output name carries today's date in "dd MMMM yyyy" form, giving one file per
                // day; an earlier file from the same day is deleted and rebuilt.
                FileInfo file2 = new FileInfo(dir1.FullName + @"\FVPPDETAIL" + System.DateTime.Now.ToString("dd MMMM yyyy") + ".xls");
                if (file2.Exists)
                {
                    file2.Delete();
                    file2 = new FileInfo(dir1.FullName + @"\FVPPDETAIL" + System.DateTime.Now.ToString("dd MMMM yyyy") + ".xls");
                }
                // The new package starts from the template file, so the header row and page setup
                // come from the template saved above.
                ExcelPackage package1 = new ExcelPackage(file2, file1);

                for (k = 0; k < dgvCOSTATUS.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[k].Cells[18].Value))
                    {
                        // The nine selected columns line up with the nine header cells in order.
                        string strQuery = "SELECT TELRONO_ORDER.OrderId, TELRONO_ORDER.BookedDate, TELRONO_PATEINT.PateintName, TELRONO_ORDER.PinCode, TELRONO_ORDER.Post, TELRONO_ORDER.District, TELRONO_ORDER.State,TELRONO_ORDER.Amount,TELRONO_ORDER.Barcode FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[k].Cells[0].FormattedValue.ToString());
                        ds = new DataSet();
                        da.Fill(ds);
                        ExcelWorksheet worksheet1 = package1.Workbook.Worksheets[1];
                        for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            for (j = 0; j <= ds.Tables[0].Columns.Count - 1; j++)
                            {
                                // Every value is written as text through ToString, so dates and
                                // amounts land as strings and NULL becomes an empty cell.
                                data = ds.Tables[0].Rows[i].ItemArray[j].ToString();

                                worksheet1.Cells[l + 2, j + 1].Value = data;
                            }
                            l = l + 1;  // to start from 2nd Line
                        }
                        worksheet1.View.PageLayoutView = false;
                    }
                    // The tick is cleared on every row, ticked or not, once it has been read.
                    dgvCOSTATUS.Rows[k].Cells[18].Value = false;
                }
                package1.Save();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
                // Any non-SQL failure, such as the output file being locked by another program,
                // shows this fixed text instead of the exception's own message.
                MessageBox.Show("Excel Sheet might be open");
            }
            finally
            {
                con.Close();
            }


        }

        private void txtSEARCH_KeyUp(object sender, KeyEventArgs e)
        {

            try
            {
                // The grid is cleared first, so a term that matches no order leaves it empty.
                dgvCOSTATUS.DataSource = null;
                if (cmbFILTER.Text.Equals("ALL"))
                {
                    String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where (TELRONO_ORDER.OrderId like '%' + @SearchTerm + '%' or TELRONO_ORDER.Barcode like '%' + @SearchTerm + '%' or TELRONO_PATEINT.PateintName like '%' + @SearchTerm + '%' or TELRONO_PATEINT.MobileNo like '%' + @SearchTerm + '%' or TELRONO_ORDER.PinCode like '%' + @SearchTerm + '%' or @SearchTerm = '') and  BookedStatus<>'PENDING' and BookedStatus<>'BOOKED' and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103)" + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                    da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@SearchTerm", txtSEARCH.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                    da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                    dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        dgvCOSTATUS.AutoGenerateColumns = false;
                        dgvCOSTATUS.Columns[0].Name = "OrderId";
                        dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                        dgvCOSTATUS.Columns[1].Name = "PateintName";
                        dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                        dgvCOSTATUS.Columns[2].Name = "PinCode";
                        dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                        dgvCOSTATUS.Columns[3].Name = "Post";
                        dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                        dgvCOSTATUS.Columns[4].Name = "District";
                        dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                        dgvCOSTATUS.Columns[5].Name = "State";
                        dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                        dgvCOSTATUS.Columns[6].Name = "Medicine";
                        dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                        dgvCOSTATUS.Columns[7].Name = "Amount";
                        dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                        dgvCOSTATUS.Columns[8].Name = "MobileNo";
                        dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                        dgvCOSTATUS.Columns[9].Name = "BookedDate";
                        dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";

                        dgvCOSTATUS.Columns[10].Name = "Barcode";
                        dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                        dgvCOSTATUS.Columns[11].Name = "Payment";
                        dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                        dgvCOSTATUS.Columns[12].Name = "CRemark";
                        dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                        dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                        dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                        dgvCOSTATUS.Columns[14].Name = "POSTBY";
                        dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                        dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                        dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                        dgvCOSTATUS.DataSource = dt;
                        dgvCOSTATUS.ClearSelection();
                    }
                }
                else
                {
                    // Same search with an exact match on the chosen status.
                    String sql = "select TELRONO_ORDER.OrderId,TELRONO_PATEINT.PateintName+' '+TELRONO_PATEINT.PateintCO as PateintName,TELRONO_ORDER.PinCode,TELRONO_ORDER.Post,TELRONO_ORDER.District,TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.CRemark from TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where (TELRONO_ORDER.OrderId like '%' + @SearchTerm + '%' or TELRONO_ORDER.Barcode like '%' + @SearchTerm + '%' or TELRONO_PATEINT.PateintName like '%' + @SearchTerm + '%' or TELRONO_PATEINT.MobileNo like '%' + @SearchTerm + '%' or TELRONO_ORDER.PinCode like '%' + @SearchTerm + '%' or @SearchTerm = '') and  TELRONO_ORDER.BookedStatus=@BookedStatus and TELRONO_ORDER.BookedDate between Convert(DateTime,@FROMDATE,103) and Convert(DateTime,@TODATE,103)" + " order by LEFT(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId)-1), CONVERT(INT,SUBSTRING(TELRONO_ORDER.OrderId,PATINDEX('%[0-9]%',TELRONO_ORDER.OrderId),LEN(TELRONO_ORDER.OrderId)))";
                    da = new SqlDataAdapter(sql, con);
                    da.SelectCommand.Parameters.AddWithValue("@SearchTerm", txtSEARCH.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@BookedStatus", cmbFILTER.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@FROMDATE", dateFROM.Text);
                    da.SelectCommand.Parameters.AddWithValue("@TODATE", dateTO.Text);
                    dt = new DataTable();
                    da.Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        dgvCOSTATUS.AutoGenerateColumns = false;
                        dgvCOSTATUS.Columns[0].Name = "OrderId";
                        dgvCOSTATUS.Columns[0].DataPropertyName = "OrderId";

                        dgvCOSTATUS.Columns[1].Name = "PateintName";
                        dgvCOSTATUS.Columns[1].DataPropertyName = "PateintName";

                        dgvCOSTATUS.Columns[2].Name = "PinCode";
                        dgvCOSTATUS.Columns[2].DataPropertyName = "PinCode";

                        dgvCOSTATUS.Columns[3].Name = "Post";
                        dgvCOSTATUS.Columns[3].DataPropertyName = "Post";

                        dgvCOSTATUS.Columns[4].Name = "District";
                        dgvCOSTATUS.Columns[4].DataPropertyName = "District";

                        dgvCOSTATUS.Columns[5].Name = "State";
                        dgvCOSTATUS.Columns[5].DataPropertyName = "State";

                        dgvCOSTATUS.Columns[6].Name = "Medicine";
                        dgvCOSTATUS.Columns[6].DataPropertyName = "Medicine";

                        dgvCOSTATUS.Columns[7].Name = "Amount";
                        dgvCOSTATUS.Columns[7].DataPropertyName = "Amount";

                        dgvCOSTATUS.Columns[8].Name = "MobileNo";
                        dgvCOSTATUS.Columns[8].DataPropertyName = "MobileNo";

                        dgvCOSTATUS.Columns[9].Name = "BookedDate";
                        dgvCOSTATUS.Columns[9].DataPropertyName = "BookedDate";

                        dgvCOSTATUS.Columns[10].Name = "Barcode";
                        dgvCOSTATUS.Columns[10].DataPropertyName = "Barcode";

                        dgvCOSTATUS.Columns[11].Name = "Payment";
                        dgvCOSTATUS.Columns[11].DataPropertyName = "Payment";

                        dgvCOSTATUS.Columns[12].Name = "CRemark";
                        dgvCOSTATUS.Columns[12].DataPropertyName = "CRemark";

                        dgvCOSTATUS.Columns[13].Name = "PAYMENTTYPE";
                        dgvCOSTATUS.Columns[13].DataPropertyName = "PAYMENTTYPE";

                        dgvCOSTATUS.Columns[14].Name = "POSTBY";
                        dgvCOSTATUS.Columns[14].DataPropertyName = "POSTBY";
                        dgvCOSTATUS.Columns[15].Name = "BookedStatus";
                        dgvCOSTATUS.Columns[15].DataPropertyName = "BookedStatus";

                        dgvCOSTATUS.DataSource = dt;
                        dgvCOSTATUS.ClearSelection();
                    }
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Clicking the BILL tick (17) looks up the order's BILLGEN. When it is already "Y", the
        /// click's pending edit is committed, then the cell is made read-only and unticked, so that
        /// order cannot be picked for billing from this row until the grid is rebound.
        /// </summary>
        private void dgvCOSTATUS_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string oid="";

                if (e.ColumnIndex==17)
                {
                oid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();

                    da = new SqlDataAdapter("select BILLGEN from TELRONO_ORDER where OrderId = @OrderId", con);
                    da.SelectCommand.Parameters.AddWithValue("@OrderId", oid);
                    dsBILLGEN = new DataSet();
                    da.Fill(dsBILLGEN, "TELRONO_ORDER");
                    if (dsBILLGEN.Tables["TELRONO_ORDER"].Rows.Count > 0)
                    {
                        if (dsBILLGEN.Tables["TELRONO_ORDER"].Rows[0]["BILLGEN"].ToString().Equals("Y"))
                        {
                            // Committing first stops the edit in progress from replacing the false
                            // set below.
                            dgvCOSTATUS.EndEdit();
                            dgvCOSTATUS.Rows[e.RowIndex].Cells[17].ReadOnly=true;
                            dgvCOSTATUS.Rows[e.RowIndex].Cells[17].Value = false;
                        }
                    }
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Collects the orders ticked in the Complain column (19) only to learn whether any exist;
        /// GENERATECOMPLAINEXCEL runs its own query per ticked row and writes the workbook. With no
        /// tick, nothing is written and the ticks stay as they are.
        /// </summary>
        private void btnComplain_Click(object sender, EventArgs e)
        {
            try
            {
                dt = new DataTable();
                for (i = 0; i < dgvCOSTATUS.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[i].Cells[19].Value))
                    {
                        string strQuery = "SELECT TELRONO_PATEINT.PinCode, TELRONO_PATEINT.District, TELRONO_PATEINT.Post, TELRONO_PATEINT.Tehsil, TELRONO_PATEINT.State,TELRONO_ORDER.PinCode as POPinCode, TELRONO_ORDER.District as PODistrict, TELRONO_ORDER.Post as POPost, TELRONO_ORDER.Tehsil as POTehsil, TELRONO_ORDER.State as POState,TELRONO_ORDER.Amount,TELRONO_ORDER.Payment,TELRONO_ORDER.Barcode FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[i].Cells[0].FormattedValue.ToString());
                        da.Fill(dt);
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    GENERATECOMPLAINEXCEL();
                }
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Same two-step workbook build as GENERATEEXCEL, but in the COMPPATH folder, with eighteen
        /// columns per order and the Complain ticks (19) selecting rows and then being cleared.
        /// Failures here show the exception's own message.
        /// </summary>
        private void GENERATECOMPLAINEXCEL()
        {
            try
            {
                Directory.CreateDirectory(comppath);
                DirectoryInfo dir = new DirectoryInfo(comppath);
                if (!dir.Exists)
                {
                    MessageBox.Show("Output Directory doesn't Exist.Please Create Directory on this location");
                }
                // The template is deleted and rebuilt on each run so that adding the
                // COMPLAINDETAIL sheet does not meet an existing one.
                FileInfo file = new FileInfo(dir.FullName + @"\TCOMPLAINDETAIL.xlsx");
                if (file.Exists)
                {
                    file.Delete();
                    file = new FileInfo(dir.FullName + @"\TCOMPLAINDETAIL.xlsx");
                }
                using (ExcelPackage package = new ExcelPackage(file))
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("COMPLAINDETAIL");
                    worksheet.Cells[1, 1].Value = "Order Id";
                    worksheet.Cells[1, 2].Value = "Pateint Name";
                    worksheet.Cells[1, 3].Value = "Address";
                    worksheet.Cells[1, 4].Value = "PinCode";
                    worksheet.Cells[1, 5].Value = "Post Office";
                    worksheet.Cells[1, 6].Value = "District";
                    worksheet.Cells[1, 7].Value = "State";
                    worksheet.Cells[1, 8].Value = "Medicine";
                    worksheet.Cells[1, 9].Value = "Amount";
                    worksheet.Cells[1, 10].Value = "Mobile No.";
                    worksheet.Cells[1, 11].Value = "Order Date";
                    worksheet.Cells[1, 12].Value = "Barcode";
                    worksheet.Cells[1, 13].Value = "Payment";
                    worksheet.Cells[1, 14].Value = "Remark";
                    worksheet.Cells[1, 15].Value = "Payment Type";
                    worksheet.Cells[1, 16].Value = "Post";
                    worksheet.Cells[1, 17].Value = "Status";
                    worksheet.Cells[1, 18].Value = "Bill";


                    using (ExcelRange Rng = worksheet.Cells[1, 1, 1, 18])
                    {
                        Rng.Style.Font.Bold = true;
                        Rng.Style.Fill.PatternType = ExcelFillStyle.Solid;                      //Set Pattern for the background to Solid
                        Rng.Style.Fill.BackgroundColor.SetColor(Color.Azure);
                        Rng.Style.Font.Color.SetColor(Color.Black);
                    }
                    worksheet.HeaderFooter.OddHeader.CenteredText = "&24&U&\"Arial,Regular Bold\" Complain Detail";
                    worksheet.HeaderFooter.OddFooter.RightAlignedText = string.Format("Page {0} of {1}", ExcelHeaderFooter.PageNumber, ExcelHeaderFooter.NumberOfPages);
                    worksheet.HeaderFooter.OddFooter.CenteredText = ExcelHeaderFooter.SheetName;
                    worksheet.HeaderFooter.OddFooter.LeftAlignedText = ExcelHeaderFooter.FilePath + ExcelHeaderFooter.FileName;
                    package.Workbook.Properties.Title = "COMPLAINDETAIL";
                    package.Workbook.Properties.Author = "IXRORIO";
                    package.Workbook.Properties.Comments = "This excel sheet for Complain Detail";
                    package.Workbook.Properties.Company = "TELRONO";
                    package.Save();
                }
                l = 0;
                DirectoryInfo dir1 = new DirectoryInfo(comppath);
                if (!dir1.Exists)
                {
                    MessageBox.Show("First click on a Blank Format then click on Import");
                }
                FileInfo file1 = new FileInfo(dir1.FullName + @"\TCOMPLAINDETAIL.xlsx");
                // The dated output replaces a file from the same day, as in GENERATEEXCEL.
                FileInfo file2 = new FileInfo(dir1.FullName + @"\FCOMPLAINDETAIL" + System.DateTime.Now.ToString("dd MMMM yyyy") + ".xls");
                if (file2.Exists)
                {
                    file2.Delete();
                    file2 = new FileInfo(dir1.FullName + @"\FCOMPLAINDETAIL" + System.DateTime.Now.ToString("dd MMMM yyyy") + ".xls");
                }
                ExcelPackage package1 = new ExcelPackage(file2, file1);

                for (k = 0; k < dgvCOSTATUS.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dgvCOSTATUS.Rows[k].Cells[19].Value))
                    {
                        // The eighteen columns match the header order. Address and Medicine each
                        // join two columns with a space, and under SQL Server's default setting a
                        // NULL in either part makes the whole value NULL, giving an empty cell.
                        string strQuery = "SELECT TELRONO_ORDER.OrderId, TELRONO_PATEINT.PateintName,TELRONO_ORDER.Address+' '+TELRONO_ORDER.Address2 as Address, TELRONO_ORDER.PinCode, TELRONO_ORDER.Post, TELRONO_ORDER.District, TELRONO_ORDER.State,TELRONO_ORDER.Medicine+' '+TELRONO_ORDER.ORDERNOTE as Medicine,TELRONO_ORDER.Amount,TELRONO_PATEINT.MobileNo,TELRONO_ORDER.BookedDate,TELRONO_ORDER.Barcode,TELRONO_ORDER.Payment,TELRONO_ORDER.CRemark,TELRONO_ORDER.PAYMENTTYPE,TELRONO_ORDER.POSTBY,TELRONO_ORDER.BookedStatus,TELRONO_ORDER.BILLGEN FROM TELRONO_ORDER INNER JOIN TELRONO_PATEINT ON TELRONO_ORDER.PateintId=TELRONO_PATEINT.PateintId where TELRONO_ORDER.OrderId=@OID";
                        da = new SqlDataAdapter(strQuery, con);
                        da.SelectCommand.Parameters.AddWithValue("@OID", dgvCOSTATUS.Rows[k].Cells[0].FormattedValue.ToString());
                        ds = new DataSet();
                        da.Fill(ds);
                        ExcelWorksheet worksheet1 = package1.Workbook.Worksheets[1];
                        for (i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            for (j = 0; j <= ds.Tables[0].Columns.Count - 1; j++)
                            {
                                data = ds.Tables[0].Rows[i].ItemArray[j].ToString();

                                worksheet1.Cells[l + 2, j + 1].Value = data;
                            }
                            l = l + 1;  // to start from 2nd Line
                        }
                        worksheet1.View.PageLayoutView = false;
                    }
                    dgvCOSTATUS.Rows[k].Cells[19].Value = false;
                }
                package1.Save();
            }
            catch (SqlException sqle)
            {
                MessageBox.Show(sqle.Message.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            finally
            {
                con.Close();
            }


        }
        /// <summary>
        /// Only Ctrl+C with no other modifier is matched, so Ctrl+Shift+C passes through; for user
        /// levels other than "Admin" and "T" the copy key is swallowed before the grid handles it.
        /// </summary>
        private void dgvCOSTATUS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                if (!userlevel.Equals("Admin") && !userlevel.Equals("T")) //by default which not allow to do that copy ctrl+c in grid type
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clicking a cell in the WhatsApp column (20) hands the row to one of three senders chosen
        /// by SMSTYPE: "1" uses GlobalDriver, "2" uses WHATSAPPBUSINESS with patient, medicine and
        /// the ini text fields, and anything else uses WHATSAPPAUTOMATION. CONFIRM rows need a
        /// barcode, RETURN rows are sent whatever their barcode, and rows with other statuses do
        /// nothing.
        /// </summary>
        private void dgvCOSTATUS_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(e.ColumnIndex==20)
                {

                if (dgvCOSTATUS.Rows[e.RowIndex].Cells[15].FormattedValue.ToString().Equals("CONFIRM") && !String.IsNullOrEmpty(dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString()))
                {
                    if (smstype == "1")
                    {
                        sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                        spateint = dgvCOSTATUS.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
                        smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                        sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                        GlobalDriver.SENDOSCMSG(smobno, sorderid, date, sbarcode);
                    }
                    else if (smstype == "2")
                    {
                        sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                        spateint = dgvCOSTATUS.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
                        smedicine = dgvCOSTATUS.Rows[e.RowIndex].Cells[6].FormattedValue.ToString();
                        smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                        sorderdate = dgvCOSTATUS.Rows[e.RowIndex].Cells[9].FormattedValue.ToString();
                        sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                        WHATSAPPBUSINESS.SENDOSCMSG(smobno, sorderid, spateint, date, smedicine, sbarcode, loctext, tradetext, queryno, website,defmsgtype,wappimgurl);
                    }
                    else
                    {
                        sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                        spateint = dgvCOSTATUS.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
                        smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                        sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                        WHATSAPPAUTOMATION.SENDOSCMSG(smobno, sorderid, date, sbarcode, loctext, tradetext, queryno, website,defmsgtype);
                    }
                    }
                    if (dgvCOSTATUS.Rows[e.RowIndex].Cells[15].FormattedValue.ToString().Equals("RETURN"))
                    {
                        if (smstype == "1")
                        {
                            smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                            sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                            sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                            GlobalDriver.SENDOSRMSG(smobno, sorderid, date, sbarcode);
                        }
                        else if (smstype=="2")
                        {
                            sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                            spateint = dgvCOSTATUS.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
                            smedicine = dgvCOSTATUS.Rows[e.RowIndex].Cells[6].FormattedValue.ToString();
                            smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                            sorderdate = dgvCOSTATUS.Rows[e.RowIndex].Cells[9].FormattedValue.ToString();
                            sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                            // For type "2" the return message gets the row's order date, where the
                            // confirm message gets the login date.
                            WHATSAPPBUSINESS.SENDOSRMSG(smobno, sorderid, spateint, sorderdate, smedicine, sbarcode, loctext, tradetext, queryno, website, defmsgtype, wappimgurl);
                        }
                    else
                    {
                        smobno = dgvCOSTATUS.Rows[e.RowIndex].Cells[8].FormattedValue.ToString();
                        sorderid = dgvCOSTATUS.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();
                        sbarcode = dgvCOSTATUS.Rows[e.RowIndex].Cells[10].FormattedValue.ToString();
                        WHATSAPPAUTOMATION.SENDOSRMSG(smobno, sorderid, date, sbarcode, loctext, tradetext, queryno, website, defmsgtype);
                    }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the firm combo pick-only, like the status and dispatch combos.
        /// </summary>
        private void cmbFIRM_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmbFIRM_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                e.Handled = true;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal: components is disposed only when it was created, then the
        /// base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The order of dgvCOSTATUS's AddRange fixes the column indexes the
        /// code relies on: 0 ORDER ID, 1 PATIENT NAME, 2 PINCODE, 3 POST OFF., 4 DISTRICT, 5 STATE,
        /// 6 MEDICINE, 7 AMOUNT, 8 MOBILE NO., 9 ORDER DATE, 10 BARCODE, 11 PAYMENT, 12 REMARK, 13
        /// PAYMENT TYPE, 14 POST BY. Only BARCODE, PAYMENT and REMARK are editable, KeyPreview lets
        /// the form's KeyDown see shortcuts first, and the VPP and complaint buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripClose = new ToolStripButton();
            this.toolStripNew = new ToolStripButton();
            this.toolStripAlert = new ToolStripButton();
            this.toolStripPrint = new ToolStripButton();
            this.dgvCOSTATUS = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.Column15 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.txtSEARCH = new TextBox();
            this.label2 = new Label();
            this.btnUPDATE = new Button();
            this.btnCLOSE = new Button();
            this.label3 = new Label();
            this.cmbFILTER = new ComboBox();
            this.label4 = new Label();
            this.dateFROM = new DateTimePicker();
            this.dateTO = new DateTimePicker();
            this.label5 = new Label();
            this.btnOK = new Button();
            this.label6 = new Label();
            this.dateBILL = new DateTimePicker();
            this.btnUPDATEBILL = new Button();
            this.cmbPOST = new ComboBox();
            this.label7 = new Label();
            this.btnVPPPRINT = new Button();
            this.btnVPPIMPORT = new Button();
            this.btnVPPDETAILPRINT = new Button();
            this.btnComplain = new Button();
            this.label1 = new Label();
            this.cmbFIRM = new ComboBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCOSTATUS)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(0, 192, 0);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripClose,
            this.toolStripNew,
            this.toolStripAlert,
            this.toolStripPrint});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1370, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripClose
            // 
            this.toolStripClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripClose.Image = global::AYURVEDA.Properties.Resources.close_icon;
            this.toolStripClose.ImageTransparentColor = Color.Magenta;
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new Size(23, 22);
            this.toolStripClose.Text = "CLOSE";
            this.toolStripClose.Click += new EventHandler(this.toolStripClose_Click);
            // 
            // toolStripNew
            // 
            this.toolStripNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripNew.Image = global::AYURVEDA.Properties.Resources.new_icon;
            this.toolStripNew.ImageTransparentColor = Color.Magenta;
            this.toolStripNew.Name = "toolStripNew";
            this.toolStripNew.Size = new Size(23, 22);
            this.toolStripNew.Text = "RESET";
            this.toolStripNew.Click += new EventHandler(this.toolStripNew_Click);
            // 
            // toolStripAlert
            // 
            this.toolStripAlert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripAlert.Image = global::AYURVEDA.Properties.Resources.alert;
            this.toolStripAlert.ImageTransparentColor = Color.Magenta;
            this.toolStripAlert.Name = "toolStripAlert";
            this.toolStripAlert.Size = new Size(23, 22);
            this.toolStripAlert.Text = "ALERT";
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripPrint.Image = global::AYURVEDA.Properties.Resources.print;
            this.toolStripPrint.ImageTransparentColor = Color.Magenta;
            this.toolStripPrint.Name = "toolStripPrint";
            this.toolStripPrint.Size = new Size(23, 22);
            this.toolStripPrint.Text = "PRINT";
            this.toolStripPrint.Click += new EventHandler(this.toolStripPrint_Click);
            // 
            // dgvCOSTATUS
            // 
            this.dgvCOSTATUS.AllowUserToAddRows = false;
            this.dgvCOSTATUS.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvCOSTATUS.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 128);
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvCOSTATUS.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCOSTATUS.ColumnHeadersHeight = 45;
            this.dgvCOSTATUS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCOSTATUS.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column2,
            this.Column9,
            this.Column10,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column4,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column5,
            this.Column11,
            this.Column12});
            this.dgvCOSTATUS.EnableHeadersVisualStyles = false;
            this.dgvCOSTATUS.Location = new Point(1, 148);
            this.dgvCOSTATUS.Name = "dgvCOSTATUS";
            this.dgvCOSTATUS.RowHeadersWidth = 5;
            this.dgvCOSTATUS.Size = new Size(1368, 534);
            this.dgvCOSTATUS.TabIndex = 2;
            this.dgvCOSTATUS.CellClick += new DataGridViewCellEventHandler(this.dgvCOSTATUS_CellClick);
            this.dgvCOSTATUS.CellContentClick += new DataGridViewCellEventHandler(this.dgvCOSTATUS_CellContentClick);
            this.dgvCOSTATUS.ColumnAdded += new DataGridViewColumnEventHandler(this.dgvCOSTATUS_ColumnAdded);
            this.dgvCOSTATUS.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvCOSTATUS_ColumnHeaderMouseClick);
            this.dgvCOSTATUS.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvCOSTATUS_EditingControlShowing);
            this.dgvCOSTATUS.KeyDown += new KeyEventHandler(this.dgvCOSTATUS_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "ORDER ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 90;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "PATIENT NAME";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 137;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "PINCODE";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 58;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "POST OFF.";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 105;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "DISTRICT";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 102;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "STATE";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.Width = 70;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "MEDICINE";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.Width = 70;
            // 
            // Column15
            // 
            this.Column15.HeaderText = "AMOUNT";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.Width = 60;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "MOBILE NO.";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "ORDER DATE";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 80;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "BARCODE";
            this.Column7.Name = "Column7";
            this.Column7.Width = 102;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "PAYMENT";
            this.Column8.Name = "Column8";
            this.Column8.Width = 64;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "REMARK";
            this.Column5.MaxInputLength = 65;
            this.Column5.Name = "Column5";
            this.Column5.Width = 150;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "PAYMENT TYPE";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 70;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "POST BY";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.Width = 60;
            // 
            // txtSEARCH
            // 
            this.txtSEARCH.CharacterCasing = CharacterCasing.Upper;
            this.txtSEARCH.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSEARCH.Location = new Point(2, 109);
            this.txtSEARCH.Name = "txtSEARCH";
            this.txtSEARCH.Size = new Size(267, 27);
            this.txtSEARCH.TabIndex = 6;
            this.txtSEARCH.KeyUp += new KeyEventHandler(this.txtSEARCH_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Cambria", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(-2, 86);
            this.label2.Name = "label2";
            this.label2.Size = new Size(228, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "TYPE KEYWORD FOR SEARCH";
            // 
            // btnUPDATE
            // 
            this.btnUPDATE.BackColor = SystemColors.ControlLightLight;
            this.btnUPDATE.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnUPDATE.Image = global::AYURVEDA.Properties.Resources.edit;
            this.btnUPDATE.ImageAlign = ContentAlignment.TopCenter;
            this.btnUPDATE.Location = new Point(680, 89);
            this.btnUPDATE.Name = "btnUPDATE";
            this.btnUPDATE.Size = new Size(91, 55);
            this.btnUPDATE.TabIndex = 21;
            this.btnUPDATE.Text = "UPDATE(F2)";
            this.btnUPDATE.TextAlign = ContentAlignment.BottomCenter;
            this.btnUPDATE.UseVisualStyleBackColor = false;
            this.btnUPDATE.Click += new EventHandler(this.btnUPDATE_Click);
            // 
            // btnCLOSE
            // 
            this.btnCLOSE.BackColor = SystemColors.ControlLightLight;
            this.btnCLOSE.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCLOSE.Image = global::AYURVEDA.Properties.Resources.close_icon;
            this.btnCLOSE.ImageAlign = ContentAlignment.TopCenter;
            this.btnCLOSE.Location = new Point(883, 89);
            this.btnCLOSE.Name = "btnCLOSE";
            this.btnCLOSE.Size = new Size(85, 55);
            this.btnCLOSE.TabIndex = 23;
            this.btnCLOSE.Text = "CLOSE";
            this.btnCLOSE.TextAlign = ContentAlignment.BottomCenter;
            this.btnCLOSE.UseVisualStyleBackColor = false;
            this.btnCLOSE.Click += new EventHandler(this.btnCLOSE_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(274, 33);
            this.label3.Name = "label3";
            this.label3.Size = new Size(78, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "FILTER BY";
            // 
            // cmbFILTER
            // 
            this.cmbFILTER.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbFILTER.FormattingEnabled = true;
            this.cmbFILTER.Items.AddRange(new object[] {
            "ALL",
            "CONFIRM",
            "CANCEL",
            "RETURN"});
            this.cmbFILTER.Location = new Point(397, 27);
            this.cmbFILTER.Name = "cmbFILTER";
            this.cmbFILTER.Size = new Size(166, 26);
            this.cmbFILTER.TabIndex = 13;
            this.cmbFILTER.Text = "ALL";
            this.cmbFILTER.SelectedIndexChanged += new EventHandler(this.cmbFILTER_SelectedIndexChanged);
            this.cmbFILTER.KeyDown += new KeyEventHandler(this.cmbFILTER_KeyDown);
            this.cmbFILTER.KeyPress += new KeyPressEventHandler(this.cmbFILTER_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(274, 89);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 17);
            this.label4.TabIndex = 14;
            this.label4.Text = "FROM DATE";
            // 
            // dateFROM
            // 
            this.dateFROM.CustomFormat = "dd MMMM yyyy";
            this.dateFROM.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateFROM.Format = DateTimePickerFormat.Custom;
            this.dateFROM.Location = new Point(397, 83);
            this.dateFROM.Name = "dateFROM";
            this.dateFROM.Size = new Size(166, 26);
            this.dateFROM.TabIndex = 15;
            // 
            // dateTO
            // 
            this.dateTO.CustomFormat = "dd MMMM yyyy";
            this.dateTO.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateTO.Format = DateTimePickerFormat.Custom;
            this.dateTO.Location = new Point(397, 111);
            this.dateTO.Name = "dateTO";
            this.dateTO.Size = new Size(166, 26);
            this.dateTO.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(274, 117);
            this.label5.Name = "label5";
            this.label5.Size = new Size(69, 17);
            this.label5.TabIndex = 16;
            this.label5.Text = "TO DATE";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.LemonChiffon;
            this.btnOK.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new Point(567, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 55);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(678, 63);
            this.label6.Name = "label6";
            this.label6.Size = new Size(80, 17);
            this.label6.TabIndex = 19;
            this.label6.Text = "BILL DATE";
            // 
            // dateBILL
            // 
            this.dateBILL.CustomFormat = "dd MMMM yyyy";
            this.dateBILL.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateBILL.Format = DateTimePickerFormat.Custom;
            this.dateBILL.Location = new Point(768, 57);
            this.dateBILL.Name = "dateBILL";
            this.dateBILL.Size = new Size(166, 26);
            this.dateBILL.TabIndex = 20;
            // 
            // btnUPDATEBILL
            // 
            this.btnUPDATEBILL.BackColor = SystemColors.ControlLightLight;
            this.btnUPDATEBILL.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnUPDATEBILL.Image = global::AYURVEDA.Properties.Resources.edit;
            this.btnUPDATEBILL.ImageAlign = ContentAlignment.TopCenter;
            this.btnUPDATEBILL.Location = new Point(770, 89);
            this.btnUPDATEBILL.Name = "btnUPDATEBILL";
            this.btnUPDATEBILL.Size = new Size(114, 55);
            this.btnUPDATEBILL.TabIndex = 22;
            this.btnUPDATEBILL.Text = "UPDATE && BILL (F3)";
            this.btnUPDATEBILL.TextAlign = ContentAlignment.BottomCenter;
            this.btnUPDATEBILL.UseVisualStyleBackColor = false;
            this.btnUPDATEBILL.Click += new EventHandler(this.btnUPDATEBILL_Click);
            // 
            // cmbPOST
            // 
            this.cmbPOST.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbPOST.FormattingEnabled = true;
            this.cmbPOST.Items.AddRange(new object[] {
            "ALL",
            "POST",
            "COURIER",
            "SPEED POST"});
            this.cmbPOST.Location = new Point(397, 55);
            this.cmbPOST.Name = "cmbPOST";
            this.cmbPOST.Size = new Size(166, 26);
            this.cmbPOST.TabIndex = 14;
            this.cmbPOST.Text = "ALL";
            this.cmbPOST.KeyDown += new KeyEventHandler(this.cmbPOST_KeyDown);
            this.cmbPOST.KeyPress += new KeyPressEventHandler(this.cmbPOST_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(274, 61);
            this.label7.Name = "label7";
            this.label7.Size = new Size(118, 17);
            this.label7.TabIndex = 21;
            this.label7.Text = "FILTER POST BY";
            // 
            // btnVPPPRINT
            // 
            this.btnVPPPRINT.BackColor = SystemColors.ControlLightLight;
            this.btnVPPPRINT.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnVPPPRINT.Image = global::AYURVEDA.Properties.Resources.print;
            this.btnVPPPRINT.ImageAlign = ContentAlignment.TopCenter;
            this.btnVPPPRINT.Location = new Point(1001, 58);
            this.btnVPPPRINT.Name = "btnVPPPRINT";
            this.btnVPPPRINT.Size = new Size(89, 43);
            this.btnVPPPRINT.TabIndex = 24;
            this.btnVPPPRINT.Text = "VPP PRINT";
            this.btnVPPPRINT.TextAlign = ContentAlignment.BottomCenter;
            this.btnVPPPRINT.UseVisualStyleBackColor = false;
            this.btnVPPPRINT.Visible = false;
            this.btnVPPPRINT.Click += new EventHandler(this.btnVPPPRINT_Click);
            // 
            // btnVPPIMPORT
            // 
            this.btnVPPIMPORT.BackColor = SystemColors.ControlLightLight;
            this.btnVPPIMPORT.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnVPPIMPORT.ImageAlign = ContentAlignment.TopCenter;
            this.btnVPPIMPORT.Location = new Point(1089, 58);
            this.btnVPPIMPORT.Name = "btnVPPIMPORT";
            this.btnVPPIMPORT.Size = new Size(94, 43);
            this.btnVPPIMPORT.TabIndex = 25;
            this.btnVPPIMPORT.Text = "VPP IMPORT && PRINT";
            this.btnVPPIMPORT.TextAlign = ContentAlignment.BottomCenter;
            this.btnVPPIMPORT.UseVisualStyleBackColor = false;
            this.btnVPPIMPORT.Visible = false;
            this.btnVPPIMPORT.Click += new EventHandler(this.btnVPPIMPORT_Click);
            // 
            // btnVPPDETAILPRINT
            // 
            this.btnVPPDETAILPRINT.BackColor = SystemColors.ControlLightLight;
            this.btnVPPDETAILPRINT.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnVPPDETAILPRINT.ImageAlign = ContentAlignment.TopCenter;
            this.btnVPPDETAILPRINT.Location = new Point(1001, 104);
            this.btnVPPDETAILPRINT.Name = "btnVPPDETAILPRINT";
            this.btnVPPDETAILPRINT.Size = new Size(182, 40);
            this.btnVPPDETAILPRINT.TabIndex = 26;
            this.btnVPPDETAILPRINT.Text = "VPP DETAIL IMPORT && PRINT";
            this.btnVPPDETAILPRINT.TextAlign = ContentAlignment.BottomCenter;
            this.btnVPPDETAILPRINT.UseVisualStyleBackColor = false;
            this.btnVPPDETAILPRINT.Visible = false;
            this.btnVPPDETAILPRINT.Click += new EventHandler(this.btnVPPDETAILPRINT_Click);
            // 
            // btnComplain
            // 
            this.btnComplain.BackColor = SystemColors.ControlLightLight;
            this.btnComplain.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnComplain.ImageAlign = ContentAlignment.TopCenter;
            this.btnComplain.Location = new Point(1182, 104);
            this.btnComplain.Name = "btnComplain";
            this.btnComplain.Size = new Size(85, 40);
            this.btnComplain.TabIndex = 27;
            this.btnComplain.Text = "IMPORT COMPLAIN";
            this.btnComplain.UseVisualStyleBackColor = false;
            this.btnComplain.Visible = false;
            this.btnComplain.Click += new EventHandler(this.btnComplain_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Cambria", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(678, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 17);
            this.label1.TabIndex = 93;
            this.label1.Text = "FIRM";
            // 
            // cmbFIRM
            // 
            this.cmbFIRM.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbFIRM.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbFIRM.DisplayMember = "City_Name";
            this.cmbFIRM.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbFIRM.FormattingEnabled = true;
            this.cmbFIRM.Location = new Point(768, 29);
            this.cmbFIRM.Margin = new Padding(3, 4, 3, 4);
            this.cmbFIRM.MaxLength = 110;
            this.cmbFIRM.Name = "cmbFIRM";
            this.cmbFIRM.Size = new Size(368, 26);
            this.cmbFIRM.TabIndex = 92;
            this.cmbFIRM.ValueMember = "City_Name";
            this.cmbFIRM.KeyDown += new KeyEventHandler(this.cmbFIRM_KeyDown);
            this.cmbFIRM.KeyPress += new KeyPressEventHandler(this.cmbFIRM_KeyPress);
            // 
            // ORDERSTATUS
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            this.ClientSize = new Size(1370, 712);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbFIRM);
            this.Controls.Add(this.btnComplain);
            this.Controls.Add(this.btnVPPDETAILPRINT);
            this.Controls.Add(this.btnVPPIMPORT);
            this.Controls.Add(this.btnVPPPRINT);
            this.Controls.Add(this.cmbPOST);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnUPDATEBILL);
            this.Controls.Add(this.dateBILL);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dateTO);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dateFROM);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbFILTER);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCLOSE);
            this.Controls.Add(this.btnUPDATE);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSEARCH);
            this.Controls.Add(this.dgvCOSTATUS);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ORDERSTATUS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ORDER STATUS";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.ORDERSTATUS_Load);
            this.KeyDown += new KeyEventHandler(this.ORDERSTATUS_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCOSTATUS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripClose;
        private ToolStripButton toolStripNew;
        private ToolStripButton toolStripAlert;
        private ToolStripButton toolStripPrint;
        /// <summary>
        /// Central grid; every handler reads its cells by index, so inserting, removing or
        /// reordering a column in the designer or in DGVBIND shifts every index used in this form.
        /// </summary>
        private DataGridView dgvCOSTATUS;
        private TextBox txtSEARCH;
        private Label label2;
        private Button btnUPDATE;
        private Button btnCLOSE;
        private Label label3;
        /// <summary>
        /// Status filter offering ALL, CONFIRM, CANCEL and RETURN, where "ALL" means every status
        /// except PENDING and BOOKED.
        /// </summary>
        private ComboBox cmbFILTER;
        private Label label4;
        /// <summary>
        /// dateFROM and dateTO show "dd MMMM yyyy" text, which every list query passes as a string
        /// to the SQL date conversion.
        /// </summary>
        private DateTimePicker dateFROM;
        private DateTimePicker dateTO;
        private Label label5;
        private Button btnOK;
        private Label label6;
        /// <summary>
        /// Bill date for new bill rows and for the later-bill check; its "dd MMMM yyyy" text is
        /// parsed with Convert.ToDateTime.
        /// </summary>
        private DateTimePicker dateBILL;
        private Button btnUPDATEBILL;
        /// <summary>
        /// Dispatch filter with ALL, POST, COURIER and SPEED POST; only DATEDATABIND reads it.
        /// </summary>
        private ComboBox cmbPOST;
        private Label label7;
        private Button btnVPPPRINT;
        private Button btnVPPIMPORT;
        private Button btnVPPDETAILPRINT;
        private Button btnComplain;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private Label label1;
        /// <summary>
        /// Sub-firm choice: its trimmed text goes into the series lookup, the later-bill check and
        /// each bill row's SUBFIRM.
        /// </summary>
        private ComboBox cmbFIRM;
    }
}
