/*
 * Lets a user pick a firm and a date, lists that day's bills that are not canceled, shows a chosen
 * bill's lines in the grid, and then reprints the bill through a Crystal Reports file, passes it
 * to a separate form, or voids it. Load takes the date, session and organization from the owning
 * LOGIN form, reads the GST setting from an INI file and fills the firm list. Every later query
 * filters on that session and organization together with the firm text, and most also on the
 * picked date. Changing the firm text or the date reruns BINDBILL, and picking a bill refills the
 * grid. The adapter, data set, table and command fields are shared and replaced by each query, and
 * every data method closes the shared connection in its finally block.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AYURVEDA.CLASS;
using AYURVEDA.REPORT;

namespace AYURVEDA
{
    public partial class REPRINTBILL :Form
    {
        /// <summary>
        /// Built empty here and replaced in the constructor; this one connection is shared by every
        /// query on the form.
        /// </summary>
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
        DataLAccess dlac = new DataLAccess();
        System.Data.SqlClient.SqlDataAdapter da;
        System.Data.SqlClient.SqlCommand cmd;
        System.Data.SqlClient.SqlDataReader readBILL;
        /// <summary>
        /// Each query assigns a fresh data set here; the bill list stays bound to its own table
        /// even after a later query replaces ds.
        /// </summary>
        DataSet ds, dsCMPINFO;
        DataTable dt;

        /// <summary>
        /// Session, date and organization come from the owner form in Load and serve as filters for
        /// every bill query; bheader and bfooter hold the last header lookup, and sno holds the
        /// fixed report line.
        /// </summary>
        string session, date, organization, sdt, bheader, bfooter, sno;
        /// <summary>
        /// Stays "N" until Load reads the setting; only the exact value "Y" picks the print query
        /// without the product master join.
        /// </summary>
        string defgst = "N";
        /// <summary>
        /// One tooltip shows validation messages beside the bill number box; keypresses and clicks
        /// on that box hide it again.
        /// </summary>
        ToolTip tooltip = new ToolTip();

        public REPRINTBILL()
        {
            // CreateConnection must run first so SqlCon holds a connection string to copy; the
            // form then works on its own connection built from that string.
            dlac.CreateConnection();
            con = new System.Data.SqlClient.SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        private void REPRINTBILL_Load(object sender, EventArgs e)
        {
            try
            {
                // Owner must be a LOGIN form: another owner type throws InvalidCastException and a
                // missing owner leads to a null reference, and either way the general catch skips
                // the rest of Load.
                LOGIN LN = (LOGIN)Owner;
                date = LN.label9.Text;
                session = LN.label13.Text;
                // Takes the text after "->" in the owner's title: for "MAIN->CITY" IndexOf gives
                // 4, plus 2 is 6, giving "CITY". Without "->" IndexOf is -1, so the substring
                // starts at index 1 and only the first character is dropped.
                organization = LN.Text.Substring(LN.Text.IndexOf("->") + 2);
                this.Text = "REPRINT BILL->" + organization;

                IniFile MyIni = new IniFile("C:\\AYURVEDAREPORTS\\SETTING.ini");
                defgst = MyIni.IniReadValue("SP", "DEFGST");

                // Fills the firm list before the default firm name is set below, so that text sits
                // over an already bound list.
                BINDCOMPANY();

                // Rows with User_Level 'T' supply the default firm; only the first row's name is
                // used, and with none the firm text stays as binding left it.
                string firm = "select Organization_Name from TELRONO_ORGANIZATION where User_Level='T'";
                da = new System.Data.SqlClient.SqlDataAdapter(firm, con);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_ORGANIZATION");
                if (ds.Tables["TELRONO_ORGANIZATION"].Rows.Count > 0)
                {
                    // When this changes the text, TextChanged already runs BINDBILL; the call
                    // below binds again either way.
                    cmbFIRM.Text = ds.Tables["TELRONO_ORGANIZATION"].Rows[0]["Organization_Name"].ToString();
                }
                BINDBILL();
                // Focus starts on the firm box, so Enter-key navigation begins there.
                this.ActiveControl = cmbFIRM;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // Fill opens and closes a closed connection on its own, so this Close is a guard
                // rather than a needed step.
                con.Close();
            }
        }

        private void BINDCOMPANY()
        {
            try
            {
                // Every firm name is loaded, with no filter.
                string cname = "select Organization_Name from TELRONO_FIRM";
                da = new System.Data.SqlClient.SqlDataAdapter(cname, con);
                dsCMPINFO = new DataSet();
                da.Fill(dsCMPINFO, "TELRONO_FIRM");
                if (dsCMPINFO.Tables["TELRONO_FIRM"].Rows.Count > 0)
                {
                    // Binds only when rows exist; with an empty table the list keeps whatever it
                    // had.
                    cmbFIRM.DataSource = dsCMPINFO.Tables["TELRONO_FIRM"];
                    cmbFIRM.DisplayMember = "Organization_Name";
                    // Clears the selection so binding alone picks no firm; Load then sets the
                    // default firm text.
                    cmbFIRM.SelectedIndex = -1;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                con.Close();
            }
        }

        private void BINDBILL()
        {
            try
            {
                // Canceled bills are excluded, so a voided bill drops out of the list on the next
                // rebind. No DISTINCT is used, so a bill stored as several rows is listed once per
                // row.
                string bill = "select BILLNO from TELRONO_BILL where BILLDATE=@BILLDATE and SESSION=@SESSION and STATUS<>'CANCELED' and SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                da = new System.Data.SqlClient.SqlDataAdapter(bill, con);
                // Parses the picker's displayed "dd MMMM yyyy" text in the current culture, which
                // gives midnight of the picked day with no time part.
                da.SelectCommand.Parameters.AddWithValue("@BILLDATE", Convert.ToDateTime(dateSELECT.Text));
                da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                // The firm box text is the SUBFIRM filter; organization from the owner's title is
                // the FIRM filter.
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_BILL");
                if (ds.Tables["TELRONO_BILL"].Rows.Count > 0)
                {
                    cmbBILLNO.DataSource = ds.Tables["TELRONO_BILL"];
                    cmbBILLNO.DisplayMember = "BILLNO";
                    // Leaves no bill number selected after each rebind.
                    cmbBILLNO.SelectedIndex = -1;
                }
                else
                {
                    // With no bills the list is unbound, so bills from an earlier date or firm are
                    // no longer offered.
                    cmbBILLNO.DataSource = null;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
        }

        private void btnCLOSE_Click(object sender, EventArgs e)
        {
            // Closing needs confirmation; Cancel keeps the form open.
            if (MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void REPRINTBILL_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so the form sees keys before the focused control.
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing stops the focused control from also acting on Enter; focus then
                // moves forward through tab stops, wrapping from the last to the first.
                e.SuppressKeyPress = true;
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return;
            }
            // Escape asks the same close question as both close buttons.
            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    this.Close();
                }
                return;
            }         
        }

        private void toolStripClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("DO YOU WANT TO CLOSE ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void dateSELECT_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A new date rebinds the bill list for that day; BINDBILL catches and shows its
                // own errors.
                BINDBILL();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
        }

        private void cmbBILLNO_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unbinds first so the previous bill's lines are gone even if the query below
                // fails.
                dgvBILL.DataSource = null;               
                // Shows every row stored under the chosen bill number for the same day, session,
                // subfirm and firm; STATUS is not filtered here, so canceled rows would show too.
                string billLINES = "select PATEINTID,ORDERID,PRICE,QUANTITY,STATUS from TELRONO_BILL where BILLNO=@BILLNO and BILLDATE=@BILLDATE and SESSION=@SESSION and SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                da = new System.Data.SqlClient.SqlDataAdapter(billLINES, con);
                da.SelectCommand.Parameters.AddWithValue("@BILLNO", cmbBILLNO.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@BILLDATE", Convert.ToDateTime(dateSELECT.Text));
                da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                dt = new DataTable();
                da.Fill(dt);
                // The five designer columns are mapped by position. PRICE shows under AMOUNT and
                // QUANTITY under ORDER(M).
                dgvBILL.AutoGenerateColumns = false;
                dgvBILL.Columns[0].Name = "PATEINTID";
                dgvBILL.Columns[0].DataPropertyName = "PATEINTID";
                dgvBILL.Columns[1].Name = "ORDERID";
                dgvBILL.Columns[1].DataPropertyName = "ORDERID";
                dgvBILL.Columns[2].Name = "PRICE";
                dgvBILL.Columns[2].DataPropertyName = "PRICE";
                dgvBILL.Columns[3].Name = "QUANTITY";
                dgvBILL.Columns[3].DataPropertyName = "QUANTITY";
                dgvBILL.Columns[4].Name = "STATUS";
                dgvBILL.Columns[4].DataPropertyName = "STATUS";
                // With AutoGenerateColumns off, only the five mapped columns appear; other query
                // columns are not added.
                dgvBILL.DataSource = dt;
                // Clears the default selected cell so no row looks picked after binding.
                dgvBILL.ClearSelection();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
        }

        private void cmbFIRM_TextChanged(object sender, EventArgs e)
        {
            // Every text change, including those made by binding or by Load, queries the bills
            // again for the new firm text.
            BINDBILL();
        }

        private void btnPRINT_Click(object sender, EventArgs e)
        {
            try
            {
                // Fixed text passed to the report's SNO parameter.
                sno = "DEVELOPED BY TELRONO - 0000000000";

                // Header and footer come from the first row matching subfirm and firm; with none
                // both become empty strings, so the report parameters still get values.
                string header = "select BILLHEADER,BILLFOOTER from TELRONO_HEADERFOOTER where SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                da = new System.Data.SqlClient.SqlDataAdapter(header, con);
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_HEADERFOOTER");
                if (ds.Tables["TELRONO_HEADERFOOTER"].Rows.Count > 0)
                {
                    bheader = ds.Tables["TELRONO_HEADERFOOTER"].Rows[0]["BILLHEADER"].ToString();
                    bfooter = ds.Tables["TELRONO_HEADERFOOTER"].Rows[0]["BILLFOOTER"].ToString();
                }
                else
                {
                    bheader = "";
                    bfooter = "";
                }

                string getDATA = "";
                if (defgst == "Y")
                {
                    // The inner joins keep only bill rows whose patient id and order id both match
                    // a row in the patient and order tables.
                    getDATA = "select TELRONO_BILL.BILLNO,TELRONO_BILL.BILLDATE,TELRONO_BILL.ORDERID" +
                    ",TELRONO_BILL.ORDERDATE,TELRONO_BILL.PATEINTID,TELRONO_BILL.PRODUCTNAME,TELRONO_BILL.SHORTNAME,TELRONO_BILL.PRICE,TELRONO_BILL.MRP" +
                    ",TELRONO_BILL.QUANTITY,TELRONO_BILL.TAX,TELRONO_BILL.TAXCODE,TELRONO_BILL.DISCPER,TELRONO_BILL.DISCAMT" +
                    ",TELRONO_BILL.TAXABLEAMT,TELRONO_BILL.NONTAXAMT,TELRONO_BILL.GST,TELRONO_BILL.SGST,TELRONO_BILL.SGST_VAL,TELRONO_BILL.CGST" +
                    ",TELRONO_BILL.CGST_VAL,TELRONO_BILL.CESSPER,TELRONO_BILL.CESSAMT,TELRONO_BILL.SETTMODE,TELRONO_BILL.ROUNDOFF,TELRONO_BILL.STATUS" +
                    ",TELRONO_BILL.SESSION,TELRONO_BILL.FIRM,TELRONO_PATEINT.Address,TELRONO_PATEINT.PateintName,TELRONO_PATEINT.MobileNo" +
                    ",TELRONO_PATEINT.Pincode,TELRONO_PATEINT.District,TELRONO_PATEINT.State,TELRONO_PATEINT.Tehsil,TELRONO_ORDER.Medicine,TELRONO_ORDER.ORDERNOTE,TELRONO_ORDER.Pincode as POPincode" +
                    ",TELRONO_ORDER.District as PODistrict,TELRONO_ORDER.State as POState,TELRONO_ORDER.Tehsil as POTehsil" +
                    " from TELRONO_BILL " +
                    "INNER JOIN TELRONO_PATEINT ON TELRONO_BILL.PATEINTID=TELRONO_PATEINT.PateintId " +
                    "INNER JOIN TELRONO_ORDER ON TELRONO_BILL.ORDERID=TELRONO_ORDER.OrderId " +
                    " WHERE TELRONO_BILL.BILLNO=@BILLNO AND TELRONO_BILL.BILLDATE=@BILLDATE AND TELRONO_BILL.SESSION=@SESSION AND TELRONO_BILL.SUBFIRM=@SUBFIRM AND TELRONO_BILL.FIRM=@FIRM";
                }
                else
                {
                    // Adds the product master join for HSN and UOM; a bill row whose PRODUCTNAME
                    // has no product master row is left out of the print, and a name found twice
                    // repeats the line.
                    getDATA = "select TELRONO_BILL.BILLNO,TELRONO_BILL.BILLDATE,TELRONO_BILL.ORDERID" +
                    ",TELRONO_BILL.ORDERDATE,TELRONO_BILL.PATEINTID,TELRONO_BILL.PRODUCTNAME,TELRONO_BILL.SHORTNAME,TELRONO_BILL.PRICE,TELRONO_BILL.MRP" +
                    ",TELRONO_BILL.QUANTITY,TELRONO_BILL.TAX,TELRONO_BILL.TAXCODE,TELRONO_BILL.DISCPER,TELRONO_BILL.DISCAMT" +
                    ",TELRONO_BILL.TAXABLEAMT,TELRONO_BILL.NONTAXAMT,TELRONO_BILL.GST,TELRONO_BILL.SGST,TELRONO_BILL.SGST_VAL,TELRONO_BILL.CGST" +
                    ",TELRONO_BILL.CGST_VAL,TELRONO_BILL.CESSPER,TELRONO_BILL.CESSAMT,TELRONO_BILL.SETTMODE,TELRONO_BILL.ROUNDOFF,TELRONO_BILL.STATUS" +
                    ",TELRONO_BILL.SESSION,TELRONO_BILL.FIRM,TELRONO_PATEINT.Address,TELRONO_PATEINT.PateintName,TELRONO_PATEINT.MobileNo" +
                    ",TELRONO_PATEINT.Pincode,TELRONO_PATEINT.District,TELRONO_PATEINT.State,TELRONO_PATEINT.Tehsil,TELRONO_ORDER.Medicine,TELRONO_ORDER.ORDERNOTE,TELRONO_ORDER.Pincode as POPincode" +
                    ",TELRONO_ORDER.District as PODistrict,TELRONO_ORDER.State as POState,TELRONO_ORDER.Tehsil as POTehsil,TELRONO_PRODUCTMASTER.HSN,TELRONO_PRODUCTMASTER.UOM" +
                    " from TELRONO_BILL " +
                    "INNER JOIN TELRONO_PATEINT ON TELRONO_BILL.PATEINTID=TELRONO_PATEINT.PateintId " +
                    "INNER JOIN TELRONO_ORDER ON TELRONO_BILL.ORDERID=TELRONO_ORDER.OrderId " +
                    "INNER JOIN TELRONO_PRODUCTMASTER ON TELRONO_BILL.PRODUCTNAME=TELRONO_PRODUCTMASTER.PRODUCTNAME " +
                    " WHERE TELRONO_BILL.BILLNO=@BILLNO AND TELRONO_BILL.BILLDATE=@BILLDATE AND TELRONO_BILL.SESSION=@SESSION AND TELRONO_BILL.SUBFIRM=@SUBFIRM AND TELRONO_BILL.FIRM=@FIRM";
                }

                da = new System.Data.SqlClient.SqlDataAdapter(getDATA, con);
                da.SelectCommand.Parameters.AddWithValue("@BILLNO", cmbBILLNO.Text);
                da.SelectCommand.Parameters.AddWithValue("@BILLDATE", Convert.ToDateTime(dateSELECT.Text));
                da.SelectCommand.Parameters.AddWithValue("@SESSION", session);
                da.SelectCommand.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@FIRM", organization);
                dt = new DataTable();
                da.Fill(dt);

                // With no matching rows nothing is printed and no message is shown.
                if (dt.Rows.Count > 0)
                {                    
                    CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    try
                    {
                        // The report file comes from a fixed path; its Header, BILLHEADER,
                        // BILLFOOTER and SNO parameters are all set before printing.
                        cryRpt.Load(@"C:\AYURVEDAREPORTS\GA1.rpt");
                        cryRpt.SetDataSource(dt);                      
                        cryRpt.SetParameterValue("Header", cmbFIRM.Text.Trim());
                        cryRpt.SetParameterValue("BILLHEADER", bheader);
                        cryRpt.SetParameterValue("BILLFOOTER", bfooter);
                        cryRpt.SetParameterValue("SNO", sno);
                        System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                        // A new PrintDocument's settings name the system default printer, so the
                        // bill goes there without a print dialog.
                        cryRpt.PrintOptions.PrinterName = pd.PrinterSettings.PrinterName;
                        // Prints one collated copy; start and end page 0 request all pages.
                        cryRpt.PrintToPrinter(1, true, 0, 0);
                    }
                    finally
                    {
                        // The report is closed and disposed after each print, a failed one too,
                        // so the loaded file is released.
                        cryRpt.Close();
                        cryRpt.Dispose();
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Signature that the other form's DATA method matches; it receives the date text, the two
        /// combo boxes themselves, the session, the organization and the GST setting.
        /// </summary>
        public delegate void delPASSDATA(string dt, ComboBox bno,ComboBox subfm, string ssn, string fm, string df);
        private void btnSHOW_Click(object sender, EventArgs e)
        {
            // The picker's text, not its value, is passed on, so the other form gets the "dd MMMM
            // yyyy" string.
            sdt = dateSELECT.Text;
            REPRINTBILLFORM fr = new REPRINTBILLFORM();
            // Invoking the delegate is a direct call to fr.DATA, which completes before Show runs.
            new delPASSDATA(fr.DATA).Invoke(sdt, cmbBILLNO, cmbFIRM, session, organization, defgst);
            // Shown modeless, so this form stays usable while the other is open.
            fr.Show();
        }

        private void btnVOIDBILL_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only text counts as empty.
                if(string.IsNullOrEmpty(cmbBILLNO.Text.Trim()))
                {
                    tooltip.ToolTipTitle = "EMPTY";
                    tooltip.Show("BILL NO. SHOULDN'T EMPTY", this.cmbBILLNO);
                    cmbBILLNO.Focus();
                    return;
                }
                else
                {
                    if(MessageBox.Show("ARE YOU SURE WANT TO VOID BILL?","VOID BILL",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        con.Open();
                        // The existence check matches on bill number, session, subfirm and firm
                        // but not on date, and reads the product and order id of every row of that
                        // bill.
                        string chk = "select PRODUCTNAME,ORDERID from TELRONO_BILL where BILLNO=@BILLNO and SESSION=@SESSION and SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                        cmd = new System.Data.SqlClient.SqlCommand(chk, con);
                        cmd.Parameters.AddWithValue("@BILLNO", cmbBILLNO.Text.Trim());
                        cmd.Parameters.AddWithValue("@SESSION", session);
                        cmd.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                        cmd.Parameters.AddWithValue("@FIRM", organization);
                        readBILL = cmd.ExecuteReader();
                        // No rows means no such bill under these filters; the else path closes the
                        // connection and shows the WRONG BILL tooltip.
                        if (readBILL != null && readBILL.HasRows)
                        {
                            // The typed bill's own order ids are kept before the reader goes.
                            DataTable dtORDERS = new DataTable();
                            // Loading copies every row and consumes the reader, so the connection
                            // can be closed and reopened for the updates below.
                            dtORDERS.Load(readBILL);
                            con.Close();
                            // Marks every row of the bill canceled in one statement, which removes
                            // it from BINDBILL's list.
                            string update = "update TELRONO_BILL set STATUS='CANCELED' where BILLNO=@BILLNO and SESSION=@SESSION and SUBFIRM=@SUBFIRM and FIRM=@FIRM";
                            cmd = new System.Data.SqlClient.SqlCommand(update, con);
                            cmd.Parameters.AddWithValue("@BILLNO", cmbBILLNO.Text.Trim());
                            cmd.Parameters.AddWithValue("@SESSION", session);
                            cmd.Parameters.AddWithValue("@SUBFIRM", cmbFIRM.Text.Trim());
                            cmd.Parameters.AddWithValue("@FIRM", organization);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();

                            // Order ids come from the typed bill's rows read above, whichever bill
                            // the grid shows.
                            for (int i = 0; i < dtORDERS.Rows.Count; i++)
                            {
                                // Each order on the voided bill is set to not billed and canceled;
                                // an order appearing on several rows is updated once per row with
                                // the same values.
                                string updateORDER = "update TELRONO_ORDER set BILLGEN=@BILLGEN,BILLSTATUS=@BILLSTATUS where OrderId=@OrderId";
                                cmd = new System.Data.SqlClient.SqlCommand(updateORDER, con);
                                cmd.Parameters.AddWithValue("@BILLGEN", "N");
                                cmd.Parameters.AddWithValue("@BILLSTATUS", "CANCELED");
                                cmd.Parameters.AddWithValue("@OrderId", dtORDERS.Rows[i]["ORDERID"].ToString());
                                con.Open();
                                cmd.ExecuteNonQuery();
                                con.Close();
                            }
                            // Clearing the text and rebinding leaves a list without the voided
                            // bill and with nothing selected.
                            cmbBILLNO.Text = "";
                            BINDBILL();
                            cmbBILLNO.Focus();
                        }
                        else
                        {
                            con.Close();
                            tooltip.ToolTipTitle = "WRONG BILL";
                            tooltip.Show("BILL NO. DOESN'T EXIST", this.cmbBILLNO);
                            cmbBILLNO.Focus();
                            return;
                        }
                    }                    
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Shows only the exception message here, where BINDBILL and printing show the full
                // exception text.
                MessageBox.Show(ex.Message.ToString());
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return;
            }
            finally
            {
                con.Close();
            }
        }

        private void cmbBILLNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            tooltip.Hide(this.cmbBILLNO);
            // Each typed character is replaced by its current-culture uppercase form, so letters
            // always enter the box as capitals.
            e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
        }

        private void cmbBILLNO_MouseClick(object sender, MouseEventArgs e)
        {
            tooltip.Hide(this.cmbBILLNO);
        }

        private void cmbFIRM_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is swallowed, so the firm text cannot be cleared with it.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                return;
            }
        }

        private void cmbFIRM_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character, Backspace included, is discarded, so the firm text changes
            // only through the list or the arrow keys.
            e.Handled = true;
            return;
        }
    }
}
