using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using Xunit;
using ZalroRia.Stubs;

namespace ZalroRia.Tests
{
    /// <summary>Starts the stand-in and points .NET at it, as a caller does.</summary>
    public class StandInFixture : IDisposable
    {
        public const string User = "tester";
        public const string Password = "pw-123";
        public readonly SingleWindowStandIn StandIn = new SingleWindowStandIn(User, Password);

        public StandInFixture()
        {
            WebRequest.DefaultWebProxy = new WebProxy(StandIn.Address);
            WebHelperSingle.DecodeUrl = StandIn.Address + "js/decode";
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        public void Dispose()
        {
            StandIn.Dispose();
        }
    }

    public class SingleWindowTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture fixture;

        public SingleWindowTests(StandInFixture fixture) { this.fixture = fixture; }

        private static StringBuilder FillForm(XmlDocument form, string password)
        {
            StringBuilder buffer = new StringBuilder();
            foreach (XmlElement input in form.GetElementsByTagName("input"))
            {
                string name = input.GetAttribute("name");
                string value = name == "username" ? StandInFixture.User : name == "password" ? password : input.GetAttribute("value");
                buffer.Append(buffer.Length == 0 ? "" : "&").Append(name).Append('=').Append(Uri.EscapeDataString(value));
            }
            return buffer;
        }

        private static bool SignIn(string password, ref string msg)
        {
            XmlDocument form;
            Assert.True(WebHelperSingle.getLogonForm(out form));
            return WebHelperSingle.Login("https://app.singlewindow.cn" + form.DocumentElement.GetAttribute("action"), FillForm(form, password), ref msg);
        }

        private static Dictionary<string, object> Json(string text)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
        }

        [Fact]
        public void LoginKeepsTheDeskSessionAndRefusesAWrongPassword()
        {
            string msg = "";
            // A wrong password brings back the login page with an error, so Login returns false
            // and fills msg.
            Assert.False(SignIn("wrong", ref msg));
            Assert.NotEqual("", msg);

            Assert.True(SignIn(StandInFixture.Password, ref msg));
            Assert.Equal("", msg);
            // The desk session cookie lands in cookielogin for the swapp host, where later desk
            // calls look for it.
            Assert.NotNull(EntityData.PublicHelper.cookielogin.GetCookies(new Uri("https://swapp.singlewindow.cn/"))["JSESSIONID"]);
        }

        [Fact]
        public void CallsOnTheSessionCarryItsRdtime()
        {
            string msg = "";
            EntityData.PublicHelper.cookielogin = new CookieContainer();
            Assert.Equal("", WebHelperSingle.getrdtime(ref msg));
            Assert.Equal("用户未登录或会话已失效", msg);

            Assert.True(SignIn(StandInFixture.Password, ref msg));
            string rdtime = WebHelperSingle.getrdtime(ref msg);
            Assert.True(rdtime != "", "msg: " + msg);
            EntityData.PublicHelper.rdtime = rdtime;

            string url = "https://swapp.singlewindow.cn/splserver/sw/spl/para/getUserinfo";
            foreach (string answer in new[] {
                WebHelperSingle.GetPost(url, "{}", ref msg), WebHelperSingle.GetPost_old(url, "{}"),
                WebHelperSingle.GetPostSingle(url, "{}", ref msg), WebHelperSingle.GetPostSingle_old(url, "{}", ref msg),
                WebHelperSingle.GetDataSingle(url, ref msg), WebHelperSingle.GetDataSingleTaxi(url, ref msg) })
            {
                Dictionary<string, object> data = (Dictionary<string, object>)((Dictionary<string, object>)Json(answer)["unSafeBusinessData"])["data"];
                Assert.Equal(rdtime, data["rdtime"]);
                Assert.Equal(StandInFixture.User, data["userName"]);
            }

            // GetPostSingle sends the shared rdtime, so a stale value gets the -2 answer.
            EntityData.PublicHelper.rdtime = "stale";
            Assert.Equal("rdtime校验失败", Json(WebHelperSingle.GetPostSingle(url, "{}", ref msg))["errMsg"]);
        }

        [Fact]
        public void QuickPassLoginReturnsTheTicket()
        {
            // A correct password yields a service ticket starting with ST-; a wrong one yields "".
            foreach (string password in new[] { StandInFixture.Password, "wrong" })
            {
                XmlDocument form;
                string msg = "";
                Assert.True(WebHelperSingle.getLogonForm_qp(out form));
                string ticket = WebHelperSingle.Login_qp("http://app.singlewindow.cn" + form.DocumentElement.GetAttribute("action"), FillForm(form, password), ref msg);
                if (password == "wrong")
                    Assert.Equal("", ticket);
                else
                    Assert.StartsWith("ST-", ticket);
            }
        }

        [Fact]
        public void DecodeServiceGetsBothForms()
        {
            string msg = "";
            Assert.Equal("decoded abc: abc", WebHelperSingle.GetPostDes("abc", ref msg));
            Assert.Equal("decoded getKey with r-42", WebHelperSingle.GetPostDes("getKey", "r-42", ref msg));
            Assert.Equal("", msg);

            string saved = WebHelperSingle.DecodeUrl;
            // Borrows a port and stops listening on it, so requests to this DecodeUrl are refused.
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            WebHelperSingle.DecodeUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/js/decode";
            closed.Stop();
            try
            {
                // On a failed connection GetPostDes returns "" and puts the error in msg.
                Assert.Equal("", WebHelperSingle.GetPostDes("getKey", "r-42", ref msg));
                Assert.NotEqual("", msg);
            }
            finally
            {
                // DecodeUrl is static and shared with the other tests, so it is put back even when
                // an assert fails.
                WebHelperSingle.DecodeUrl = saved;
            }
        }
    }
}
