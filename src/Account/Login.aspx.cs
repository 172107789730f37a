/*
 * On every load, points the registration link at Register.aspx and passes on the ReturnUrl this
 * page received.
 */
using System;
using System.Web;


namespace ASPGridVS2010.Account
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.HyperLink RegisterHyperLink;
        protected System.Web.UI.WebControls.Login LoginUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            // URL-encoding keeps characters such as & or ? inside the single ReturnUrl parameter.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
