/*
 * Answers a request with an XML summary of the caller: its address, the location looked up for
 * that address, operating system, browser and language. ClientInfoDetect supplies the client
 * details and SingleQuery the location. The XML is built in memory and then written out in one
 * piece under a text/plain content type.
 */
using System.Web;
using System.Text;
using System.Xml;

namespace DorveLia.DallaTra.WebUI.BZM
{
    using IPQuery.Facade;
    using IPQuery.Entity;
    public class IpHandler : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            ClientInfoDetect detect = new ClientInfoDetect(context);
            StringBuilder sbxml = new StringBuilder();
            // The XML goes into a StringBuilder, so the declaration from WriteStartDocument names
            // UTF-16; the builder is read only after the using block disposes the writer and
            // flushes its output.
            using (XmlWriter writer = XmlWriter.Create(sbxml))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("info");
                string ipstr = detect.GetClientIPAddress();
                IPAddressRecord iprecord = SingleQuery.Instance.Find(ipstr);
                writer.WriteStartElement("ip");
                writer.WriteString(ipstr);
                writer.WriteEndElement();
                writer.WriteStartElement("location");
                // An address with no matching record leaves the location element empty instead of
                // failing.
                writer.WriteString(iprecord != null ? string.Format("国家： {0} 地区：{1}", iprecord.Country, iprecord.Area) : string.Empty);
                writer.WriteEndElement();
                writer.WriteStartElement("os");
                writer.WriteString(detect.GetOSNameByUserAgent());
                writer.WriteEndElement();
                writer.WriteStartElement("browser");
                writer.WriteString(detect.GetBrowser());
                writer.WriteEndElement();
                writer.WriteStartElement("language");
                writer.WriteString(detect.GetProfileLanguage());
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            context.Response.Write(sbxml.ToString());
        }

        /// <summary>
        /// False makes ASP.NET create a new handler for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
