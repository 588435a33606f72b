// Stand-in for the servers that WebHelperSingle talks to and that can't be had here: the
// single-window sign-in (CAS) at app.singlewindow.cn, its desk server at swapp.singlewindow.cn
// (QuickPass tickets come from the same sign-in) and the decode service. It is no rebuilt
// sign-in service: it keeps the login tickets, service tickets and desk sessions its callers
// need and answers from what it is sent. It listens on 127.0.0.1 and takes plain requests,
// proxy requests in absolute form and CONNECT tunnels, inside which it speaks TLS with a
// certificate of its own that this process alone trusts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using ZalroRia;

namespace ZalroRia.Stubs
{
    public class SingleWindowStandIn : IDisposable
    {
        private readonly string username;
        private readonly string password;
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly object sync = new object();
        // CAS session cookie -> the lt it handed out
        private readonly Dictionary<string, string> loginTickets = new Dictionary<string, string>();
        // service ticket -> the service it was issued for
        private readonly Dictionary<string, string> serviceTickets = new Dictionary<string, string>();
        // desk JSESSIONID -> rdtime of that session
        private readonly Dictionary<string, string> deskSessions = new Dictionary<string, string>();
        private readonly Random random = new Random();

        /// <summary>http://127.0.0.1:port/ - the proxy address, and the base of the decode service.</summary>
        public string Address { get; private set; }

        public SingleWindowStandIn(string username, string password)
        {
            this.username = username;
            this.password = password;
            certificate = MakeTrustedCertificate();
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private static X509Certificate2 MakeTrustedCertificate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Run(dir, "openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=app.singlewindow.cn"
                + " -addext subjectAltName=DNS:app.singlewindow.cn,DNS:swapp.singlewindow.cn -addext basicConstraints=critical,CA:TRUE");
            Run(dir, "openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:standin"
                + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            Run(dir, "cert-sync", "--user cert.pem");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            return new X509Certificate2(Path.Combine(dir, "cert.pfx"), "standin");
        }

        private static void Run(string dir, string file, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, arguments);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = dir;
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(file + " failed: " + err);
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    Request req = Request.Read(stream);
                    if (req != null && req.Method == "CONNECT")
                    {
                        byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        stream.Write(ok, 0, ok.Length);
                        SslStream ssl = new SslStream(stream, false);
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                        req = Request.Read(stream);
                    }
                    // keep-alive: the client may send its next request on this connection
                    while (req != null)
                    {
                        Handle(req).Write(stream);
                        stream.Flush();
                        req = Request.Read(stream);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private Response Handle(Request req)
        {
            if (req.Path == "/cas/login")
                return req.Method == "POST" ? CasLogin(req) : LoginPage(req.Query("service"), null);
            if (req.Path.EndsWith("/j_spring_cas_security_check"))
                return SecurityCheck(req);
            if (req.Path.EndsWith("/sw/spl/para/getUserinfo"))
                return UserInfo(req);
            if (req.Path == "/js/decode")
                return Decode(req);
            return Response.Text(404, "no such page: " + req.Path);
        }

        private string Fresh(string prefix)
        {
            lock (sync)
                return prefix + random.Next(100000, 999999) + "-" + Guid.NewGuid().ToString("N");
        }

        private Response LoginPage(string service, string error)
        {
            string casId = Fresh("CAS");
            string lt = Fresh("LT-");
            lock (sync)
                loginTickets[casId] = lt;
            string html = "<html><body>" + (error == null ? "" : "<div id=\"msg\">" + error + "</div>")
                + "<form id=\"fm1\" action=\"/cas/login?service=" + Uri.EscapeDataString(service ?? "") + "\" method=\"post\">"
                + "<input id=\"username\" name=\"username\" type=\"text\" value=\"\">"
                + "<input id=\"password\" name=\"password\" type=\"password\" value=\"\">"
                + "<input type=\"hidden\" name=\"lt\" value=\"" + lt + "\">"
                + "<input type=\"hidden\" name=\"execution\" value=\"e1s1\">"
                + "<input type=\"hidden\" name=\"_eventId\" value=\"submit\">"
                + "</form></body></html>";
            Response rsp = Response.Text(200, html);
            rsp.Headers.Add("Set-Cookie: CASID=" + casId + "; Path=/cas");
            return rsp;
        }

        private Response CasLogin(Request req)
        {
            Dictionary<string, string> form = Request.ParseForm(Encoding.UTF8.GetString(req.Body));
            string service = req.Query("service");
            string casId = req.Cookie("CASID");
            string lt;
            bool known;
            lock (sync)
            {
                known = casId != null && loginTickets.TryGetValue(casId, out lt) && Get(form, "lt") == lt;
                if (known)
                    loginTickets.Remove(casId);
            }
            if (!known)
                return LoginPage(service, "登录已过期，请重新登录");
            if (Get(form, "username") != username || Get(form, "password") != password)
                return LoginPage(service, "用户名或密码错误");
            string ticket = Fresh("ST-");
            lock (sync)
                serviceTickets[ticket] = service;
            Response rsp = Response.Text(302, "");
            rsp.Headers.Add("Location: " + service + (service.Contains("?") ? "&" : "?") + "ticket=" + ticket);
            return rsp;
        }

        private Response SecurityCheck(Request req)
        {
            string ticket = req.Query("ticket");
            string service;
            bool valid;
            lock (sync)
            {
                valid = ticket != null && serviceTickets.TryGetValue(ticket, out service)
                    && new Uri(service).AbsolutePath == req.Path;
                if (ticket != null)
                    serviceTickets.Remove(ticket);
            }
            if (!valid)
                return Response.Text(401, "ticket not valid: " + ticket);
            string sessionId = Fresh("");
            lock (sync)
                deskSessions[sessionId] = DateTime.Now.ToString("yyyyMMddHHmmssfff") + random.Next(1000, 9999);
            Response rsp = Response.Text(302, "");
            rsp.Headers.Add("Location: /deskserver/sw/deskIndex");
            rsp.Headers.Add("Set-Cookie: JSESSIONID=" + sessionId + "; Domain=" + req.Host + "; Path=/; HttpOnly");
            return rsp;
        }

        private Response UserInfo(Request req)
        {
            string sessionId = req.Cookie("JSESSIONID");
            string rdtime = null;
            lock (sync)
                if (sessionId != null)
                    deskSessions.TryGetValue(sessionId, out rdtime);
            Dictionary<string, object> answer = new Dictionary<string, object>();
            if (rdtime == null)
            {
                answer["errCode"] = "-1";
                answer["errMsg"] = "用户未登录或会话已失效";
            }
            else if (req.Headers.ContainsKey("rdtime") && req.Headers["rdtime"] != rdtime)
            {
                answer["errCode"] = "-2";
                answer["errMsg"] = "rdtime校验失败";
            }
            else
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["rdtime"] = rdtime;
                data["userName"] = username;
                answer["errCode"] = "100";
                answer["unSafeBusinessData"] = new Dictionary<string, object> { { "data", data } };
            }
            return Response.Text(200, new JavaScriptSerializer().Serialize(answer));
        }

        private Response Decode(Request req)
        {
            string body = Encoding.UTF8.GetString(req.Body);
            string name = req.Query("name");
            if (name != null)
                return Response.Text(200, "decoded " + name + ": " + body);
            Dictionary<string, object> para;
            try { para = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body); }
            catch (ArgumentException) { para = null; }
            string rnd = para != null && para.ContainsKey("random") ? WebHelperSingle.Decrypt3DES(Convert.ToString(para["random"])) : "";
            if (rnd == "")
                return Response.Text(400, "random could not be decrypted");
            return Response.Text(200, "decoded " + Convert.ToString(para["method"]) + " with " + rnd);
        }

