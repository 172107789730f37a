/*
 * Master page class that exposes the MainContent placeholder, which content pages fill; its
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASPGridVS2010
{
    public class SiteMaster : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder MainContent;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

}
