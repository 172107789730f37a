/*
 * Code-behind for a page whose Page_Load is empty, so it adds no server logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASPGridVS2010
{
    public class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
