/*
 * Static jars shared by every thread and test: LoginPlat fills cookie, Login fills cookielogin;
 * replacing a jar drops that session.
 */
using System.Net;

namespace EntityData
{
    /// <summary>
    /// 公共会话信息：WebHelperSingle 读写的Cookie与rdtime
    /// </summary>
    public class PublicHelper
    {
        public static CookieContainer cookie = new CookieContainer();
        public static CookieContainer cookielogin = new CookieContainer();
        public static CookieContainer qpcookie = new CookieContainer();
        public static string rdtime = "";
    }
}
