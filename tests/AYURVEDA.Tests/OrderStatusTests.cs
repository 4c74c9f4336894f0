/*
 * Drives the ORDER STATUS screen end to end. Each test resets the settings and tables, seeds
 * orders with Order, opens the screen from LOGIN and works it as a user would: function keys go
 * through the private ORDERSTATUS_KeyDown handler (F5 list, F6 post filter, F2 update, F3 update
 * and bill, Escape close), grid cells are set by column index, and buttons are clicked. Results
 * are read back from the grid, the tables, the gateway log, the PRINTS folder, the dated workbooks
 * and the recorded boxes. Grid columns used: 0 order id, 1 patient, 10 barcode, 11 payment, 12
 * remark, 15 status, 16 SMS, 17 BILL, 18 VPP, 19 complain, 20 WhatsApp.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;
using static AYURVEDA.Tests.Harness;

namespace AYURVEDA.Tests
{
    public class OrderStatusTests : ScreenTest
    {
        /// <summary>
        /// Each call signs in as the given user and opens a new screen from its own LOGIN.
        /// </summary>
        static ORDERSTATUS Screen(string user = "admin", string password = "secret") => Open<ORDERSTATUS>("btnORDERSTATUS", user, password);

        static DataGridView Grid(Form f) => Field<DataGridView>(f, "dgvCOSTATUS");

        /// <summary>
        /// Order ids as the grid shows them, top to bottom, so list order is part of each check.
        /// </summary>
        static string[] Ids(Form f) => Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue.ToString()).ToArray();

        static void Key(Form f, Keys k) => Call(f, "ORDERSTATUS_KeyDown", f, new KeyEventArgs(k));

        /// <summary>
        /// Single throws if the order is absent or listed twice.
        /// </summary>
        static DataGridViewRow Row(Form f, string id) => Grid(f).Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].FormattedValue.ToString() == id);

        /// <summary>
        /// First column of the first row as text; an empty result throws.
        /// </summary>
        static string Cell(string sql, params object[] args) => Sql(sql, args).Rows[0][0].ToString();

        [Fact]
        public void OpenAddsColumnsHidesHcShowsVppAndReadsTheDefaults()
        {
            // HCE=Y with HC=2,3 is expected to hide grid columns 2 and 3, and VPP=Y to show the
            // VPP and complain buttons.
            Reset("HCE=Y", "HC=2,3", "VPP=Y");
            var f = Screen();
            var grid = Grid(f);
            // The six added columns follow the bound ones, at indexes 15 to 20.
            Assert.Equal(new[] { "CHANGE STATUS", "SMS", "BILL", "VPP", "Complain", "WhatsApp" }, Enumerable.Range(15, 6).Select(i => grid.Columns[i].HeaderText));
            // The status list holds the five statuses seeded by Reset.
            Assert.Equal(5, ((System.Data.DataTable)((DataGridViewComboBoxColumn)grid.Columns[15]).DataSource).Rows.Count);
            Assert.NotNull(((DataGridViewImageColumn)grid.Columns[20]).Image);
            Assert.False(grid.Columns[2].Visible);
            Assert.False(grid.Columns[3].Visible);
            Assert.True(Field<Button>(f, "btnVPPPRINT").Visible && Field<Button>(f, "btnComplain").Visible);
            // defmsgtype comes from the default message row and intrastate from SHOP A's header
            // row.
            Assert.Equal("DISPATCH", Field<string>(f, "defmsgtype"));
            Assert.Equal("RAJASTHAN", Field<string>(f, "intrastate"));
            Assert.Equal("SHOP A", Field<ComboBox>(f, "cmbFIRM").Text);
            Assert.Equal("ORDER STATUS->AYUR HEALTH", f.Text);
            Assert.Empty(Messages);
        }

        [Fact]
        public void ResetAndFilterListByStatusAndDatesInOrderIdOrder()
        {
            Reset();
            // The orders cover each case: today CONFIRM (AB10, AB2), today RETURN (AB9), today
            // PENDING and BOOKED (AB3, AB4), and a CONFIRM booked ten days ago (AB5).
            Order("AB10", "RAM");
            Order("AB9", "SITA", status: "RETURN");
            Order("AB2", "GITA");
            Order("AB3", "HARI", status: "PENDING");
            Order("AB4", "HARI", status: "BOOKED");
            Order("AB5", "HARI", when: "CURRENT_DATE - 10");
            var f = Screen();
            Key(f, Keys.F5);
            // F5 lists only today's CONFIRM and RETURN orders, as AB2, AB9, AB10 rather than the
            // text order AB10, AB2, AB9.
            Assert.Equal(new[] { "AB2", "AB9", "AB10" }, Ids(f));
            // Column 1 joins the patient name with its care-of.
            Assert.Equal("SITA S/O X", Row(f, "AB9").Cells[1].FormattedValue);
            Assert.Equal("RETURN", Row(f, "AB9").Cells[15].FormattedValue);
            // Choosing a status in the filter reloads the list without any key.
            Field<ComboBox>(f, "cmbFILTER").SelectedItem = "RETURN";
            Assert.Equal(new[] { "AB9" }, Ids(f));
            // Moving the from date back ten days brings in AB5 once the toolbar's New reloads; AB9
            // stays although the filter reads CONFIRM, so New lists CONFIRM and RETURN again.
            Field<DateTimePicker>(f, "dateFROM").Value = DateTime.Today.AddDays(-10);
            Field<ComboBox>(f, "cmbFILTER").Text = "CONFIRM";
            Field<ToolStripButton>(f, "toolStripNew").PerformClick();
            Assert.Equal(new[] { "AB2", "AB5", "AB9", "AB10" }, Ids(f));
            Assert.Empty(Messages);
        }

        [Fact]
        public void OkFiltersByStatusPostByAndDates()
        {
            Reset();
            Order("AB1", "RAM", post: "SPEED POST");
            Order("AB2", "SITA", post: "POST");
            Order("AB3", "GITA", post: "SPEED POST", status: "RETURN");
            var f = Screen();
            // F6 filters by post type only, so RETURN order AB3 is kept; OK then adds the CONFIRM
            // filter, which drops it.
            Field<ComboBox>(f, "cmbPOST").SelectedItem = "SPEED POST";
            Key(f, Keys.F6);
            Assert.Equal(new[] { "AB1", "AB3" }, Ids(f));
            Field<ComboBox>(f, "cmbFILTER").SelectedItem = "CONFIRM";
            Field<Button>(f, "btnOK").PerformClick();
            Assert.Equal(new[] { "AB1" }, Ids(f));
        }

        [Fact]
        public void SearchMatchesOrderBarcodePatientMobileAndPin()
        {
            Reset();
            Order("AB1", "RAM", barcode: "EV111IN");
            Order("XY2", "SITA");
            Sql("update TELRONO_PATEINT set MobileNo='9000000001' where PateintId='PRAM'; update TELRONO_ORDER set PinCode='110001' where OrderId='XY2'");
            var f = Screen();
            var search = Field<TextBox>(f, "txtSEARCH");
            // Each key hits one field (order id, barcode, patient name, mobile, pin code) and must
            // leave exactly one row; the last, pin 110001, matches XY2.
            foreach (var key in new[] { "XY", "EV111", "SIT", "9000000001", "110001" })
            {
                search.Text = key;
                // The search runs on key up, so any ordinary key such as A makes it search the
                // current text.
                Call(f, "txtSEARCH_KeyUp", search, new KeyEventArgs(Keys.A));
                Assert.Single(Ids(f));
            }
            Assert.Equal("XY2", Ids(f)[0]);
            search.Text = "ZZZ";
            Call(f, "txtSEARCH_KeyUp", search, new KeyEventArgs(Keys.A));
            Assert.Empty(Ids(f));
        }

        [Fact]
        public void UpdateSavesEveryRowAndSendsTheTickedSms()
        {
            Reset("SMSSEND=Y");
            Order("AB1", "RAM");
            Order("AB2", "SITA");
            Order("AB3", "GITA");
            var f = Screen();
            Key(f, Keys.F5);
            var ab1 = Row(f, "AB1");
            ab1.Cells[10].Value = "EV1IN";
            ab1.Cells[11].Value = "500";
            ab1.Cells[12].Value = "DELIVERED";
            // SMS is ticked on AB1 and AB2 only, so AB3's change to CANCEL is saved but sends
            // nothing.
            ab1.Cells[16].Value = true;
            Row(f, "AB2").Cells[15].Value = "RETURN";
            Row(f, "AB2").Cells[16].Value = true;
            Row(f, "AB3").Cells[15].Value = "CANCEL";
            // F2 saves every listed row, not just the ticked ones.
            Key(f, Keys.F2);
            var saved = Sql("select OrderId,Barcode,Payment,CRemark,BookedStatus,PaymentDate,FPMTDATE from TELRONO_ORDER order by OrderId");
            // AB1 keeps CONFIRM; PaymentDate is stored as today's text in the dd MMMM yyyy form
            // while FPMTDATE is today as a date value.
            Assert.Equal(new object[] { "AB1", "EV1IN", "500", "DELIVERED", "CONFIRM", DateTime.Today.ToString("dd MMMM yyyy"), DateTime.Today }, saved.Rows[0].ItemArray);
            Assert.Equal("RETURN", saved.Rows[1]["BookedStatus"]);
            Assert.Equal("CANCEL", saved.Rows[2]["BookedStatus"]);
            var sent = Gateway();
            // One gateway line per ticked row in grid order; the sender is SMS plus the row's
            // status, and the confirm text carries mobile 98765AB1 and the new barcode.
            Assert.Equal(2, sent.Length);
            Assert.Contains("\"sender\": \"SMSCONFIRM\"", sent[0]);
            Assert.Contains("98765AB1", sent[0]);
            Assert.Contains("EV1IN", sent[0]);
            Assert.Contains("\"sender\": \"SMSRETURN\"", sent[1]);
            Assert.Equal(new[] { "ORDER STATUS UPDATED SUCCESSFULLY" }, Messages);
        }

        static void Products()
        {
            // Two products coded GST12 and GST18, and tax rows for each code and its I-prefixed
            // form plus SGST9; GST18 alone has On Tax, '5' and 9 in place of On Value, '0' and the
            // code's rate.
            Sql(@"insert into TELRONO_PRODUCTMASTER values ('AYUR KIT A','KIT A','GST12','3004','BOX'), ('AYUR KIT B','KIT B','GST18','3005','BOX');
                  insert into TELRONO_TAXSTRUCTURE values
                  (1,'GST12','G12','On Value','0',12,'Inclusive','Percentage','T-Taxable','N','Active'),
                  (2,'IGST12','I12','On Value','0',12,'Inclusive','Percentage','T-Taxable','N','Active'),
                  (3,'GST18','G18','On Tax','5',9,'Inclusive','Percentage','T-Taxable','N','Active'),
                  (4,'IGST18','I18','On Value','0',18,'Inclusive','Percentage','T-Taxable','N','Active'),
                  (5,'SGST9','S9','On Value','0',9,'Inclusive','Percentage','T-Taxable','N','Active')");
        }

        /// <summary>Ticks BILL and SMS with the payment on the given orders, then UPDATE &amp; BILL.</summary>
        static ORDERSTATUS Bill(params string[] idsAndPayments)
        {
            var f = Screen();
            Key(f, Keys.F5);
            // Arguments are order id, payment pairs; each named row gets its payment plus BILL and
            // SMS ticks before F3 runs.
            for (int i = 0; i < idsAndPayments.Length; i += 2)
            {
                Row(f, idsAndPayments[i]).Cells[11].Value = idsAndPayments[i + 1];
                Row(f, idsAndPayments[i]).Cells[17].Value = true;
                Row(f, idsAndPayments[i]).Cells[16].Value = true;
            }
            Key(f, Keys.F3);
            return f;
        }

        /// <summary>
        /// All bill fields of one order joined by spaces, so a whole bill is checked against one
        /// string.
        /// </summary>
        static string BillRow(string order) =>
            string.Join(" ", Sql("select BILLNO,TAXCODE,TAX,TAXABLEAMT,GST,SGST,SGST_VAL,CGST,CGST_VAL,PRODUCTNAME,STATUS,SUBFIRM,FIRM from TELRONO_BILL where ORDERID=@O", "@O", order).Rows[0].ItemArray);

        [Fact]
        public void UpdateAndBillBillsTheTickedConfirmRowsWithTheirOwnNumbers()
        {
            // DEFGST=N takes each order's tax code from its product's row in the product master.
            Reset("DEFGST=N");
            Products();
            Order("AB1", "RAM");
            Order("AB2", "SITA");
            Order("AB3", "GITA");
            Order("AB4", "HARI");
            // AB3 is ticked with an empty payment and AB4 is not ticked, so only two bills are
            // expected.
            var f = Bill("AB1", "1120", "AB2", "1120", "AB3", "");
            Row(f, "AB4").Cells[17].Value = false;
            // Tax is inclusive: 1120 at 12% gives taxable 1120 / 1.12 = 1000 and GST 120, and each
            // bill takes the next number of series B.
            Assert.Equal("B1 GST12 12 1000 120 0 0 0 0 AYUR KIT A COMPLETED SHOP A AYUR HEALTH", BillRow("AB1"));
            Assert.StartsWith("B2 ", BillRow("AB2"));
            Assert.Equal("2", Cell("select count(*) from TELRONO_BILL"));
            // Billed orders get BILLGEN Y; the unbilled AB3 and AB4 stay N.
            Assert.Equal("Y Y N N", string.Join(" ", Sql("select BILLGEN from TELRONO_ORDER order by OrderId").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            Assert.Equal("COMPLETED", Cell("select BILLSTATUS from TELRONO_ORDER where OrderId='AB1'"));
            // The series started at 1 and the two bills used B1 and B2, leaving 3 as the current
            // number.
            Assert.Equal("3", Cell("select CurrNo from TELRONO_BILLSERIES"));
            Assert.Equal(new[] { "ORDER STATUS UPDATED SUCCESSFULLY" }, Messages);
        }

        [Fact]
        public void TaxFormsForHomeAndOtherStates()
        {
            Reset("DEFGST=N");
            Products();
            // 'Rajasthan' still gets the plain code, so the home state is matched regardless of
            // case, while DELHI gets the I-prefixed code.
            Order("AB1", "RAM", state: "Rajasthan");
            Order("AB2", "SITA", state: "DELHI");
            Order("AB3", "GITA", medicine: "KIT B");
            Order("AB4", "HARI", state: "DELHI", medicine: "KIT B");
            Bill("AB1", "1120", "AB2", "1120", "AB3", "1180", "AB4", "1180");
            Assert.Equal("B1 GST12 12 1000 120 0 0 0 0 AYUR KIT A COMPLETED SHOP A AYUR HEALTH", BillRow("AB1"));
            Assert.Equal("B2 IGST12 12 1000 120 0 0 0 0 AYUR KIT A COMPLETED SHOP A AYUR HEALTH", BillRow("AB2"));
            // For GST18 on 1180: taxable 1180 / 1.18 = 1000, GST 180, split in the home state into
            // SGST 9% = 90 and CGST 9% = 90; the other-state IGST18 bill has no split.
            Assert.Equal("B3 GST18 18 1000 180 9 90 9 90 AYUR KIT B COMPLETED SHOP A AYUR HEALTH", BillRow("AB3"));
            Assert.Equal("B4 IGST18 18 1000 180 0 0 0 0 AYUR KIT B COMPLETED SHOP A AYUR HEALTH", BillRow("AB4"));
        }

        [Fact]
        public void TaxCodeFromTheSettingsWhenDefgstIsNotN()
        {
            // With DEFGST=Y the code comes from settings: the medicine named by MDG takes OTAX
            // when OGST=Y, others take TAX, and other states get the I-prefixed form.
            Reset("DEFGST=Y", "TAX=GST12", "MDG=KIT B", "OGST=Y", "OTAX=GST18");
            Products();
            Order("AB1", "RAM", medicine: "KIT B");
            Order("AB2", "SITA", medicine: "KIT B", state: "DELHI");
            Order("AB3", "GITA", medicine: "KIT A", state: "DELHI");
            Bill("AB1", "1180", "AB2", "1180", "AB3", "1120");
            // AB1 (KIT B, home) gives GST18, AB2 (KIT B, DELHI) IGST18, and AB3 (KIT A, DELHI)
            // IGST12.
            Assert.Equal(new[] { "GST18", "IGST18", "IGST12" }, new[] { "AB1", "AB2", "AB3" }.Select(o => BillRow(o).Split(' ')[1]));
            // With OGST=N the MDG medicine falls back to TAX, so KIT B bills as GST12: 1120 gives
            // 1000 and 120.
            Reset("DEFGST=Y", "TAX=GST12", "MDG=KIT B", "OGST=N", "OTAX=GST18");
            Products();
            Order("AB1", "RAM", medicine: "KIT B");
            Bill("AB1", "1120");
            Assert.StartsWith("B1 GST12 12 1000 120", BillRow("AB1"));
        }

        [Fact]
        public void ALaterBillRefusesTheDateButTheSameDayIsAllowed()
        {
            Reset("SMSSEND=Y");
            Products();
            Order("AB1", "RAM", barcode: "EV1IN");
            // A bill already dated tomorrow in the same session, firm and sub-firm blocks billing
            // today.
            Sql("insert into TELRONO_BILL (BILLNO,BILLDATE,ORDERID,STATUS,SESSION,SUBFIRM,FIRM) values ('B0',CURRENT_DATE + 1,'X','COMPLETED','2026-2027','SHOP A','AYUR HEALTH')");
            Bill("AB1", "1120");
            Assert.Equal(new[] { "OOPS....YOU CAN'T GENERATE BILL ON THESE DATE..." }, Messages);
            Assert.Equal("1", Cell("select count(*) from TELRONO_BILL"));
            // The refusal also stops the SMS, though SMSSEND=Y, and no success box is shown.
            Assert.Empty(Gateway());
            // Moving that bill to today shows a bill on the same day is allowed, with one SMS.
            Sql("update TELRONO_BILL set BILLDATE=CURRENT_DATE");
            // The second Bill call does not Reset, so the first run's messages are cleared by
            // hand.
            Messages.Clear();
            Bill("AB1", "1120");
            Assert.Equal("2", Cell("select count(*) from TELRONO_BILL"));
            Assert.Single(Gateway());
            Assert.Equal(new[] { "ORDER STATUS UPDATED SUCCESSFULLY" }, Messages);
        }

        [Fact]
        public void AFailedBillLeavesTheOrderUnbilled()
        {
            Reset();
            Products();
            Order("AB1", "RAM");
            Order("AB2", "SITA");
            // A payment of '.' cannot be billed: AB1 gets no bill and keeps BILLGEN N, while AB2
            // is still billed.
            Bill("AB1", ".", "AB2", "1120");
            Assert.Equal("1", Cell("select count(*) from TELRONO_BILL"));
            Assert.Equal("N Y", string.Join(" ", Sql("select BILLGEN from TELRONO_ORDER order by OrderId").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            // One box besides the success box, which comes last.
            Assert.Equal(2, Messages.Count);
            Assert.Equal("ORDER STATUS UPDATED SUCCESSFULLY", Messages[1]);
        }

        [Fact]
        public void BillBoxOfABilledOrderLocksAndClears()
        {
            Reset();
            Order("AB1", "RAM");
            Order("AB2", "SITA");
            // AB1 is marked billed before the screen loads; AB2 is not.
            Sql("update TELRONO_ORDER set BILLGEN='Y' where OrderId='AB1'");
            var f = Screen();
            Key(f, Keys.F5);
            var grid = Grid(f);
            foreach (var id in new[] { "AB1", "AB2" })
            {
                // A mouse click on the BILL box, then a click on another cell, which ends the edit.
                var box = grid.GetCellDisplayRectangle(17, Row(f, id).Index, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                // The protected mouse methods run in the order a real click raises them, at the
                // middle of the BILL cell, so the grid's own click handling takes place.
                foreach (var m in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                grid.CurrentCell = Row(f, id).Cells[0];
            }
            // The billed AB1 box turns read-only and its tick is cleared; AB2 stays editable and
            // ticked.
            Assert.True(Row(f, "AB1").Cells[17].ReadOnly);
            Assert.False((bool)Row(f, "AB1").Cells[17].Value);
            Assert.False(Row(f, "AB2").Cells[17].ReadOnly);
            Assert.True((bool)Row(f, "AB2").Cells[17].Value);
        }

        static bool Typed(TextBox editor, char c)
        {
            var e = new KeyPressEventArgs(c);
            // OnKeyPress raises KeyPress on the editing control; a handler that refuses the key
            // sets Handled, so true means the key would be accepted.
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(editor, new object[] { e });
            return !e.Handled;
        }

        [Fact]
        public void PaymentTakesDigitsAndOneDotAndCopyNeedsAdminOrT()
        {
            Reset();
            Order("AB1", "RAM");
            // The clerk signs in at level Staff.
            var f = Screen("clerk", "clerk1");
            Key(f, Keys.F5);
            var grid = Grid(f);
            grid.CurrentCell = grid.Rows[0].Cells[11];
            grid.BeginEdit(true);
            var editor = (TextBox)grid.EditingControl;
            editor.Text = "12.5";
            // The payment editor already holds '12.5': a digit and backspace are accepted, a
            // second dot and a letter are refused.
            Assert.Equal(new[] { true, false, false, true }, new[] { '7', '.', 'a', '\b' }.Select(c => Typed(editor, c)));
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[0].Cells[12];
            grid.BeginEdit(true);
            // The remark column takes letters, so the key filter applies to the payment column
            // only.
            Assert.True(Typed((TextBox)grid.EditingControl, 'a'));
            grid.EndEdit();

            var copy = new KeyEventArgs(Keys.Control | Keys.C);
            // Ctrl+C from the Staff user is marked Handled, which stops the copy; for admin it is
            // left alone.
            Call(f, "dgvCOSTATUS_KeyDown", grid, copy);
            Assert.True(copy.Handled);
            var admin = Screen();
            copy = new KeyEventArgs(Keys.Control | Keys.C);
            Call(admin, "dgvCOSTATUS_KeyDown", Grid(admin), copy);
            Assert.False(copy.Handled);
        }

        [Fact]
        public void ToolbarPrintPrintsEveryRowOnOsreport()
        {
            Reset();
            Order("AB1", "RAM");
            Order("AB2", "SITA");
            var f = Screen();
            Key(f, Keys.F5);
            Field<ToolStripButton>(f, "toolStripPrint").PerformClick();
            // One print job is expected; its file names the report, its parameters, and one ROW
            // line per grid row with fields separated by '|'.
            var page = Prints().Single();
            Assert.Contains(@"REPORT C:\AYURVEDAREPORTS\OSREPORT.rpt", page);
            Assert.Contains("PARAM ORGANIZATION=AYUR HEALTH", page);
            Assert.Equal(2, page.Split('\n').Count(l => l.StartsWith("ROW ")));
            Assert.Contains("|SITA|", page);
        }

        static ORDERSTATUS Ticked(int column, params string[] ids)
        {
            // Three CONFIRM orders with barcodes are listed and the given rows ticked in the given
            // column.
            Reset("VPP=Y");
            Order("AB1", "RAM", barcode: "EV1IN");
            Order("AB2", "SITA", barcode: "EV2IN");
            Order("AB3", "GITA", barcode: "EV3IN");
            var f = Screen();
            Key(f, Keys.F5);
            foreach (var id in ids) Row(f, id).Cells[column].Value = true;
            return f;
        }

        /// <summary>
        /// Convert.ToBoolean turns a never-set (null) cell into false, so untouched rows read as
        /// unticked.
        /// </summary>
        static bool[] Ticks(Form f, int column) => Grid(f).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToBoolean(r.Cells[column].Value)).ToArray();

        [Fact]
        public void VppPrintPrintsTheTickedRowsAndUnticksThem()
        {
            var f = Ticked(18, "AB1", "AB3");
            Field<Button>(f, "btnVPPPRINT").PerformClick();
            var page = Prints().Single();
            Assert.Contains(@"REPORT C:\AYURVEDAREPORTS\VPPPRINT.rpt", page);
            // The last field of each ROW line is the barcode, so only the ticked AB1 and AB3 were
            // printed.
            Assert.Equal(new[] { "EV1IN", "EV3IN" }, page.Split('\n').Where(l => l.StartsWith("ROW ")).Select(l => l.Trim().Split('|').Last()));
            // Printing clears every VPP tick afterwards.
            Assert.Equal(new[] { false, false, false }, Ticks(f, 18));
        }

        [Fact]
        public void VppImportPrintsAndExportsThePdfUnderVppPath()
        {
            var f = Ticked(18, "AB2");
            Field<Button>(f, "btnVPPIMPORT").PerformClick();
            Assert.Contains("EV2IN", Prints().Single());
            // The PDF is written under the VPP folder of the working folder and holds only the
            // ticked order.
            var pdf = File.ReadAllText(Path.Combine("VPP", "VPPPRINT.pdf"));
            Assert.Contains("VPPPRINT.rpt", pdf);
            Assert.Contains("EV2IN", pdf);
            Assert.DoesNotContain("EV1IN", pdf);
            Assert.Equal(new[] { false, false, false }, Ticks(f, 18));
        }

        static ExcelWorksheet Workbook(string folder, string name)
        {
            // Finds the one file whose name has the prefix followed by today's date in dd MMMM
            // yyyy form; Single throws on none or several.
            var file = Directory.GetFiles(folder).Single(x => Path.GetFileName(x).Contains(name + DateTime.Now.ToString("dd MMMM yyyy")));
            return new ExcelPackage(new FileInfo(file)).Workbook.Worksheets[1];
        }

        [Fact]
        public void VppDetailPrintsAndWritesTheDatedWorkbook()
        {
            var f = Ticked(18, "AB1", "AB3");
            Field<Button>(f, "btnVPPDETAILPRINT").PerformClick();
            Assert.Contains("VPPPRINT.rpt", Prints().Single());
            var sheet = Workbook("VPP", "FVPPDETAIL");
            Assert.Equal(new object[] { "Order Id", "Booked Date", "Pateint Name", "PinCode", "Post Office", "District", "State", "Amount", "BarCode" },
                Enumerable.Range(1, 9).Select(c => sheet.Cells[1, c].Value));
            // Rows 2 and 3 hold the ticked orders in grid order and row 4 is empty, so unticked
            // orders are not written.
            Assert.Equal(new object[] { "AB1", "AB3", null }, Enumerable.Range(2, 3).Select(r => sheet.Cells[r, 1].Value));
            Assert.Equal("GITA", sheet.Cells[3, 3].Value);
            Assert.Equal("EV3IN", sheet.Cells[3, 9].Value);
            Assert.Equal(new[] { false, false, false }, Ticks(f, 18));
            Assert.Empty(Messages);
        }

        [Fact]
        public void ImportComplainWritesTheDatedWorkbook()
        {
            var f = Ticked(19, "AB2");
            Field<Button>(f, "btnComplain").PerformClick();
            var sheet = Workbook("COMPLAIN", "FCOMPLAINDETAIL");
            Assert.Equal("Bill", sheet.Cells[1, 18].Value);
            // The address cell joins Address and Address2 with a space; column 18, headed Bill,
            // holds N for the unbilled order, and row 3 is empty since only AB2 was ticked.
            Assert.Equal(new object[] { "AB2", "SITA", "1 ROAD NEAR PARK" }, Enumerable.Range(1, 3).Select(c => sheet.Cells[2, c].Value));
            Assert.Equal("N", sheet.Cells[2, 18].Value);
            Assert.Null(sheet.Cells[3, 1].Value);
            Assert.Empty(Messages);
        }

        [Fact]
        public void WhatsAppClickGoesThroughTheSenderOfSmsType()
        {
            // Each SMSTYPE value runs on fresh data, since Reset clears the log and the tables.
            foreach (var type in new[] { "1", "2", "3" })
            {
                Reset("SMSTYPE=" + type);
                Order("AB1", "RAM", barcode: "EV1IN");
                Order("AB2", "SITA", status: "RETURN");
                Order("AB3", "GITA");
                var f = Screen();
                Key(f, Keys.F5);
                foreach (var row in Grid(f).Rows.Cast<DataGridViewRow>().ToList())
                    Call(f, "dgvCOSTATUS_CellClick", f, new DataGridViewCellEventArgs(20, row.Index));
                var sent = Gateway();
                // Only two messages go out, for AB1 (CONFIRM with a barcode) and AB2 (RETURN);
                // AB3, CONFIRM with no barcode, sends nothing.
                Assert.Equal(2, sent.Length);
                // Types 1, 2 and 3 select the GlobalDriver, WHATSAPPBUSINESS and
                // WHATSAPPAUTOMATION senders.
                string sender = type == "1" ? "GlobalDriver" : type == "2" ? "WHATSAPPBUSINESS" : "WHATSAPPAUTOMATION";
                Assert.All(sent, s => Assert.Contains("\"sender\": \"" + sender + "\"", s));
                Assert.Contains("AB1", sent[0]);
                Assert.Contains("EV1IN", sent[0]);
                Assert.Contains("AB2", sent[1]);
                Assert.Contains("HAS COME BACK", sent[1]);
                // Only type 2 carries the default message type DISPATCH seeded by Reset.
                if (type == "2") Assert.Contains("\"msgtype\": \"DISPATCH\"", sent[0]);
                f.Close();
            }
        }

        [Fact]
        public void CloseButtonToolbarAndEscCloseAfterTheConfirmation()
        {
            Reset();
            var f = Screen();
            // Cancel refuses each close confirmation, so all three routes ask and the screen stays
            // open.
            Answer = DialogResult.Cancel;
            Field<Button>(f, "btnCLOSE").PerformClick();
            Key(f, Keys.Escape);
            Field<ToolStripButton>(f, "toolStripClose").PerformClick();
            Assert.False(f.IsDisposed);
            Assert.Equal(3, Messages.Count(m => m == "DO YOU WANT TO CLOSE ?"));
            Answer = DialogResult.OK;
            // With OK the confirmation lets Escape dispose the screen; the button and toolbar
            // routes are then checked on new screens under the same OK answer.
            Key(f, Keys.Escape);
            Assert.True(f.IsDisposed);
            var g = Screen();
            Field<Button>(g, "btnCLOSE").PerformClick();
            var h = Screen();
            Field<ToolStripButton>(h, "toolStripClose").PerformClick();
            Assert.True(g.IsDisposed && h.IsDisposed);
        }
    }
}
