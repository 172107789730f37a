/*
 * Code-behind that exposes a ChangePassword control field; its Page_Load is empty, so it adds no
 * logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASPGridVS2010.Account
{
    public class ChangePassword : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ChangePassword ChangeUserPassword;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
