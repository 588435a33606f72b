/*
 * Checks WebHelperSingle's plain GET and POST helpers against RecordingListener, a local
 * HttpListener that logs each request and its body. It answers with the text from the query,
 * encoded as the query asks. Each answer sets answered=n, where n is the number of requests so
 * far. That lets a test see which cookies a helper sent and which it stored back. One test passes
 * its own CookieContainer; the other checks the helpers that use the shared PublicHelper.cookie
 * jar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace ZalroRia.Tests
{
    /// <summary>A small web server on 127.0.0.1 standing for the caller's own URLs: it records what
    /// each request brought and answers ?text=... in the encoding ?enc=... (gb2312 by default).</summary>
    public class RecordingListener : IDisposable
    {
        public readonly string Url;
        public readonly List<HttpListenerRequest> Requests = new List<HttpListenerRequest>();
        public readonly List<byte[]> Bodies = new List<byte[]>();
        private readonly HttpListener listener = new HttpListener();

        public RecordingListener()
        {
            // Gets a free port number from a listener on port 0, then releases it so HttpListener
            // can bind that number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                // The body is copied out so tests can compare the exact bytes each helper sent.
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                // Serve runs on its own thread while the test thread reads these lists.
                lock (Requests)
                {
                    Requests.Add(ctx.Request);
                    Bodies.Add(body.ToArray());
                }
                string text = ctx.Request.QueryString["text"] ?? "";
                ctx.Response.StatusCode = ctx.Request.QueryString["status"] == null ? 200 : int.Parse(ctx.Request.QueryString["status"]);
                // Counted after the add, so the first request gets answered=1, the second
                // answered=2, and so on.
                ctx.Response.AppendHeader("Set-Cookie", "answered=" + Requests.Count + "; Path=/");
                byte[] bytes = Encoding.GetEncoding(ctx.Request.QueryString["enc"] ?? "gb2312").GetBytes(text);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }

    public class PlainRequestTests : IDisposable
    {
        private readonly RecordingListener server = new RecordingListener();

        public void Dispose() { server.Dispose(); }

        [Fact]
        public void PlainRequestsUseTheCallersCookiesRefererAndEncodings()
        {
            CookieContainer cc = new CookieContainer();
            cc.Add(new Cookie("mine", "1", "/", "127.0.0.1"));

            // No enc is given, so the answer comes back in gb2312 and GetData must decode it as
            // such.
            Assert.Equal("中文", WebHelperSingle.GetData(server.Url + "?text=中文", cc, "http://ref.example/a"));
            Assert.Equal("http://ref.example/a", server.Requests[0].UrlReferrer.ToString());
            Assert.Equal("1", server.Requests[0].Cookies["mine"].Value);
            // The answer's cookie lands in cc, so the helper wrote response cookies into the
            // caller's container.
            Assert.Equal("1", cc.GetCookies(new Uri(server.Url))["answered"].Value);

            // The body goes out as utf-8 (Bodies[1] decodes as UTF-8) and the answer is read as
            // gb2312. The request carries answered=1, stored from the first answer.
            Assert.Equal("好", WebHelperSingle.PostData("名=值", server.Url + "?text=好&enc=gb2312", cc, "http://ref.example/b", "utf-8", "gb2312"));
            Assert.Equal("名=值", Encoding.UTF8.GetString(server.Bodies[1]));
            Assert.Equal("1", server.Requests[1].Cookies["answered"].Value);
            Assert.Equal("2", cc.GetCookies(new Uri(server.Url))["answered"].Value);

            // The byte overload sends the array unchanged; the answer is decoded as utf-8.
            Assert.Equal("字节", WebHelperSingle.PostData(new byte[] { 1, 2, 3 }, server.Url + "?text=字节&enc=utf-8", cc, "http://ref.example/c", "utf-8"));
            Assert.Equal(new byte[] { 1, 2, 3 }, server.Bodies[2]);
            Assert.Equal("http://ref.example/c", server.Requests[2].UrlReferrer.ToString());

            // GetStream hands back the raw response, so the caller picks the encoding.
            using (StreamReader sr = new StreamReader(WebHelperSingle.GetStream(server.Url + "?text=流", cc), Encoding.GetEncoding("gb2312")))
                Assert.Equal("流", sr.ReadToEnd());

            // This is the fifth request (Bodies[4]). answered=5 shows the jar was updated even
            // though nothing is returned.
            WebHelperSingle.PostDataNonReturn("fire=forget", server.Url, cc);
            Assert.Equal("fire=forget", Encoding.GetEncoding("gb2312").GetString(server.Bodies[4]));
            Assert.Equal("5", cc.GetCookies(new Uri(server.Url))["answered"].Value);
        }

        [Fact]
        public void SessionFetchesKeepThePlatformCookies()
        {
            // LoginPlat keeps the answer's cookie in the shared PublicHelper.cookie rather than a
            // caller's jar.
            string text = WebHelperSingle.LoginPlat(server.Url + "login?enc=utf-8&text=" + Uri.EscapeDataString("{\"ok\":\"登录\"}"), "user=u");
            Assert.Equal("{\"ok\":\"登录\"}", text);
            Assert.Equal("user=u", Encoding.UTF8.GetString(server.Bodies[0]));
            Assert.Equal("1", EntityData.PublicHelper.cookie.GetCookies(new Uri(server.Url))["answered"].Value);

            string msg = "";
            // Request 1 carries answered=1, which came from the LoginPlat answer, so GetData sends
            // the shared jar.
            Assert.Equal("{\"n\":1}", WebHelperSingle.GetData(server.Url + "?enc=utf-8&text={\"n\":1}", "n=1", ref msg));
            Assert.Equal("1", server.Requests[1].Cookies["answered"].Value);
            Assert.Equal("{\"n\":2}", WebHelperSingle.GetData2(server.Url + "?enc=utf-8&text={\"n\":2}", "n=2"));
            // GetData3 parses the JSON, so "n" arrives as the number 3; msg stays empty on
            // success.
            Assert.Equal(3, WebHelperSingle.GetData3(server.Url + "?enc=utf-8&text={\"n\":3}", "n=3", ref msg)["n"]);
            Assert.Equal("", msg);

            // A 500 answer makes GetData3 return null and put the error in msg.
            Assert.Null(WebHelperSingle.GetData3(server.Url + "?status=500", "", ref msg));
            Assert.NotEqual("", msg);
        }
    }
}
