using System;
using System.Web.Security;
using BusMapProject.BUS.DataAccess;

namespace BusMapProject.BUS.BusinessLogic
{
    /// <summary>
    /// Admin sign-in and sign-out.
    /// </summary>
    class login
    {
        //Kiểm tra tài khoản quản trị trong cơ sở dữ liệu
        public Boolean Login(string username, string pass)
        {
            // The credential check is left entirely to DA.CheckAdmin.
            DA da = new DA();
            return da.CheckAdmin(username, pass);
        }

        public void Logout()
        {
            // Clears the forms authentication ticket for the current user.
            FormsAuthentication.SignOut();
        }
    } 
}
