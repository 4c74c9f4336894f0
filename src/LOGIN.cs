/*
 * Checks the typed user name and password against TELRONO_USER and, on a match, fills in the login
 * date, session and user level and enables ORDER STATUS and REPRINT BILL, which open their screens
 * with this form as owner. A failed check clears only the password and leaves both buttons as they
 * were.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AYURVEDA.CLASS;

namespace AYURVEDA
{
    public partial class LOGIN : Form
    {
        System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
        DataLAccess dlac = new DataLAccess();
        System.Data.SqlClient.SqlDataAdapter da;
        DataSet ds;

        public LOGIN()
        {
            dlac.CreateConnection();
            // Only the connection string comes from DataLAccess; this form keeps its own
            // SqlConnection, which the adapter opens and closes around each Fill.
            con = new System.Data.SqlClient.SqlConnection(dlac.SqlCon.ConnectionString);
            InitializeComponent();
        }

        /// <summary>
        /// Signs the user in; the screens opened afterwards read the login date (label9), the
        /// session (label13), the user level and the organization after "->" in the title.
        /// </summary>
        private void btnLOGIN_Click(object sender, EventArgs e)
        {
            try
            {
                // The password is not trimmed, so its spaces count, while user name and session
                // are; a password made only of spaces passes this check.
                if (string.IsNullOrEmpty(txtUSERNAME.Text.Trim()) || string.IsNullOrEmpty(txtPASSWORD.Text) || string.IsNullOrEmpty(txtSESSION.Text.Trim()))
                {
                    MessageBox.Show("USER NAME, PASSWORD AND SESSION SHOULDN'T EMPTY", "LOGIN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string user = "select User_Level,Organization from TELRONO_USER where UserName=@UserName and Password=@Password";
                da = new System.Data.SqlClient.SqlDataAdapter(user, con);
                da.SelectCommand.Parameters.AddWithValue("@UserName", txtUSERNAME.Text.Trim());
                da.SelectCommand.Parameters.AddWithValue("@Password", txtPASSWORD.Text);
                ds = new DataSet();
                da.Fill(ds, "TELRONO_USER");
                // No row means no match; if several rows match, the first one's level and
                // organization are used.
                if (ds.Tables["TELRONO_USER"].Rows.Count == 0)
                {
                    MessageBox.Show("WRONG USER NAME OR PASSWORD", "LOGIN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPASSWORD.Text = "";
                    txtPASSWORD.Focus();
                    return;
                }
                // The month is written out in full in the current culture's language.
                label9.Text = DateTime.Now.ToString("dd MMMM yyyy");
                label13.Text = txtSESSION.Text.Trim();
                lbluserlevel.Text = ds.Tables["TELRONO_USER"].Rows[0]["User_Level"].ToString();
                this.Text = "LOGIN->" + ds.Tables["TELRONO_USER"].Rows[0]["Organization"].ToString();
                btnORDERSTATUS.Enabled = true;
                btnREPRINTBILL.Enabled = true;
                btnORDERSTATUS.Focus();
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
                // Runs after every path, the early returns included; Close on an already closed
                // SqlConnection has no effect.
                con.Close();
            }
        }

        private void btnORDERSTATUS_Click(object sender, EventArgs e)
        {
            new ORDERSTATUS().Show(this);
        }

        private void btnREPRINTBILL_Click(object sender, EventArgs e)
        {
            new REPRINTBILL().Show(this);
        }
    }
}
