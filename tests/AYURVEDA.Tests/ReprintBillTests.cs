/*
 * Tests the bill reprint screen end to end against a reseeded database. Most tests seed the same
 * fixture with Bills, open the screen from its menu button, and then drive its controls. They then
 * check the listed bill numbers, the line grid, the printed page text, the opened report windows,
 * or the bill and order rows after a void. Lines must pick a bill before print, show or void work
 * on it, because picking the bill is what fills the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AYURVEDA.REPORT;
using Xunit;
using static AYURVEDA.Tests.Harness;

namespace AYURVEDA.Tests
{
    public class ReprintBillTests : ScreenTest
    {
        /// <summary>
        /// Opens the screen through the menu button of that name and returns it as its concrete
        /// form type.
        /// </summary>
        static REPRINTBILL Screen() => Open<REPRINTBILL>("btnREPRINTBILL");

        /// <summary>
        /// Reads the numbers from the rows bound to the bill combo, in list order. A bill with
        /// several lines appears once per line, so B1 shows up twice.
        /// </summary>
        static string[] Bills(Form f) => Field<ComboBox>(f, "cmbBILLNO").Items.Cast<System.Data.DataRowView>().Select(r => r["BILLNO"].ToString()).ToArray();

        /// <summary>
        /// Inserts one bill line with fixed figures: price 1120, taxable 1000 and GST 120 at 12
        /// percent. It then marks the order as billed. The day is pasted into the SQL as an
        /// expression such as "CURRENT_DATE - 1", while the other values are bound as parameters.
        /// </summary>
        static void Bill(string billno, string order, string day = "CURRENT_DATE", string status = "COMPLETED", string session = "2026-2027", string subfirm = "SHOP A")
        {
            Sql("insert into TELRONO_BILL (BILLPREFIX,BILLNO,BILLDATE,ORDERID,ORDERDATE,PATEINTID,PRODUCTNAME,SHORTNAME,PRICE,MRP,QUANTITY,TAXCODE,TAX,TAXABLEAMT,GST,STATUS,SESSION,SUBFIRM,FIRM) " +
                "values ('B',@B," + day + ",@O,CURRENT_DATE,@P,'AYUR KIT A','KIT A',1120,1120,1,'GST12',12,1000,120,@S,@SE,@SF,'AYUR HEALTH')",
                "@B", billno, "@O", order, "@P", "P" + order, "@S", status, "@SE", session, "@SF", subfirm);
            // Sets the order to Y COMPLETED so the void test can watch it change to N CANCELED.
            Sql("update TELRONO_ORDER set BILLGEN='Y', BILLSTATUS='COMPLETED' where OrderId=@O", "@O", order);
        }

        /// <summary>
        /// Apart from B1, each bill differs from the defaults in exactly one way: status, date,
        /// sub-firm or session. Only B1, billed on both AB1 and AB2, matches the screen's opening
        /// filters.
        /// </summary>
        static void Bills()
        {
            Reset();
            Sql("insert into TELRONO_PRODUCTMASTER values ('AYUR KIT A','KIT A','GST12','3004','BOX')");
            // Orders must exist first, because Bill updates TELRONO_ORDER by OrderId.
            foreach (var id in new[] { "AB1", "AB2", "AB3", "AB4", "AB5", "AB6" }) Order(id, id);
            Bill("B1", "AB1");
            Bill("B1", "AB2");
            Bill("B2", "AB3", status: "CANCELED");
            Bill("B3", "AB4", day: "CURRENT_DATE - 1");
            Bill("B4", "AB5", subfirm: "SHOP B");
            Bill("B5", "AB6", session: "2025-2026");
        }

        static DataGridView Lines(REPRINTBILL f, string billno)
        {
            var box = Field<ComboBox>(f, "cmbBILLNO");
            // Selects by the position of the first match. An unknown number gives -1 and clears
            // the selection.
            box.SelectedIndex = Bills(f).ToList().IndexOf(billno);
            return Field<DataGridView>(f, "dgvBILL");
        }

        [Fact]
        public void OpenListsTheDaysBillsOfSessionSubFirmAndFirm()
        {
            Bills();
            var f = Screen();
            Assert.Equal("SHOP A", Field<ComboBox>(f, "cmbFIRM").Text);
            // Two entries, SHOP A and SHOP B, come from the seeded sub-firms, and the first one is
            // chosen.
            Assert.Equal(2, Field<ComboBox>(f, "cmbFIRM").Items.Count);
            // B2 is left out only because it is canceled, and B3, B4 and B5 are left out by date,
            // sub-firm and session.
            Assert.Equal(new[] { "B1", "B1" }, Bills(f));
            Assert.Equal(-1, Field<ComboBox>(f, "cmbBILLNO").SelectedIndex);
            Assert.Empty(Messages);
        }

        [Fact]
        public void DateAndFirmChangesReloadTheList()
        {
            Bills();
            var f = Screen();
            // Changing the date alone reloads the list, so yesterday gives just B3.
            Field<DateTimePicker>(f, "dateSELECT").Value = DateTime.Today.AddDays(-1);
            Assert.Equal(new[] { "B3" }, Bills(f));
            Field<DateTimePicker>(f, "dateSELECT").Value = DateTime.Today;
            Field<ComboBox>(f, "cmbFIRM").SelectedIndex = 1;
            Assert.Equal("SHOP B", Field<ComboBox>(f, "cmbFIRM").Text);
            Assert.Equal(new[] { "B4" }, Bills(f));
        }

        [Fact]
        public void ChoosingABillShowsItsLines()
        {
            Bills();
            var grid = Lines(Screen(), "B1");
            // Each row reads patient, order, price, quantity and status, one row for each of B1's
            // two orders.
            Assert.Equal(new[] { "PAB1 AB1 1120 1 COMPLETED", "PAB2 AB2 1120 1 COMPLETED" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))));
        }

        [Fact]
        public void PrintPrintsTheBillOnGa1WithHsnUnlessDefgstIsY()
        {
            Bills();
            var f = Screen();
            Lines(f, "B1");
            Field<Button>(f, "btnPRINT").PerformClick();
            var page = Prints().Single();
            Assert.Contains(@"REPORT C:\AYURVEDAREPORTS\GA1.rpt", page);
            Assert.Contains("PARAM Header=SHOP A", page);
            Assert.Contains("PARAM BILLHEADER=SHOP A HEADER", page);
            Assert.Contains("PARAM BILLFOOTER=SHOP A FOOTER", page);
            Assert.Contains("PARAM SNO=DEVELOPED BY TELRONO - 0000000000", page);
            // With the default settings the column list ends in HSN and UOM, and each B1 line
            // becomes a ROW.
            Assert.EndsWith("|HSN|UOM", page.Split('\n').Single(l => l.StartsWith("COLUMNS")));
            Assert.Equal(2, page.Split('\n').Count(l => l.StartsWith("ROW B1|")));

            // Reseeds with DEFGST=Y and only B4 under SHOP B. The columns then end in POTehsil and
            // the bill header is empty.
            Reset("DEFGST=Y");
            Order("AB5", "AB5");
            Bill("B4", "AB5", subfirm: "SHOP B");
            f = Screen();
            Field<ComboBox>(f, "cmbFIRM").SelectedIndex = 1;
            Lines(f, "B4");
            Field<Button>(f, "btnPRINT").PerformClick();
            page = Prints().Single();
            Assert.EndsWith("|POTehsil", page.Split('\n').Single(l => l.StartsWith("COLUMNS")));
            Assert.Contains("PARAM BILLHEADER=\n", page);
            Assert.Single(page.Split('\n').Where(l => l.StartsWith("ROW B4|")));
            Assert.Empty(Messages);
        }

        [Fact]
        public void ShowOpensTheBillInItsOwnWindowEachTime()
        {
            Bills();
            var f = Screen();
            Lines(f, "B1");
            Field<Button>(f, "btnSHOW").PerformClick();
            Field<Button>(f, "btnSHOW").PerformClick();
            // Two clicks leave two report windows open, so each click opens a new one.
            var shown = Application.OpenForms.OfType<REPRINTBILLFORM>().ToList();
            Assert.Equal(2, shown.Count);
            var text = Field<CrystalDecisions.Windows.Forms.CrystalReportViewer>(shown[0], "crystalReportViewer1").Text;
            Assert.Contains("GA1.rpt", text);
            Assert.Contains("PARAM BILLHEADER=SHOP A HEADER", text);
            // HSN 3004 and UOM BOX on each row come from the seeded product master.
            Assert.Equal(2, text.Split('\n').Count(l => l.StartsWith("ROW B1|") && l.Contains("|3004|BOX")));
            Assert.Empty(Messages);
        }

        [Fact]
        public void VoidBillChecksTheNumberThenCancelsTheBillAndItsOrders()
        {
            Bills();
            var f = Screen();
            var box = Field<ComboBox>(f, "cmbBILLNO");
            var tip = Field<ToolTip>(f, "tooltip");
            // An empty number is rejected with the EMPTY tip before any confirmation is asked.
            Field<Button>(f, "btnVOIDBILL").PerformClick();
            Assert.Equal("EMPTY", tip.ToolTipTitle);
            box.Text = "B9";
            Answer = DialogResult.Yes;
            Field<Button>(f, "btnVOIDBILL").PerformClick();
            Assert.Equal("WRONG BILL", tip.ToolTipTitle);

            Lines(f, "B1");
            // The typed text decides the target. B3, which is yesterday's bill and absent from
            // today's list, is still voided, and only its order AB4 changes.
            box.Text = "B3";
            Field<Button>(f, "btnVOIDBILL").PerformClick();
            Assert.Equal("CANCELED", Sql("select STATUS from TELRONO_BILL where BILLNO='B3'").Rows[0][0]);
            // Sorting in descending order puts AB4 before AB1.
            Assert.Equal("N CANCELED|Y COMPLETED", string.Join("|", Sql("select BILLGEN || ' ' || BILLSTATUS from TELRONO_ORDER where OrderId in ('AB4','AB1') order by OrderId desc").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));

            Lines(f, "B1");
            // Answering No leaves B1 untouched. Answering Yes then cancels both of its lines and
            // both orders, leaves AB5 alone, and empties the list.
            Answer = DialogResult.No;
            Field<Button>(f, "btnVOIDBILL").PerformClick();
            Assert.Equal("0", Sql("select count(*) from TELRONO_BILL where STATUS='CANCELED' and BILLNO='B1'").Rows[0][0].ToString());
            Answer = DialogResult.Yes;
            Field<Button>(f, "btnVOIDBILL").PerformClick();
            Assert.Equal(new[] { "CANCELED", "CANCELED" }, Sql("select STATUS from TELRONO_BILL where BILLNO='B1'").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            Assert.Equal("N CANCELED|N CANCELED|Y COMPLETED", string.Join("|", Sql("select BILLGEN || ' ' || BILLSTATUS from TELRONO_ORDER where OrderId in ('AB1','AB2','AB5') order by OrderId").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            Assert.Empty(Bills(f));
        }

        [Fact]
        public void KeysUpperCaseEnterMovesOnAndEscClosesAfterTheConfirmation()
        {
            Reset();
            var f = Screen();
            var typed = new KeyPressEventArgs('b');
            // Typed letters are upper-cased in place in the event args.
            Call(f, "cmbBILLNO_KeyPress", f, typed);
            Assert.Equal('B', typed.KeyChar);
            f.ActiveControl = Field<ComboBox>(f, "cmbBILLNO");
            var enter = new KeyEventArgs(Keys.Enter);
            // Enter is swallowed and moves focus off the combo.
            Call(f, "REPRINTBILL_KeyDown", f, enter);
            Assert.True(enter.SuppressKeyPress);
            Assert.NotSame(Field<ComboBox>(f, "cmbBILLNO"), f.ActiveControl);
            // Escape and the Close button both ask first. With Cancel the form stays open, and
            // with OK it is disposed.
            Answer = DialogResult.Cancel;
            Call(f, "REPRINTBILL_KeyDown", f, new KeyEventArgs(Keys.Escape));
            Field<Button>(f, "btnCLOSE").PerformClick();
            Assert.False(f.IsDisposed);
            Answer = DialogResult.OK;
            Call(f, "REPRINTBILL_KeyDown", f, new KeyEventArgs(Keys.Escape));
            Assert.True(f.IsDisposed);
            // Answer is still OK here, so Close disposes the new form straight away.
            var g = Screen();
            Field<Button>(g, "btnCLOSE").PerformClick();
            Assert.True(g.IsDisposed);
        }
    }
}
