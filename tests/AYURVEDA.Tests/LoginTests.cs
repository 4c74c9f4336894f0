/*
 * Checks LOGIN against the seeded users: a good sign-in fills the date, session and level labels,
 * retitles the form and opens ORDER STATUS and REPRINT BILL as owned forms, while an empty field
 * or a wrong password only shows a box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static AYURVEDA.Tests.Harness;

namespace AYURVEDA.Tests
{
    public class LoginTests : ScreenTest
    {
        [Fact]
        public void SignInFillsTheLabelsAndOpensBothScreensAsOwner()
        {
            Reset();
            var login = SignIn();
            // The date label shows today as a two-digit day, the full month name and the year.
            Assert.Equal(DateTime.Now.ToString("dd MMMM yyyy"), login.label9.Text);
            Assert.Equal("2026-2027", login.label13.Text);
            Assert.Equal("Admin", login.lbluserlevel.Text);
            Assert.Equal("LOGIN->AYUR HEALTH", login.Text);
            Field<Button>(login, "btnORDERSTATUS").PerformClick();
            Field<Button>(login, "btnREPRINTBILL").PerformClick();
            Assert.Single(login.OwnedForms.OfType<ORDERSTATUS>());
            Assert.Equal("REPRINT BILL->AYUR HEALTH", login.OwnedForms.OfType<REPRINTBILL>().Single().Text);
            Assert.Empty(Messages);
            login.Close();
        }

        [Fact]
        public void EmptyFieldOrWrongPasswordIsRefused()
        {
            Reset();
            var empty = SignIn(password: "");
            var wrong = SignIn(password: "nope");
            // The box timer records both refusals in sign-in order.
            Assert.Equal(new[] { "USER NAME, PASSWORD AND SESSION SHOULDN'T EMPTY", "WRONG USER NAME OR PASSWORD" }, Messages);
            // A wrong password leaves the screen buttons disabled, and the empty attempt keeps the
            // plain LOGIN title.
            Assert.False(Field<Button>(wrong, "btnORDERSTATUS").Enabled);
            Assert.Equal("LOGIN", empty.Text);
            empty.Close();
            wrong.Close();
        }
    }
}
