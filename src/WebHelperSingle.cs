/*
 * Wraps HttpWebRequest for a program that signs in to a web login page and then calls JSON
 * endpoints with the session it gets. The shared state lives in static cookie containers on
 * EntityData.PublicHelper (cookie, cookielogin, qpcookie) plus its rdtime value, and in the
 * encoding fields here. Calls therefore pass state to later calls and overwrite each other's
 * settings. The sign-in order follows from that state: getLogonForm fills cookie, Login posts
 * credentials with it and builds cookielogin, and getrdtime, GetPost, GetPostSingle and
 * GetDataSingle then send cookielogin. A separate QP path uses qpcookie to obtain a ticket, and
 * the 3DES helpers prepare payloads for the decode endpoint.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
namespace ZalroRia
{
    /// <summary>
    /// Every member is static, so callers never create an instance and all shared data sits in
    /// static fields here or on EntityData.PublicHelper.
    /// </summary>
    public class WebHelperSingle
    {
        private const string GET = "GET";
        private const string POST = "POST";
        /// <summary>
        /// Encoding names handed to Encoding.GetEncoding; gb2312 is the fallback for both
        /// directions whenever a caller gives no encoding.
        /// </summary>
        public static readonly string GB2312 = "gb2312";
        public static readonly string UTF8 = "UTF-8";
        /// <summary>
        /// Shared by every caller and rewritten by each SetEncoding call, so the last call wins.
        /// GetReq and the response readers use whatever value is current when they run.
        /// </summary>
        public static string sRequestEncoding = GB2312;
        public static string sResponseEncoding = GB2312;
        /// <summary>
        /// Form body content type for the referer-style helpers, Login and the login-form fetchers;
        /// the JSON helpers set their own type instead.
        /// </summary>
        private const string sContentType = "application/x-www-form-urlencoded";
        /// <summary>
        /// Timeout in milliseconds used when a referer-style overload gets no explicit timeout:
        /// 600000 ms is ten minutes.
        /// </summary>
        private const int requesTimeout = 600000;
        /// <summary>
        /// Text hashed with MD5 in Encrypt3DES and Decrypt3DES to form the 3DES key, so both sides
        /// must use the same text or decryption yields an empty string.
        /// </summary>
        private const string DESKey = "DES_KEY_PLACEHOLDER";
        /// <summary>
        /// Base address of the decode service used by both GetPostDes overloads; it is public and
        /// not readonly, so callers may replace it before a call.
        /// </summary>
        public static string DecodeUrl = "http://203.0.113.10:9000/js/decode";
        /// <summary>
        /// User agent used only by the byte-array PostData overload; the other request builders set
        /// their own literal agent strings.
        /// </summary>
        private const string sUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; CIBA)";
        public static string ConvertUnicodeToString(string unicode)
        {
            MatchCollection mc = Regex.Matches(unicode, @"([\w]+)|(\\u([\w]{4}))|(\W)");
            if (mc != null && mc.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Match m in mc)
                {
                    string v = m.Value;
                    // Only tokens from the escape alternative start with a backslash followed by
                    // u; every other token is copied unchanged below.
                    if (v.StartsWith(@"\u"))
                    {
                        string word = v.Substring(2);
                        byte[] codes = new byte[2];
                        int code = Convert.ToInt32(word.Substring(0, 2), 16);
                        int code2 = Convert.ToInt32(word.Substring(2), 16);
                        codes[0] = (byte)code2;
                        codes[1] = (byte)code;
                        sb.Append(Encoding.Unicode.GetString(codes));
                    }
                    else
                    {
                        sb.Append(v);
                    }
                }
                return sb.ToString();
            }
            else
            {
                // With no matches at all, which happens for an empty string, the input is returned
                // as is.
                return unicode;
            }
        }

        /// <summary>
        /// Forwards to the timeout overload with the ten-minute default. The referer array keeps
        /// its meaning: referer first, then optional request and response encodings.
        /// </summary>
        public static string GetData(string uriStr, CookieContainer cookie, params string[] referer)
        {
            return GetData(uriStr, cookie, requesTimeout, referer);
        }
        /// <summary>
        /// Collects every cookie in a CookieContainer across all domains and paths. The container
        /// has no public enumeration, so this reads its non-public fields by reflection and depends
        /// on the framework's internal field names m_domainTable and m_list.
        /// </summary>
        public static List<Cookie> GetAllCookies(CookieContainer cc)
        {
            List<Cookie> cookies = new List<Cookie>();
            // m_domainTable maps each domain key to a per-domain path list object. Its values are
            // walked below, and each one holds a SortedList of CookieCollection keyed by path.
            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                SortedList lstCookieCol = (SortedList)pathList.GetType().InvokeMember("m_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, null, pathList, new object[] { });
                // Each path entry is a CookieCollection, and every cookie in it is copied into the
                // flat result list, so a cookie stored under two paths appears twice.
                foreach (CookieCollection colCookies in lstCookieCol.Values)
                    foreach (Cookie c in colCookies) cookies.Add(c);
            }
            return cookies;
        }
        /// <summary>
        /// Percent-encodes a string the way the JavaScript escape function does: letters, digits
        /// and @*_+-./ stay, other characters with a zero high byte become %XX, and all others
        /// become %uXXXX.
        /// </summary>
        public static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            // Encoding.Unicode gives two little-endian bytes per UTF-16 code unit, so ba[i] is the
            // low byte and ba[i + 1] the high byte. The loop steps by two.
            byte[] ba = Encoding.Unicode.GetBytes(s);
            for (int i = 0; i < ba.Length; i += 2)
            {
                // A zero high byte means the code unit is below 0x100. For "a b", 'a' is kept and
                // the space 0x20 becomes "%20". An accented letter such as U+00E9 also lands here
                // and becomes "%E9".
                if (ba[i + 1] == 0)
                {
                    sb.Append(
                        ((ba[i] >= '0' && ba[i] <= '9')
                        || (ba[i] >= '@' && ba[i] <= 'Z')
                        || (ba[i] >= 'a' && ba[i] <= 'z')
                        || (ba[i] == '*' || ba[i] == '+' || ba[i] == '-' || ba[i] == '.' || ba[i] == '/' || ba[i] == '_'))
                        ? Encoding.Unicode.GetString(ba, i, 2)
                        : "%" + ba[i].ToString("X2")
                        );
                }
                else
                {
                    // Characters above 0xFF are written high byte first. U+4E2D gives bytes [0x2D,
                    // 0x4E] and so produces "%u4E2D". Each half of a surrogate pair is escaped
                    // separately.
                    sb.Append("%u" + ba[i + 1].ToString("X2") + ba[i].ToString("X2"));
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Performs a GET and returns the body as text. The response is decoded with the encoding
        /// chosen by SetEncoding from the referer array, and redirects are not followed because
        /// GetReqObj turns them off.
        /// </summary>
        public static string GetData(string uriStr, CookieContainer cookie, int timeout, params string[] referer)
        {
            // Must run before the request is built, so that sResponseEncoding matches this call's
            // referer array rather than the previous call's.
            SetEncoding(referer);

            HttpWebResponse rsp = GetReqObj(GET, ref uriStr, cookie, timeout, referer).GetResponse() as HttpWebResponse;

            // Encoding.GetEncoding throws for an unknown name, such as a misspelled encoding
            // passed in referer[1] or referer[2].
            StreamReader sr = new StreamReader(rsp.GetResponseStream(), Encoding.GetEncoding(sResponseEncoding));

            string str = sr.ReadToEnd();
            rsp.Close();
            return str;
        }
        /// <summary>
        /// Builds a POST whose body has already been written, leaving the caller to call
        /// GetResponse. The body is encoded with the current sRequestEncoding, so callers set the
        /// encoding first.
        /// </summary>
        public static HttpWebRequest GetReq(string data, string uriStr, CookieContainer cookie, int timeout, params string[] referer)
        {
            HttpWebRequest req = GetReqObj(POST, ref uriStr, cookie, timeout, referer);

            // ContentLength has to be set from the encoded byte count before the request stream is
            // opened. For multi-byte encodings it differs from data.Length in characters.
            byte[] PostData = Encoding.GetEncoding(sRequestEncoding).GetBytes(data);
            req.ContentLength = PostData.Length;

            // Opening the request stream starts the connection, so every header above has to be
            // set before this point.
            Stream requestStream = req.GetRequestStream();
            requestStream.Write(PostData, 0, PostData.Length);
            requestStream.Close();

            return req;
        }
        /// <summary>
        /// Central builder for the referer-style methods. It applies the timeout, the shared cookie
        /// container, the referer, the form content type and the HTTP method, but does not send
        /// anything.
        /// </summary>
        public static HttpWebRequest GetReqObj(string method, ref string uriStr, CookieContainer cookie, int timeout, params string[] referer)
        {
            Uri uri = new Uri(uriStr);
            HttpWebRequest req = WebRequest.Create(uri) as HttpWebRequest;

            req.Timeout = timeout;
            // The container passed in receives any Set-Cookie values from the response, which is
            // how a session carries across calls that share one container.
            req.CookieContainer = cookie;
            SetReferer(req, referer);
            req.ContentType = sContentType;
            // Redirects are not followed, so a 3xx response comes back to the caller with its
            // Location header instead of being replaced by the target page.
            req.AllowAutoRedirect = false;

            req.Method = method;
            req.UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:19.0) Gecko/20100101 Firefox/19.0";
            return req;
        }

        /// <summary>
        /// Returns the raw response stream of a GET instead of text. The caller owns that stream
        /// and has to close it to release the connection.
        /// </summary>
        public static Stream GetStream(string uriStr, CookieContainer cookie, params string[] referer)
        {
            SetEncoding(referer);

            HttpWebResponse rsp = GetReqObj(GET, ref uriStr, cookie, requesTimeout, referer).GetResponse() as HttpWebResponse;

            return rsp.GetResponseStream();
        }
        /// <summary>
        /// Form POST with the default ten-minute timeout; the referer array has the same layout as
        /// in GetData.
        /// </summary>
        public static string PostData(string data, string uriStr, CookieContainer cookie, params string[] referer)
        {
            return PostData(data, uriStr, cookie, requesTimeout, referer);
        }
        public static string PostData(string data, string uriStr, CookieContainer cookie, int timeout, params string[] referer)
        {
            // Chooses the encodings before GetReq runs, because GetReq encodes the body with
            // sRequestEncoding.
            SetEncoding(referer);

            // GetResponse throws a WebException for error status codes, and this method does not
            // catch it, so the caller receives the exception.
            HttpWebResponse rsp = GetReq(data, uriStr, cookie, timeout, referer).GetResponse() as HttpWebResponse;


            string cookieHeader = cookie.GetCookieHeader(new Uri(uriStr));

            StreamReader sr = new StreamReader(rsp.GetResponseStream(), Encoding.GetEncoding(sResponseEncoding));

            string str = sr.ReadToEnd();
            rsp.Close();
            sr.Close();
            return str;
        }

        /// <summary>
        /// Posts bytes that are already encoded. Unlike the string overloads, it builds its own
        /// request, so redirects and timeout keep the HttpWebRequest defaults and the User-Agent is
        /// sUserAgent.
        /// </summary>
        public static string PostData(byte[] data, string uriStr, CookieContainer cookie, params string[] referer)
        {
            // The referer array still matters here: it sets the referer and chooses the encoding
            // used to read the response.
            SetEncoding(referer);
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(uriStr);
            SetReferer(req, referer);
            req.CookieContainer = cookie;
            req.ContentType = sContentType;
            req.UserAgent = sUserAgent;
            req.Method = POST;
            // The length comes straight from the byte array, since no text encoding takes place in
            // this overload.
            req.ContentLength = data.Length;

            Stream newStream = req.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();

            Stream rstream = ((HttpWebResponse)req.GetResponse()).GetResponseStream();
            StreamReader sr = new StreamReader(rstream, Encoding.GetEncoding(sResponseEncoding));
            string str = sr.ReadToEnd();
            sr.Close();
            rstream.Close();

            return str;
        }
        /// <summary>
        /// Fires a form POST and discards the body. It does not call SetEncoding, so the body uses
        /// whatever sRequestEncoding the most recent call left, and the referer is empty because no
        /// referer array is passed.
        /// </summary>
        public static void PostDataNonReturn(string data, string uriStr, CookieContainer cookie)
        {
            HttpWebRequest req = GetReq(data, uriStr, cookie, requesTimeout);
            req.GetResponse().Close();
        }
        /// <summary>
        /// Reads the encodings from the referer array: index 1 is the request encoding and index 2
        /// the response encoding. ("r") gives gb2312 both ways, ("r","utf-8") gives utf-8 both
        /// ways, and ("r","utf-8","gb2312") gives utf-8 out and gb2312 in.
        /// </summary>
        public static void SetEncoding(params string[] referer)
        {
            if (referer != null && referer.Length >= 2)
            {
                sRequestEncoding = referer[1];
                // With only two entries, the response is assumed to use the same encoding as the
                // request.
                if (referer.Length >= 3) sResponseEncoding = referer[2];
                else sResponseEncoding = sRequestEncoding;
            }
            else
            {
                // Fewer than two entries, including a null or empty array, resets both directions
                // to gb2312, so settings from an earlier call do not leak into this one.
                sRequestEncoding = GB2312;
                sResponseEncoding = sRequestEncoding;
            }
        }
        /// <summary>
        /// Uses the first array element as the Referer header and sets an empty referer when the
        /// array is null or empty.
        /// </summary>
        public static void SetReferer(HttpWebRequest req, params string[] referer)
        {
            if (referer != null && referer.Length > 0)
            {
                req.Referer = referer[0];
            }
            else
            {
                req.Referer = "";
            }
        }
        /// <summary>
        /// Sends a GET with the shared PublicHelper.cookie session and reads the body as UTF-8. On
        /// any exception it returns an empty string and writes an "unexpected error" message,
        /// prefixed in Chinese, into msg; on success msg is left untouched.
        /// </summary>
        public static string GetData(string url, string param, ref string msg)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = GET;
                webRequest.ContentType = sContentType;
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:19.0) Gecko/20100101 Firefox/19.0";
                Byte[] byteArray = Encoding.UTF8.GetBytes(param);
                webRequest.AllowAutoRedirect = false;
                webRequest.KeepAlive = true;
                // Sends the session stored by LoginPlat or the login methods; any cookie the
                // response sets goes into that same shared container.
                webRequest.CookieContainer = EntityData.PublicHelper.cookie;

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream objStream = response.GetResponseStream();

                StreamReader objReader = new StreamReader(objStream, Encoding.UTF8);
                string text = objReader.ReadToEnd();
                return text;
            }
            catch (Exception err)
            {
                msg = "意外错误" + err.Message;
                return "";
            }
        }
        /// <summary>
        /// Same GET as GetData, but the result is always a string. On failure the "unexpected
        /// error" text stands in for the body, so callers cannot tell an error from a page without
        /// checking for that prefix.
        /// </summary>
        public static string GetData2(string url, string param)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = GET;
                webRequest.ContentType = sContentType;
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:19.0) Gecko/20100101 Firefox/19.0";
                Byte[] byteArray = Encoding.UTF8.GetBytes(param);
                webRequest.AllowAutoRedirect = false;
                webRequest.KeepAlive = true;
                webRequest.CookieContainer = EntityData.PublicHelper.cookie;

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream objStream = response.GetResponseStream();

                StreamReader objReader = new StreamReader(objStream, Encoding.UTF8);
                string text = objReader.ReadToEnd();
                System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                // The parse result is discarded; it only serves as a check. A body that is not
                // valid JSON throws, and the catch then returns the error text instead of the
                // body.
                object ret = jsSerializer.Deserialize<object>(text);
                return text;
            }
            catch (Exception err)
            {
                return "意外错误" + err.Message;
            }
        }
        /// <summary>
        /// Same GET, returning the body parsed into a JSON object dictionary. It returns null with
        /// msg set when the request fails or the body does not parse.
        /// </summary>
        public static Dictionary<String, Object> GetData3(string url, string param, ref string msg)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = GET;
                webRequest.ContentType = sContentType;
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:19.0) Gecko/20100101 Firefox/19.0";
                Byte[] byteArray = Encoding.UTF8.GetBytes(param);
                webRequest.AllowAutoRedirect = false;
                webRequest.KeepAlive = true;
                webRequest.CookieContainer = EntityData.PublicHelper.cookie;

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream objStream = response.GetResponseStream();

                StreamReader objReader = new StreamReader(objStream, Encoding.UTF8);
                string text = objReader.ReadToEnd();
                System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                object ret = jsSerializer.Deserialize<object>(text);
                // A JSON array or a bare value at the top level cannot be cast to a dictionary, so
                // the cast throws and the method returns null with an error message.
                Dictionary<String, Object> d1 = (Dictionary<String, Object>)ret;

                return d1;
            }
            catch (Exception err)
            {
                msg = "意外错误" + err.Message;
                return null;
            }
        }

        /// <summary>
        /// Posts form data to a login URL with a new, empty cookie container. It then publishes
        /// that container as PublicHelper.cookie, so later GetData, GetData2 and GetData3 calls run
        /// in this session.
        /// </summary>
        public static string LoginPlat(string url, string param)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = POST;
                webRequest.ContentType = sContentType;
                webRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; rv:19.0) Gecko/20100101 Firefox/19.0";
                // A fresh container ensures the session starts without cookies from any earlier
                // login.
                webRequest.CookieContainer = new CookieContainer();
                Byte[] byteArray = Encoding.UTF8.GetBytes(param);
                webRequest.ContentLength = byteArray.Length;
                webRequest.AllowAutoRedirect = false;
                webRequest.KeepAlive = true;

                Stream newStream = webRequest.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);
                newStream.Close();

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream objStream = response.GetResponseStream();


                StreamReader objReader = new StreamReader(objStream, Encoding.UTF8);
                string text = objReader.ReadToEnd();
                response.Close();

                // The container is shared by reference, so the cookies set by the login response
                // are the ones the next GET helpers send.
                EntityData.PublicHelper.cookie = webRequest.CookieContainer;

                return text;
            }
            catch (Exception err)
            {
                return "意外错误" + err.Message;
            }
        }


        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Same JSON POST as GetPostBase but without a catch, so network and HTTP status failures
        /// reach the caller as exceptions instead of a message.
        /// </summary>
        public static string GetPost_old(string requestUriString, string s)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
            // The callback is set on ServicePointManager, which is process-wide, so it applies to
            // every HTTPS request in the application.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
            // Each of these requests is sent as HTTP/1.0.
            myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

            // Sends the cookielogin session that Login builds. If Login has not run, this is
            // whatever the shared field holds.
            myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


            myHttpWebRequest.AllowAutoRedirect = false;
            myHttpWebRequest.KeepAlive = true;
            myHttpWebRequest.ContentType = "application/json; charset=utf-8";
            myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
            myHttpWebRequest.ContentLength = data.Length;

            myHttpWebRequest.Method = POST;

            using (Stream stream = myHttpWebRequest.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
                stream.Close();
            }

            HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
            // Fills the response's Cookies property with the container's cookies for this URI; the
            // body reading below does not use it.
            myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

            // Makes cookie point at the same container as cookielogin, so the GET helpers that
            // read cookie now share this session.
            EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;

            string str = "";
            using (Stream s2 = myHttpWebResponse.GetResponseStream())
            {
                using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                {
                    str = reader.ReadToEnd();
                    reader.Close();
                }
                s2.Close();
            }
            return str;
        }

        /// <summary>
        /// Calls GetPostBase once more if the first attempt failed with either the server's "system
        /// error [database operation failed]" text or the Chinese-localized .NET message for a 404
        /// response. Only one retry happens, and the second attempt's result and msg replace the
        /// first.
        /// </summary>
        public static string GetPost(string requestUriString, string s, ref string msg)
        {
            string r = GetPostBase(requestUriString, s, ref msg);
            // msg is set to an empty string by GetPostBase on success, so IndexOf never throws
            // here.
            if (msg.IndexOf("系统错误[数据库操作失败]") >= 0 || msg.IndexOf("远程服务器返回错误: (404)") >= 0)
            {
                r = GetPostBase(requestUriString, s, ref msg);
            }
            return r;
        }
        /// <summary>
        /// Posts a JSON string as UTF-8 with the cookielogin session and returns the response body.
        /// On failure it returns an empty string with the exception message in msg, and on success
        /// msg is empty.
        /// </summary>
        public static string GetPostBase(string requestUriString, string s, ref string msg)
        {
            // Cleared first so that GetPost's retry check looks only at this attempt.
            msg = "";
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                // The request is sent with the session that Login stored. Any cookies the server
                // sets land back in that container.
                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;

                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;

                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = err.Message;
            }
            // Reached only through the catch; the try block returns on success.
            return "";
        }

        /// <summary>
        /// Signs in over two requests. First it posts the credentials in buffer with the cookies
        /// from getLogonForm and takes the Location of the redirect. Then it GETs that URL with a
        /// new container that becomes cookielogin, and copies the JSESSIONID from that response
        /// into it. True means both steps ran and the second body was empty.
        /// </summary>
        public static bool Login(string requestUriString, StringBuilder buffer, ref string msg)
        {
            msg = "";
            string html = "";
            try
            {
                Encoding encoding = Encoding.UTF8;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;
                byte[] data = encoding.GetBytes(buffer.ToString());
                // Depends on getLogonForm having put the login page's cookies into
                // PublicHelper.cookie; the posted form needs that session.
                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookie;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = sContentType;
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;

                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();

                // Keeps the container, now holding the cookies from the credential post, as the
                // shared cookie session.
                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;


                using (Stream objStream = response.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(objStream, encoding))
                    {
                        html = reader.ReadToEnd();
                        reader.Close();
                    }
                    objStream.Close();
                }


                string cookieString = response.Headers["Set-Cookie"];
                response.Close();
                // With redirects turned off, the credential post answers with a redirect, and its
                // Location header is the URL for step two. If the header is missing, url is null,
                // the request creation below throws, and the method returns false with the
                // message.
                string url = response.Headers["Location"];

                myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;


                // Step two starts a fresh container and publishes it at once as cookielogin, so
                // GetPostBase and the Single helpers use it afterwards.
                myHttpWebRequest.CookieContainer = new CookieContainer();
                EntityData.PublicHelper.cookielogin = myHttpWebRequest.CookieContainer;

                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = sContentType;
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

                myHttpWebRequest.Method = GET;

                response = (HttpWebResponse)myHttpWebRequest.GetResponse();
                html = "";
                using (Stream objStream = response.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(objStream, encoding))
                    {
                        html = reader.ReadToEnd();
                        reader.Close();
                    }
                    objStream.Close();
                }

                // For example, a header of "a=1, JSESSIONID=ab12; Path=/app; HttpOnly" is cut to
                // start at "JSESSIONID=ab12; Path=/app; HttpOnly". A missing header or a missing
                // JSESSIONID makes the cut throw, which the catch turns into false.
                cookieString = response.Headers["Set-Cookie"];

                int index = cookieString.IndexOf("JSESSIONID");

                cookieString = cookieString.Substring(index);

                System.Net.CookieCollection collection = new System.Net.CookieCollection();
                // The trimmed header is turned into one JSESSIONID cookie and added to
                // cookielogin, so the session id is present there for the later requests.
                addCookieWithCookie(collection, cookieString, "");

                EntityData.PublicHelper.cookielogin.Add(collection);



                response.Close();

            }
            catch (Exception err)
            {
                msg = err.Message;
                return false;
            }
            // Step two counts as a success only when its body is empty; any returned page is
            // treated as a failure with the message "unknown error".
            if (html != string.Empty)
            {
                msg = "未知错误";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds one JSESSIONID cookie from a raw Set-Cookie header value and adds it to the
        /// collection. It takes Domain and Path when present and always marks the cookie HttpOnly.
        /// A null header adds nothing.
        /// </summary>
        public static void addCookieWithCookie(System.Net.CookieCollection cookieCol, string cookieHead, string defaultDomain)
        {
            if (cookieHead == null) return;
            String[] cookies;
            Hashtable hs = new Hashtable();
            // Semicolons separate attributes; each piece is then split on commas by
            // GetCookieFromString, because several cookies can be joined with commas in one header
            // value.
            cookies = cookieHead.Split(';');
            for (int i = 0; i < cookies.Length; i++)
            {
                GetCookieFromString(cookies[i].Trim(), ref hs);
            }
            System.Net.Cookie nCookie = new System.Net.Cookie();
            // With "JSESSIONID=ab12; Path=/app; HttpOnly", the table holds JSESSIONID=ab12 and
            // Path=/app, giving a cookie named JSESSIONID with value ab12 and path /app.
            if (hs.Contains("JSESSIONID"))
            {
                nCookie.Name = "JSESSIONID";
                nCookie.Value = hs["JSESSIONID"].ToString();
            }


            if (hs.Contains("Domain"))
            {
                nCookie.Domain = hs["Domain"].ToString();
            }
            if (hs.Contains("Path"))
            {
                nCookie.Path = hs["Path"].ToString();
            }
            // A bare HttpOnly flag has no '=', so GetCookieFromString never stores it and this
            // branch cannot match. The assignment after it sets the flag anyway.
            if (hs.Contains("HttpOnly"))
            {
                nCookie.HttpOnly = true;
            }
            nCookie.HttpOnly = true;
            cookieCol.Add(nCookie);
        }
        /// <summary>
        /// Adds each name=value pair from a comma-separated piece to the table. The first value
        /// seen for a name wins, so for "JSESSIONID=a, JSESSIONID=b" only a is kept.
        /// </summary>
        private static void GetCookieFromString(string cookieString, ref Hashtable hs)
        {
            String[] cookie = cookieString.Split(',');
            for (int i = 0; i < cookie.Length; i++)
            {
                string val = cookie[i].Trim();
                int x = val.IndexOf("=");
                // x > 0 skips pieces without '=' and pieces that begin with '='. The value is
                // everything after the first '=', so "k=a=b" stores "a=b".
                if (x > 0 && !hs.Contains(val.Substring(0, x)))
                {
                    hs.Add(val.Substring(0, x), val.Substring(x + 1));
                }
            }
        }


        /// <summary>
        /// Fetches the login page with a new shared cookie container and extracts its fm1 form as
        /// XML for the caller to fill in. It returns true for a 200 response even when no form was
        /// found, in which case formDoc is null.
        /// </summary>
        public static bool getLogonForm(out XmlDocument formDoc)
        {
            formDoc = null;

            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            string url = "https://app.singlewindow.cn/cas/login?service=https%3A%2F%2Fswapp.singlewindow.cn%2Fdeskserver%2Fj_spring_cas_security_check&logoutFlag=1&_swCardF=1";
            HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

            myHttpWebRequest.AllowAutoRedirect = false;
            // Replacing PublicHelper.cookie starts a clean session, and Login later posts with
            // this same container.
            EntityData.PublicHelper.cookie = new CookieContainer();
            myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookie;


            myHttpWebRequest.ContentType = sContentType;
            myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

            // Error status codes make GetResponse throw, and this method has no catch. A redirect
            // comes back as a response, because redirects are off, and leads to false below.
            HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();

            if (response.StatusCode == HttpStatusCode.OK)
            {
                string html;
                using (Stream s = response.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s, System.Text.Encoding.UTF8))
                    {
                        html = reader.ReadToEnd();
                        reader.Close();
                    }
                    s.Close();
                }
                // getFormXml returns null when the form markers are missing, so callers check
                // formDoc as well as the return value.
                formDoc = getFormXml(html);
                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;
                return true;
            }
            response.Close();
            return false;
        }

        /// <summary>
        /// Cuts the first form with id fm1 out of the HTML and turns it into loadable XML. Unclosed
        /// tags ending in "\"&gt;" are self-closed, then the form's own opening tag, which ends in
        /// post"&gt;, is reopened. It returns null when the start or end marker is missing.
        /// </summary>
        private static XmlDocument getFormXml(string content)
        {
            int form_fm1_start_index = content.IndexOf("<form id=\"fm1\"");
            if (form_fm1_start_index < 0)
            {
                return null;
            }
            int form_fm1_end_index = content.IndexOf("</form>", form_fm1_start_index);
            if (form_fm1_end_index < 0)
            {
                return null;
            }
            // The end index points at the start of "</form>", so adding 7, the length of that tag,
            // keeps the closing tag in the substring.
            string fm1 = content.Substring(form_fm1_start_index, form_fm1_end_index + 7 - form_fm1_start_index);
            string sf = "\">";
            string rp = "\" />";
            // `<input name="lt" value="x">` becomes `<input name="lt" value="x" />`. This assumes
            // every other start tag in the form ending with a quoted attribute has no closing tag;
            // otherwise LoadXml throws.
            fm1 = fm1.Replace(sf, rp);
            sf = "post\" />";
            rp = "post\" >";
            // Reverses the first replacement for the form tag itself, whose method attribute value
            // is post, so the form element stays open around its inputs.
            fm1 = fm1.Replace(sf, rp);

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(fm1);
            return xd;
        }
        /// <summary>
        /// GETs a URL with the cookielogin session and the rdtime header and returns the UTF-8
        /// body. On failure it returns an empty string with the "unexpected error" message in msg;
        /// msg is not cleared on success.
        /// </summary>
        public static string GetDataSingle(string url, ref string msg)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

                // The rdtime header value comes from PublicHelper.rdtime, the value getrdtime
                // reads from the server, so that value is set before these calls.
                myHttpWebRequest.Method = GET;
                //加入rdtime
                myHttpWebRequest.Headers.Add("rdtime", EntityData.PublicHelper.rdtime);
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                // As in GetPostBase, the shared cookie field is pointed at the cookielogin
                // container after the request.
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);
                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;


                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = "意外错误" + err.Message;
                return "";
            }
        }

        /// <summary>
        /// Same POST as GetPostSingleBase, including the rdtime header, with the same
        /// empty-string-and-message failure result; GetPostSingle does not call it.
        /// </summary>
        public static string GetPostSingle_old(string requestUriString, string s, ref string msg)
        {
            msg = "";
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;
                //加入rdtime
                myHttpWebRequest.Headers.Add("rdtime", EntityData.PublicHelper.rdtime);
                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;

                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = err.Message;
            }
            return "";
        }

        /// <summary>
        /// Retry wrapper around GetPostSingleBase with the same rule as GetPost: one more attempt
        /// only when msg carries the database-failure text or the localized 404 message.
        /// </summary>
        public static string GetPostSingle(string requestUriString, string s, ref string msg)
        {
            string ret = GetPostSingleBase(requestUriString, s, ref msg);
            if (msg.IndexOf("系统错误[数据库操作失败]") >= 0 || msg.IndexOf("远程服务器返回错误: (404)") >= 0)
            {
                ret = GetPostSingleBase(requestUriString, s, ref msg);
            }
            return ret;
        }

        /// <summary>
        /// JSON POST with the cookielogin session and the rdtime header. msg is empty on success;
        /// on failure the result is an empty string and msg holds the exception message.
        /// </summary>
        public static string GetPostSingleBase(string requestUriString, string s, ref string msg)
        {
            msg = "";
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;
                //加入rdtime
                myHttpWebRequest.Headers.Add("rdtime", EntityData.PublicHelper.rdtime);
                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;

                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = err.Message;
            }
            return "";
        }

        /// <summary>
        /// Same as GetDataSingle, but without the rdtime header, for endpoints that answer with
        /// only the session cookies.
        /// </summary>
        public static string GetDataSingleTaxi(string url, ref string msg)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.cookielogin;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

                myHttpWebRequest.Method = GET;

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);
                EntityData.PublicHelper.cookie = myHttpWebRequest.CookieContainer;


                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = "意外错误" + err.Message;
                return "";
            }
        }

        #region QP
        /// <summary>
        /// Fetches a second login page whose service is the QP endpoint and returns its fm1 form.
        /// It keeps the session in qpcookie, so this path does not disturb the main cookie and
        /// cookielogin sessions.
        /// </summary>
        public static bool getLogonForm_qp(out XmlDocument formDoc)
        {
            formDoc = null;

            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            string url = "http://app.singlewindow.cn/cas/login?_loginNew=1&service=http%3a%2f%2fquickpass.chinaport.gov.cn%2fQuickPass%2fQuickPass.soap";
            HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

            myHttpWebRequest.AllowAutoRedirect = false;
            // A new qpcookie container on each call makes every QP sign-in start clean; Login_qp
            // posts with the same container.
            EntityData.PublicHelper.qpcookie = new CookieContainer();
            myHttpWebRequest.CookieContainer = EntityData.PublicHelper.qpcookie;


            myHttpWebRequest.ContentType = sContentType;
            myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

            HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();

            if (response.StatusCode == HttpStatusCode.OK)
            {
                string html;
                using (Stream s = response.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s, System.Text.Encoding.UTF8))
                    {
                        html = reader.ReadToEnd();
                        reader.Close();
                    }
                    s.Close();
                }
                formDoc = getFormXml(html);
                EntityData.PublicHelper.qpcookie = myHttpWebRequest.CookieContainer;
                return true;
            }
            response.Close();
            return false;
        }
        /// <summary>
        /// Posts QP credentials with qpcookie and returns the service ticket taken from the
        /// redirect Location instead of following the redirect. It returns an empty string both on
        /// an exception, with msg set, and when the Location has no ticket, with msg empty.
        /// </summary>
        public static string Login_qp(string requestUriString, StringBuilder buffer, ref string msg)
        {
            msg = "";
            string html = "";
            try
            {
                Encoding encoding = Encoding.UTF8;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(requestUriString) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;
                byte[] data = encoding.GetBytes(buffer.ToString());
                myHttpWebRequest.CookieContainer = EntityData.PublicHelper.qpcookie;


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = sContentType;
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;

                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();

                // Keeps the container from the credential post as the QP session.
                EntityData.PublicHelper.qpcookie = myHttpWebRequest.CookieContainer;

                using (Stream objStream = response.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(objStream, encoding))
                    {
                        html = reader.ReadToEnd();
                        reader.Close();
                    }
                    objStream.Close();
                }


                string cookieString = response.Headers["Set-Cookie"];

                string url = response.Headers["Location"];
                // For a Location ending in "?ticket=ST-1-abc", indexs points at "ticket=", and
                // skipping its 7 characters returns "ST-1-abc". Everything after the marker is
                // returned, including any later query parameters. A missing Location header throws
                // and is caught.
                int indexs = url.IndexOf("ticket=");
                if (indexs < 0)
                    return "";
                string ticket = url.Substring(indexs + 7);
                response.Close();
                return ticket;
            }
            catch (Exception err)
            {
                msg = err.Message;
                return "";
            }

        }
        #endregion
        /// <summary>
        /// Sends s to the decode service twice over, as the name query parameter and again as the
        /// POST body, and returns the response text. It uses its own empty cookie container, so no
        /// session cookies go to that service.
        /// </summary>
        public static string GetPostDes(string s, ref string msg)
        {
            msg = "";
            // s is appended without URL escaping, so characters such as '&' or '#' in it change
            // the query string that is sent.
            string url = DecodeUrl + "?name=" + s;
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = new CookieContainer();


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data.Length;

                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = err.Message;
            }
            return "";
        }
        /// <summary>
        /// 加入3DES的算法
        /// </summary>
        /// <param name="data"></param>
        /// <param name="random"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetPostDes(string data, string random, ref string msg)
        {
            // Builds a JSON body with random encrypted by Encrypt3DES under "random" and data
            // unchanged under "method", then posts it to DecodeUrl. Encryption runs before the
            // try, so a failure there propagates as an exception instead of going to msg.
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            Hashtable para = new Hashtable();
            para.Add("random", Encrypt3DES(random));
            para.Add("method", data);
            // JavaScriptSerializer turns the Hashtable into a JSON object, for example
            // {"random":"<base64>","method":"..."}.
            string pararstr = jsSerializer.Serialize(para);

            msg = "";
            string url = DecodeUrl;
            try
            {
                byte[] data2 = System.Text.Encoding.UTF8.GetBytes(pararstr);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest myHttpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                myHttpWebRequest.ProtocolVersion = HttpVersion.Version10;

                myHttpWebRequest.CookieContainer = new CookieContainer();


                myHttpWebRequest.AllowAutoRedirect = false;
                myHttpWebRequest.KeepAlive = true;
                myHttpWebRequest.ContentType = "application/json; charset=utf-8";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";
                myHttpWebRequest.ContentLength = data2.Length;

                myHttpWebRequest.Method = POST;

                using (Stream stream = myHttpWebRequest.GetRequestStream())
                {
                    stream.Write(data2, 0, data2.Length);
                    stream.Close();
                }

                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                myHttpWebResponse.Cookies = myHttpWebRequest.CookieContainer.GetCookies(myHttpWebRequest.RequestUri);

                string str = "";
                using (Stream s2 = myHttpWebResponse.GetResponseStream())
                {
                    using (TextReader reader = new StreamReader(s2, System.Text.Encoding.UTF8))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    s2.Close();
                }
                return str;
            }
            catch (Exception err)
            {
                msg = err.Message;
            }
            return "";
        }
        /// <summary>
        /// Gets the rdtime value from the user-info endpoint through GetPost, so Login must already
        /// have filled cookielogin. It returns the value found at unSafeBusinessData.data.rdtime,
        /// or an empty string with msg explaining the reason.
        /// </summary>
        public static string getrdtime(ref string msg)
        {
            string tmp = GetPost("https://swapp.singlewindow.cn/splserver/sw/spl/para/getUserinfo", "", ref msg);
            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            try
            {
                var ret = jsSerializer.DeserializeObject(tmp);
                Dictionary<String, Object> d1 = (Dictionary<String, Object>)ret;
                // An errCode other than 100 is treated as a server-reported failure, and its
                // errMsg is passed back. A numeric 100 also passes, because ToString turns it into
                // "100".
                if (d1.ContainsKey("errCode") && d1["errCode"] != null && d1["errCode"].ToString() != "100")
                {
                    msg = d1["errMsg"].ToString();
                    return "";
                }
                // The dictionary indexer throws for a missing key, so a response without
                // unSafeBusinessData or data ends up in the catch instead of returning null here.
                if (d1["unSafeBusinessData"] != null)
                {
                    Dictionary<String, Object> d2 = (Dictionary<String, Object>)d1["unSafeBusinessData"];
                    if (d2["data"] != null)
                    {
                        Dictionary<String, Object> d3 = (Dictionary<String, Object>)d2["data"];
                        if (d3.ContainsKey("rdtime"))
                            return d3["rdtime"].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                // a failed GetPost has already said why
                if (msg == "")
                    msg = "意外错误" + err.Message;
            }
            return "";
        }


        /// <summary>
        /// Encrypts UTF-8 text with 3DES in ECB mode under the MD5-derived key and returns Base64.
        /// With the default PKCS7 padding, 5 bytes pad to one 8-byte block, which gives 12 Base64
        /// characters, and 8 bytes pad to 16, which gives 24.
        /// </summary>
        public static string Encrypt3DES(string plainText)
        {
            TripleDESCryptoServiceProvider des3 = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // MD5 yields 16 bytes, which TripleDES uses as a two-part key in which the first 8
            // bytes are used again as the third part.
            des3.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(DESKey));
            // ECB encrypts each 8-byte block on its own with no IV, so the same plaintext always
            // produces the same output.
            des3.Mode = CipherMode.ECB;
            ICryptoTransform encrypt = des3.CreateEncryptor();
            byte[] Buffer = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(encrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
        }
        /// <summary>
        /// Reverses Encrypt3DES with the same key and mode. Null or empty input returns an empty
        /// string without any decryption.
        /// </summary>
        public static string Decrypt3DES(string entryptText)
        {
            if (string.IsNullOrEmpty(entryptText))
                return "";
            TripleDESCryptoServiceProvider des3 = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            des3.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(DESKey));
            des3.Mode = CipherMode.ECB;
            ICryptoTransform decrypt = des3.CreateDecryptor();
            string plainText = "";
            // Malformed Base64, a wrong key or bad padding all throw inside this block and produce
            // an empty string, so callers cannot tell a failure from an empty plaintext.
            try
            {
                byte[] Buffer = Convert.FromBase64String(entryptText);
                plainText = Encoding.UTF8.GetString(decrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
            }
            catch (Exception)
            {
                return "";
            }
            return plainText;
        }
    }
}