        private static string Get(Dictionary<string, string> d, string key)
        {
            string v;
            return d.TryGetValue(key, out v) ? v : null;
        }

        private class Request
        {
            public string Method;
            public string Host;
            public string Path;
            public string QueryString = "";
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public byte[] Body = new byte[0];

            public static Request Read(Stream s)
            {
                string line = ReadLine(s);
                if (string.IsNullOrEmpty(line))
                    return null;
                string[] parts = line.Split(' ');
                Request req = new Request();
                req.Method = parts[0];
                while ((line = ReadLine(s)) != "" && line != null)
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        req.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                string target = parts[1];
                if (req.Method == "CONNECT")
                    return req;
                if (target.StartsWith("http://") || target.StartsWith("https://"))
                {
                    Uri uri = new Uri(target);
                    req.Host = uri.Host;
                    target = uri.PathAndQuery;
                }
                else
                    req.Host = req.Headers.ContainsKey("Host") ? req.Headers["Host"].Split(':')[0] : "127.0.0.1";
                int q = target.IndexOf('?');
                req.Path = q < 0 ? target : target.Substring(0, q);
                if (q >= 0)
                    req.QueryString = target.Substring(q + 1);
                string length;
                if (req.Headers.TryGetValue("Content-Length", out length))
                {
                    req.Body = new byte[int.Parse(length)];
                    int read = 0;
                    while (read < req.Body.Length)
                    {
                        int n = s.Read(req.Body, read, req.Body.Length - read);
                        if (n <= 0)
                            break;
                        read += n;
                    }
                }
                return req;
            }

            private static string ReadLine(Stream s)
            {
                List<byte> bytes = new List<byte>();
                int b;
                while ((b = s.ReadByte()) >= 0 && b != '\n')
                    if (b != '\r')
                        bytes.Add((byte)b);
                if (b < 0 && bytes.Count == 0)
                    return null;
                return Encoding.UTF8.GetString(bytes.ToArray());
            }

            public static Dictionary<string, string> ParseForm(string text)
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                foreach (string pair in text.Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                        d[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                }
                return d;
            }

            public string Query(string key)
            {
                return Get(ParseForm(QueryString), key);
            }

            public string Cookie(string name)
            {
                string header;
                if (!Headers.TryGetValue("Cookie", out header))
                    return null;
                foreach (string c in header.Split(';'))
                {
                    string[] kv = c.Trim().Split(new[] { '=' }, 2);
                    if (kv.Length == 2 && kv[0] == name)
                        return kv[1];
                }
                return null;
            }
        }

        private class Response
        {
            public int Status;
            public List<string> Headers = new List<string>();
            public byte[] Body;

            public static Response Text(int status, string text)
            {
                Response rsp = new Response();
                rsp.Status = status;
                rsp.Body = Encoding.UTF8.GetBytes(text);
                rsp.Headers.Add("Content-Type: " + (text.StartsWith("<") ? "text/html" : "application/json") + "; charset=utf-8");
                return rsp;
            }

            public void Write(Stream s)
            {
                StringBuilder head = new StringBuilder();
                head.Append("HTTP/1.1 " + Status + " " + (Status == 200 ? "OK" : Status == 302 ? "Found" : "Error") + "\r\n");
                foreach (string h in Headers)
                    head.Append(h + "\r\n");
                head.Append("Content-Length: " + Body.Length + "\r\n\r\n");
                byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
                s.Write(bytes, 0, bytes.Length);
                s.Write(Body, 0, Body.Length);
            }
        }
    }
}
