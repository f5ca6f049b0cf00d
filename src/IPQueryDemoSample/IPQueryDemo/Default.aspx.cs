/*
 * Code-behind for a page that looks up one typed IP address and writes the matching range and
 * location straight into the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IPQueryDemo
{
    using IPQuery.Entity;
    using IPQuery.Utils;
    using IPQuery.Facade;

    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {



        }

        protected void btnQuery_Click(object sender, EventArgs e)
        {
            string ip = this.TextBox1.Text;

            // An empty box writes a complaint message and stops before any lookup is made.
            if (string.IsNullOrEmpty(ip))
            {
                this.Page.Response.Write("大哥，好歹也给个地址啊！");
                return;
            }

            // When Find returns null, Output gives an empty string, so nothing is written.
            IPAddressRecord record = SingleQuery.Instance.Find(ip);
            this.Page.Response.Write(Output(record));

        }

        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            this.Page.Response.Write("Over!");

        }

        /// <summary>
        /// Formats a hit as start - end country area, turning the numeric range bounds back into
        /// address text.
        /// </summary>
        private string Output(IPAddressRecord ipRecord)
        {
            if (ipRecord != null)
            {
                return string.Format("{0} - {1} {2} {3}", AddressConvert.UInt32ToIpV4String(ipRecord.IPStart),
                AddressConvert.UInt32ToIpV4String(ipRecord.IPEnd),
                ipRecord.Country,
                ipRecord.Area);
            }

            return string.Empty;
        }

    }
}
