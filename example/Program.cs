using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Text;
using System.Xml;
using ZalroRia;
using ZalroRia.Stubs;

namespace ZalroRia.Example
{
    /// <summary>
    /// The caller's own server object: UpdateEntity forwards to it by name.
    /// </summary>
    public class ExampleServer
    {
        /// <summary>
        /// Holds the rows that mergerNems appends and GetNemsList filters, for as long as this
        /// ExampleServer lives.
        /// </summary>
        private readonly DataTable nems = new DataTable("NEMS");

        public ExampleServer()
        {
            // Columns added by name only are string columns, so both fields hold the strings
            // passed in.
            nems.Columns.Add("SEQ_NO");
            nems.Columns.Add("EMS_NO");
        }

        public bool mergerNems(string seqno, string emsno, ref string msg)
        {
            // No duplicate check: saving the same seqno twice gives two rows.
            nems.Rows.Add(seqno, emsno);
            msg = "总运单 " + seqno + " 已保存为 " + emsno;
            return true;
        }

        public DataTable GetNemsList(Hashtable qryExp, ref string msg)
        {
            // Clone copies the columns but no rows, so dt starts empty with the same schema.
            DataTable dt = nems.Clone();
            foreach (DataRow row in nems.Rows)
                if (row["EMS_NO"].Equals(qryExp["EMS_NO"]))
                    dt.ImportRow(row);
            msg = "共 " + dt.Rows.Count + " 条";
            return dt;
        }
    }

    public class Program
    {
        /// <summary>
        /// Builds a form body from every input element, keeping each hidden value so lt goes back
        /// unchanged. For example, inputs username, password and lt=LT-1 give
        /// "username=example&amp;password=…&amp;lt=LT-1". Only values are escaped, not names.
        /// </summary>
        private static StringBuilder FillForm(XmlDocument form, string user, string password)
        {
            StringBuilder buffer = new StringBuilder();
            foreach (XmlElement input in form.GetElementsByTagName("input"))
            {
                string name = input.GetAttribute("name");
                string value = name == "username" ? user : name == "password" ? password : input.GetAttribute("value");
                buffer.Append(buffer.Length == 0 ? "" : "&").Append(name).Append('=').Append(Uri.EscapeDataString(value));
            }
            return buffer;
        }

        public static void Main()
        {
            string user = "example";
            string password = Guid.NewGuid().ToString("N");
            using (SingleWindowStandIn standIn = new SingleWindowStandIn(user, password))
            {
                WebRequest.DefaultWebProxy = new WebProxy(standIn.Address);
                WebHelperSingle.DecodeUrl = standIn.Address + "js/decode";
                ServicePointManager.DefaultConnectionLimit = 100;
                string msg = "";

                XmlDocument form;
                WebHelperSingle.getLogonForm(out form);
                // The form's action is a path with its service query, so the host is put in front.
                bool signedIn = WebHelperSingle.Login("https://app.singlewindow.cn" + form.DocumentElement.GetAttribute("action"), FillForm(form, user, password), ref msg);
                Console.WriteLine("Login: " + signedIn + " " + msg);
                // Kept in the shared PublicHelper so later desk calls such as GetPostSingle can
                // send it.
                EntityData.PublicHelper.rdtime = WebHelperSingle.getrdtime(ref msg);
                Console.WriteLine("rdtime: " + EntityData.PublicHelper.rdtime + " " + msg);
                Console.WriteLine("GetPostSingle: " + WebHelperSingle.GetPostSingle("https://swapp.singlewindow.cn/splserver/sw/spl/para/getUserinfo", "{}", ref msg) + " " + msg);

                WebHelperSingle.getLogonForm_qp(out form);
                string ticket = WebHelperSingle.Login_qp("http://app.singlewindow.cn" + form.DocumentElement.GetAttribute("action"), FillForm(form, user, password), ref msg);
                Console.WriteLine("QuickPass ticket: " + ticket + " " + msg);

                // Must be set before the UpdateEntity calls below.
                UpdateEntity.serverObject = new ExampleServer();
                bool saved = UpdateEntity.mergerNems("S0001", "E2026001", ref msg);
                Console.WriteLine("mergerNems: " + saved + " " + msg);
                DataTable list = UpdateEntity.GetNemsList(new Hashtable { { "EMS_NO", "E2026001" } }, ref msg);
                Console.WriteLine("GetNemsList: " + msg);
                foreach (DataRow row in list.Rows)
                    Console.WriteLine("  " + row["SEQ_NO"] + " " + row["EMS_NO"]);
            }
        }
    }
}
