/*
 * Reads details about the requesting client from one HttpContext: its address, a coarse
 * operating-system name, browser name and version, first preferred language and referring URL.
 * Each getter reads the request afresh on every call and keeps no state besides the context given
 * to the constructor, so the getters can be called in any order.
 */
using System;
using System.Linq;
using System.Web;

namespace DorveLia.DallaTra.WebUI.BZM
{
    public class ClientInfoDetect
    {
        /// <summary>
        /// The context every getter reads from; set once by the constructor and never replaced, so
        /// one instance serves a single request.
        /// </summary>
        private HttpContext mContext;
        
        public ClientInfoDetect(HttpContext context)
        {
            mContext = context;
        }

        /// <summary>
        /// 获取客户端IP
        /// </summary>
        /// <returns></returns>
        public string GetClientIPAddress()
        {
            // Tries the forwarded-for header first, then REMOTE_ADDR, then UserHostAddress; a
            // later source is used only when the earlier one is null or empty, and the header
            // value is returned as it stands.
            string address = mContext.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(address))
            {
                address = mContext.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(address))
            {
                address = mContext.Request.UserHostAddress;
            }
            return address;
        }
        /// <summary>
        /// 根据UserAgent判断操作系统
        /// </summary>
        /// <returns></returns>
        public string GetOSNameByUserAgent()
        {
            string osName = "未知";
            // A request with no User-Agent header yields 未知 (unknown) instead of failing in the
            // checks below.
            if (mContext.Request.UserAgent == null)
            {
                return osName;
            }
            // Tests run from most specific to least and the first match wins: for Windows NT 5.1
            // the NT 5.1 test fires before the broader NT 5 test, giving Windows XP, not Windows
            // 2000.
            if (mContext.Request.UserAgent.Contains("NT 6.1"))
            {
                osName = "Windows 7";
            }
            else if (mContext.Request.UserAgent.Contains("NT 6.0"))
            {
                osName = "Windows Vista/Server 2008";
            }
            else if (mContext.Request.UserAgent.Contains("NT 5.2"))
            {
                osName = "Windows Server 2003";
            }
            else if (mContext.Request.UserAgent.Contains("NT 5.1"))
            {
                osName = "Windows XP";
            }
            else if (mContext.Request.UserAgent.Contains("NT 5"))
            {
                osName = "Windows 2000";
            }
            else if (mContext.Request.UserAgent.Contains("NT 4"))
            {
                osName = "Windows NT4";
            }
            else if (mContext.Request.UserAgent.Contains("Me"))
            {
                osName = "Windows Me";
            }
            else if (mContext.Request.UserAgent.Contains("Windows 98") || mContext.Request.UserAgent.Contains("Win98"))
            {
                osName = "Windows 98";
            }
            else if (mContext.Request.UserAgent.Contains("Windows 95") || mContext.Request.UserAgent.Contains("Win95"))
            {
                osName = "Windows 95";
            }
            else if (mContext.Request.UserAgent.Contains("Mac"))
            {
                osName = "Mac";
            }
            else if (mContext.Request.UserAgent.Contains("Unix"))
            {
                osName = "UNIX";
            }
            else if (mContext.Request.UserAgent.Contains("Linux"))
            {
                osName = "Linux";
            }
            else if (mContext.Request.UserAgent.Contains("SunOS"))
            {
                osName = "SunOS";
            }
            return osName;
        }
        /// <summary>
        /// 获取客户端浏览器名称和版本号
        /// </summary>
        /// <returns></returns>
        public string GetBrowser()
        {
            // Joins name and version with no separator, so IE with version 8.0 gives IE8.0.
            return mContext.Request.Browser.Browser + mContext.Request.Browser.Version;
        }
        /// <summary>
        /// 获取互联网访问所用的语言种类
        /// </summary>
        /// <returns></returns>
        public string GetProfileLanguage()
        {
            // No Accept-Language header means UserLanguages is null and an empty string is
            // returned; otherwise only the first entry is kept.
            if (mContext.Request.UserLanguages == null)
            {
                return string.Empty;
            }
            return mContext.Request.UserLanguages[0];
        }
        /// <summary>
        /// 获取来源Url
        /// </summary>
        /// <returns></returns>
        public string GetSource()
        {
            // Returns the Referer as a full URL string, or an empty string when there is none.
            if (null != mContext.Request.UrlReferrer)
            {
                return mContext.Request.UrlReferrer.ToString();
            }
            return string.Empty;
        }
    }
}
