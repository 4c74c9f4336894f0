/*
 * Sends order dispatch and return notices by posting form fields to a web service, with one public
 * class per channel. Every public method builds its text from the dispatch or return template,
 * adds the footer where that channel uses it, and calls SEND with the INI key of its service URL
 * and a fixed sender name. SEND rereads SETTING.ini on every message, so a changed URL takes
 * effect at once.
 */
using System.Collections.Specialized;
using System.Net;

namespace AYURVEDA.CLASS
{
    /// <summary>
    /// Posts one message to the service whose URL stands under key urlkey in SETTING.ini (section
    /// SP), with the mobile number, the text and the sender's name.
    /// </summary>
    static class GATEWAY
    {
        internal static void SEND(string urlkey, string sender, string mobile, string message, NameValueCollection extra = null)
        {
            IniFile MyIni = new IniFile(@"C:\AYURVEDAREPORTS\SETTING.ini");
            NameValueCollection values = new NameValueCollection { { "sender", sender }, { "mobile", mobile }, { "message", message } };
            if (extra != null)
            {
                // Add(NameValueCollection) appends after sender, mobile and message, so a key
                // already present keeps both values instead of being replaced.
                values.Add(extra);
            }
            using (WebClient client = new WebClient())
            {
                // UploadValues with no method argument sends a form-encoded POST; the reply body
                // is discarded, and since nothing here catches, any failed upload reaches the
                // caller as an exception.
                client.UploadValues(MyIni.IniReadValue("SP", urlkey), values);
            }
        }

        /// <summary>
        /// Parts are joined as given: CONFIRMTEXT("7", "D", "B") yields "YOUR ORDER 7 IS DISPATCHED
        /// ON D. BARCODE B.", and a null part becomes empty.
        /// </summary>
        internal static string CONFIRMTEXT(string orderid, string date, string barcode)
        {
            return "YOUR ORDER " + orderid + " IS DISPATCHED ON " + date + ". BARCODE " + barcode + ".";
        }

        internal static string RETURNTEXT(string orderid, string date, string barcode)
        {
            return "YOUR ORDER " + orderid + " DATED " + date + " HAS COME BACK TO US. BARCODE " + barcode + ".";
        }

        /// <summary>
        /// Starts with a space so it can follow a sentence directly; with all four parts empty it
        /// still yields three spaces, "QUERIES:" and two spaces.
        /// </summary>
        internal static string FOOTER(string loctext, string tradetext, string queryno, string website)
        {
            return " " + loctext + " " + tradetext + " QUERIES: " + queryno + " " + website;
        }
    }

    /// <summary>SMS for a dispatched (CONFIRM) order.</summary>
    public class SMSCONFIRM
    {
        /// <summary>
        /// SMS carries only the template text, with no footer or extra fields; SMSRETURN below
        /// differs only in sender name and template.
        /// </summary>
        public static void SendSms(string mobile, string orderid, string date, string barcode)
        {
            GATEWAY.SEND("SMSURL", "SMSCONFIRM", mobile, GATEWAY.CONFIRMTEXT(orderid, date, barcode));
        }
    }

    /// <summary>SMS for a RETURN order.</summary>
    public class SMSRETURN
    {
        public static void SendSms(string mobile, string orderid, string date, string barcode)
        {
            GATEWAY.SEND("SMSURL", "SMSRETURN", mobile, GATEWAY.RETURNTEXT(orderid, date, barcode));
        }
    }

    /// <summary>WhatsApp notices through the WhatsApp driver service (SMSTYPE 1).</summary>
    public class GlobalDriver
    {
        public static void SENDOSCMSG(string mobile, string orderid, string date, string barcode)
        {
            GATEWAY.SEND("WAPPDRIVERURL", "GlobalDriver", mobile, GATEWAY.CONFIRMTEXT(orderid, date, barcode));
        }

        public static void SENDOSRMSG(string mobile, string orderid, string date, string barcode)
        {
            GATEWAY.SEND("WAPPDRIVERURL", "GlobalDriver", mobile, GATEWAY.RETURNTEXT(orderid, date, barcode));
        }
    }

    /// <summary>WhatsApp Business notices (SMSTYPE 2): with patient, medicine, message type and picture.</summary>
    public class WHATSAPPBUSINESS
    {
        /// <summary>
        /// With pateint "P" and medicine "M" the text reads "DEAR P, YOUR ORDER ... BARCODE B.
        /// MEDICINE M." followed by the footer; msgtype and imgurl go as separate msgtype and image
        /// fields.
        /// </summary>
        public static void SENDOSCMSG(string mobile, string orderid, string pateint, string date, string medicine, string barcode, string loctext, string tradetext, string queryno, string website, string msgtype, string imgurl)
        {
            GATEWAY.SEND("WAPPBUSINESSURL", "WHATSAPPBUSINESS", mobile, "DEAR " + pateint + ", " + GATEWAY.CONFIRMTEXT(orderid, date, barcode) + " MEDICINE " + medicine + "." + GATEWAY.FOOTER(loctext, tradetext, queryno, website),
                new NameValueCollection { { "msgtype", msgtype }, { "image", imgurl } });
        }

        public static void SENDOSRMSG(string mobile, string orderid, string pateint, string date, string medicine, string barcode, string loctext, string tradetext, string queryno, string website, string msgtype, string imgurl)
        {
            GATEWAY.SEND("WAPPBUSINESSURL", "WHATSAPPBUSINESS", mobile, "DEAR " + pateint + ", " + GATEWAY.RETURNTEXT(orderid, date, barcode) + " MEDICINE " + medicine + "." + GATEWAY.FOOTER(loctext, tradetext, queryno, website),
                new NameValueCollection { { "msgtype", msgtype }, { "image", imgurl } });
        }
    }

    /// <summary>WhatsApp notices through the automation service (any other SMSTYPE).</summary>
    public class WHATSAPPAUTOMATION
    {
        /// <summary>
        /// Unlike the business variant there is no greeting or medicine, the footer follows the
        /// barcode sentence directly, and no image field is sent.
        /// </summary>
        public static void SENDOSCMSG(string mobile, string orderid, string date, string barcode, string loctext, string tradetext, string queryno, string website, string msgtype)
        {
            GATEWAY.SEND("WAPPAUTOMATIONURL", "WHATSAPPAUTOMATION", mobile, GATEWAY.CONFIRMTEXT(orderid, date, barcode) + GATEWAY.FOOTER(loctext, tradetext, queryno, website),
                new NameValueCollection { { "msgtype", msgtype } });
        }

        public static void SENDOSRMSG(string mobile, string orderid, string date, string barcode, string loctext, string tradetext, string queryno, string website, string msgtype)
        {
            GATEWAY.SEND("WAPPAUTOMATIONURL", "WHATSAPPAUTOMATION", mobile, GATEWAY.RETURNTEXT(orderid, date, barcode) + GATEWAY.FOOTER(loctext, tradetext, queryno, website),
                new NameValueCollection { { "msgtype", msgtype } });
        }
    }
}
