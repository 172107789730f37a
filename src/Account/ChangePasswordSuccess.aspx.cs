/*
 * Code-behind with no fields and an empty Page_Load, so this page runs no server code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASPGridVS2010.Account
{
    public class ChangePasswordSuccess : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
