using System;
using System.Linq;
using System.Net;
using Xunit;
using ZalroRia;

namespace ZalroRia.Tests
{
    public class WebHelperSingleTests
    {
        [Fact]
        public void TextHelpersConvertMixedAsciiAndChinese()
        {
            Assert.Equal("ab中文12", WebHelperSingle.ConvertUnicodeToString("ab\\u4e2d\\u6587" + "12"));
            Assert.Equal("a b, \"c\"中!", WebHelperSingle.ConvertUnicodeToString("a b, \"c\"\\u4e2d!"));
            // ASCII letters and '*' stay as they are, and Chinese becomes %u with uppercase hex,
            // while space and '=' become %XX.
            Assert.Equal("a%u4E2D%20b*%3D", WebHelperSingle.Escape("a中 b*="));
        }

        [Fact]
        public void TripleDesRoundTripsAndRefusesForeignText()
        {
            string secret = WebHelperSingle.Encrypt3DES("随机 random 123");
            Assert.NotEqual("随机 random 123", secret);
            Assert.Equal("随机 random 123", WebHelperSingle.Decrypt3DES(secret));
            Assert.Equal("", WebHelperSingle.Decrypt3DES(""));
            Assert.Equal("", WebHelperSingle.Decrypt3DES("not base64!"));
            // This is valid base64 but not valid cipher text, so the test expects "" instead of an
            // exception.
            Assert.Equal("", WebHelperSingle.Decrypt3DES(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })));
        }

        [Fact]
        public void GetAllCookiesListsEveryDomain()
        {
            CookieContainer cc = new CookieContainer();
            cc.Add(new Cookie("a", "1", "/", "app.example.cn"));
            cc.Add(new Cookie("b", "2", "/x", "app.example.cn"));
            cc.Add(new Cookie("c", "3", "/", "swapp.example.cn"));
            // The names are sorted so the test does not depend on the container's domain order.
            Assert.Equal(new[] { "a=1", "b=2", "c=3" }, WebHelperSingle.GetAllCookies(cc).Select(c => c.Name + "=" + c.Value).OrderBy(s => s));
        }

        [Fact]
        public void AddCookieWithCookieBuildsTheSessionCookie()
        {
            CookieCollection col = new CookieCollection();
            WebHelperSingle.addCookieWithCookie(col, "JSESSIONID=abc123; Domain=swapp.singlewindow.cn; Path=/deskserver", "");
            Cookie c = col["JSESSIONID"];
            Assert.Equal("abc123", c.Value);
            Assert.Equal("swapp.singlewindow.cn", c.Domain);
            Assert.Equal("/deskserver", c.Path);
            // The header has no HttpOnly attribute, yet the cookie comes back HttpOnly.
            Assert.True(c.HttpOnly);

            col = new CookieCollection();
            // Two cookies are joined by a comma, and JSESSIONID must keep its own path, not the
            // later "/".
            WebHelperSingle.addCookieWithCookie(col, "JSESSIONID=s2; Path=/deskserver; HttpOnly,route=r1; Path=/; HttpOnly", "");
            Assert.Equal("s2", col["JSESSIONID"].Value);
            Assert.Equal("/deskserver", col["JSESSIONID"].Path);
        }
    }
}
