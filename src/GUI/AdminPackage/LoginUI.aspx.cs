/*
 * The admin login page. A logout query key signs the user out. The login button checks the name
 * and password through login, which calls DA.CheckAdmin. On success it issues a session-only
 * forms-authentication cookie and redirects; otherwise it shows an error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class LoginUI : System.Web.UI.Page
    {
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any value of the logout key counts, even an empty one.
            if (Request.QueryString["logout"] != null)
                new login().Logout();
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (new login().Login(txtUserName.Text, txtPassword.Text))
                FormsAuthentication.RedirectFromLoginPage(txtUserName.Text, false);
            else
                lblMessage.Text = "Sai tên đăng nhập hoặc mật khẩu";
        }
    }
}
