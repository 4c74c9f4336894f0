/*
 * Sets up each screen test and drives the WinForms screens through reflection. Reset must run
 * first in every test: it rebuilds the working folder, makes it the current directory, rewrites
 * SETTING.ini, empties and reseeds the tables, clears the recorded messages and the gateway log,
 * and starts the one timer that answers message boxes. Tests then add rows with Order and Sql,
 * open screens with SignIn or Open, press private buttons and handlers with Field and Call, and
 * read results back through Sql, Messages, Gateway and Prints. All of this static state is shared
 * between tests, which is why the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AYURVEDA;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AYURVEDA.Tests
{
    /// <summary>Closes every window a test left open, so none is left to the finalizer.</summary>
    public abstract class ScreenTest : IDisposable
    {
        /// <summary>
        /// xUnit disposes the test class after each test, so screens one test leaves open are gone
        /// before the next begins.
        /// </summary>
        public void Dispose()
        {
            // ToList takes a snapshot because disposing a form removes it from OpenForms, which
            // would break a live enumeration; Reverse disposes forms in the opposite of the
            // collection's order.
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                f.Dispose();
        }
    }

    /// <summary>
    /// Runs the screens as LOGIN opens them, against the stand-ins that .ci/run starts: a working
    /// folder with SETTING.ini, rows put in through SqlClient, message boxes answered as they open.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// Root of the checkout, found once when the class is first used; Work, GatewayLog and the
        /// files Reset copies all sit under it.
        /// </summary>
        public static readonly string Top = FindTop();
        public static readonly string Work = Path.Combine(Top, "run", "tests");
        /// <summary>
        /// Text of each message box that AnswerBoxes closed, in the order they were closed.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Result given to every message box; a test sets Cancel to refuse a confirmation, and
        /// Reset puts it back to OK.
        /// </summary>
        public static DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// Created on the first Reset and kept for the whole run, so only one timer ever answers
        /// boxes.
        /// </summary>
        static Timer boxes;

        static string FindTop()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the test binaries' folder until one has a stubs subfolder; if no
            // ancestor has one, Parent ends as null and the loop throws.
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>A fresh working folder, SETTING.ini with the given "KEY=value" changes, empty tables.</summary>
        public static void Reset(params string[] settings)
        {
            // Deleting the whole folder drops the PRINTS, VPP and COMPLAIN output of the previous
            // test, so Prints and the workbook lookups see only this test's files.
            if (Directory.Exists(Work)) Directory.Delete(Work, true);
            Directory.CreateDirectory(Path.Combine(Work, "VPP"));
            Directory.CreateDirectory(Path.Combine(Work, "COMPLAIN"));
            // Relative paths such as PRINTS and VPP now resolve inside Work.
            Directory.SetCurrentDirectory(Work);
            var lines = File.ReadAllLines(Path.Combine(Top, "src", "AYURVEDAREPORTS", "SETTING.ini")).ToList();
            foreach (var s in settings)
            {
                // The key keeps its '=', so for example 'HC=2,3' removes lines starting 'HC=' but
                // leaves 'HCE=Y'; a setting with no '=' gives an empty key, which matches and
                // removes every line.
                string key = s.Substring(0, s.IndexOf('=') + 1);
                lines.RemoveAll(l => l.StartsWith(key));
                // The new value goes at the end of the file, not in the old line's place.
                lines.Add(s);
            }
            // The edited settings are written to the fixed C:\AYURVEDAREPORTS folder rather than
            // into Work.
            File.WriteAllLines(@"C:\AYURVEDAREPORTS\SETTING.ini", lines);
            File.Copy(Path.Combine(Top, "src", "AYURVEDAREPORTS", "whatsappimage.jpg"), @"C:\AYURVEDAREPORTS\whatsappimage.jpg");
            // One batch empties every table and seeds two users (admin at level Admin, clerk at
            // level Staff), firm SHOP A with flag T, five statuses, DISPATCH as the default
            // message, RAJASTHAN as SHOP A's state, and a Bill series with prefix B starting at 1.
            Sql(@"delete from TELRONO_USER; delete from TELRONO_ORGANIZATION; delete from TELRONO_FIRM; delete from TELRONO_STATUS;
                  delete from TELRONO_PATEINT; delete from TELRONO_ORDER; delete from TELRONO_PRODUCTMASTER; delete from TELRONO_TAXSTRUCTURE;
                  delete from TELRONO_ROUNDOFF; delete from TELRONO_HEADERFOOTER; delete from TELRONO_BILL; delete from TELRONO_DEFAULTMSG;
                  delete from TELRONO_BILLSERIES;
                  insert into TELRONO_USER values ('admin','secret','Admin','AYUR HEALTH'), ('clerk','clerk1','Staff','AYUR HEALTH');
                  insert into TELRONO_ORGANIZATION values ('SHOP A','T');
                  insert into TELRONO_FIRM values ('SHOP A'), ('SHOP B');
                  insert into TELRONO_STATUS values ('BOOKED'), ('CANCEL'), ('CONFIRM'), ('PENDING'), ('RETURN');
                  insert into TELRONO_DEFAULTMSG values ('1','DISPATCH');
                  insert into TELRONO_HEADERFOOTER values ('SHOP A','AYUR HEALTH','SHOP A HEADER','SHOP A FOOTER','RAJASTHAN');
                  insert into TELRONO_BILLSERIES values ('Bill','2026-2027','SHOP A','AYUR HEALTH','B',1);");
            Messages.Clear();
            Answer = DialogResult.OK;
            // The gateway log lies outside Work, so the folder delete above does not clear it.
            if (File.Exists(GatewayLog)) File.Delete(GatewayLog);
            if (boxes == null)
            {
                // A WinForms timer ticks on the UI thread's message loop, which a modal box keeps
                // pumping, so boxes are answered while the code that showed them is still waiting.
                boxes = new Timer { Interval = 50 };
                boxes.Tick += (s, e) => AnswerBoxes();
                boxes.Start();
            }
        }

        /// <summary>Records the text of each open message box and closes it with Answer.</summary>
        static void AnswerBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only forms whose type is named MessageBoxForm are answered; every other screen
                // is left open.
                if (f.GetType().Name != "MessageBoxForm") continue;
                // The text is read from the first non-public instance string field whose name
                // contains 'text'; if there is none, null is recorded.
                var text = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string) && x.Name.Contains("text")).Select(x => (string)x.GetValue(f)).FirstOrDefault();
                Messages.Add(text);
                // Setting DialogResult closes a modal form and becomes the value its caller gets
                // back.
                f.DialogResult = Answer;
            }
        }

        /// <summary>A patient and an order of today, CONFIRM unless said.</summary>
        public static void Order(string id, string patient, string state = "RAJASTHAN", string status = "CONFIRM", string post = "POST", string barcode = "", string medicine = "KIT A", string when = "CURRENT_DATE")
        {
            // The patient id is 'P' plus the name, and the mobile is '98765' plus the order id, so
            // order AB1 gets 98765AB1; 'on conflict do nothing' lets several orders share one
            // patient. Every value is a parameter except when, which is pasted into the text so
            // that it can be an expression such as 'CURRENT_DATE - 10'.
            Sql("insert into TELRONO_PATEINT (PateintId,PateintName,PateintCO,MobileNo,Address,PinCode,Post,Tehsil,District,State,Medicine) values (@P,@N,'S/O X','98765' || @I,'1 ROAD','302001','GPO','TEH','DIST',@S,@M) on conflict do nothing;" +
                "insert into TELRONO_ORDER (OrderId,PateintId,Address,Address2,PinCode,Post,Tehsil,District,State,Medicine,ORDERNOTE,Amount,Time,BookedDate,BookedStatus,PAYMENTTYPE,POSTBY,Barcode,Payment,CRemark) " +
                "values (@I,@P,'1 ROAD','NEAR PARK','302001','GPO','TEH','DIST',@S,@M,'NOTE',1120,'1'," + when + ",@ST,'VPP',@PO,@B,'','')",
                "@I", id, "@P", "P" + patient, "@N", patient, "@S", state, "@M", medicine, "@ST", status, "@PO", post, "@B", barcode);
        }

        /// <summary>
        /// Fill returns the rows of a query; for a batch with no result set the returned table is
        /// simply empty.
        /// </summary>
        public static DataTable Sql(string sql, params object[] args)
        {
            using (var con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["AYURVEDA"].ConnectionString))
            using (var da = new SqlDataAdapter(sql, con))
            {
                // Arguments come as name, value pairs, e.g. "@O", "AB1"; an odd count throws on
                // the missing value.
                for (int i = 0; i < args.Length; i += 2)
                    da.SelectCommand.Parameters.AddWithValue((string)args[i], args[i + 1]);
                var dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public static string GatewayLog => Path.Combine(Top, "run", "tests-gateway.log");

        /// <summary>
        /// An absent log means nothing was sent.
        /// </summary>
        public static string[] Gateway() => File.Exists(GatewayLog) ? File.ReadAllLines(GatewayLog) : new string[0];

        /// <summary>
        /// A refused sign-in shows a box, which the timer answers, and the form is still returned.
        /// </summary>
        public static LOGIN SignIn(string user = "admin", string password = "secret", string session = "2026-2027")
        {
            var login = new LOGIN();
            login.Show();
            Field<TextBox>(login, "txtUSERNAME").Text = user;
            Field<TextBox>(login, "txtPASSWORD").Text = password;
            Field<TextBox>(login, "txtSESSION").Text = session;
            Field<Button>(login, "btnLOGIN").PerformClick();
            return login;
        }

        /// <summary>Signs in and opens a screen from LOGIN's button, as a user does.</summary>
        public static T Open<T>(string button, string user = "admin", string password = "secret") where T : Form
        {
            // Every call signs in on a new LOGIN, so each screen a test opens has its own owner.
            var login = SignIn(user, password);
            Field<Button>(login, button).PerformClick();
            // DoEvents runs the messages pending from the click before the owned forms are read.
            Application.DoEvents();
            // Single throws unless the click added exactly one owned form of type T.
            return login.OwnedForms.OfType<T>().Single();
        }

        /// <summary>
        /// Reads a field by its declared name, public or not; an unknown name makes GetField return
        /// null and the call throw.
        /// </summary>
        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Only non-public methods, such as private event handlers, are found this way.
        /// </summary>
        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// One string per file under PRINTS, in file name order; no folder means nothing was
        /// printed.
        /// </summary>
        public static string[] Prints() =>
            Directory.Exists("PRINTS") ? Directory.GetFiles("PRINTS").OrderBy(f => f).Select(File.ReadAllText).ToArray() : new string[0];
    }
}
