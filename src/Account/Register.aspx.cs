/*
 * Registration page that keeps a ReturnUrl only when it is local. After a user is created, it
 * signs them in with a session cookie and redirects there, or to the site root if the URL is not
 * local.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;


namespace ASPGridVS2010.Account
{
    public class Register : System.Web.UI.Page
    {
        protected CreateUserWizard RegisterUser;
        protected CreateUserWizardStep RegisterUserWizardStep;

        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // A non-local or missing ReturnUrl becomes null, so the wizard gets no continue URL
            // from the query string.
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            if (url[0] == '/')
            {
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            }
            return url.Length > 1 && url[0] == '~' && url[1] == '/';
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            // The false argument gives a cookie that lasts only for the browser session.
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // The URL is checked again here, so a null or outside value falls back to "~/".
            if (!IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
