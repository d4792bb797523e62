using System;

namespace BusMapProject.BUS.BusinessLogic
{
    class login
    {
        public Boolean Login(string username, string pass)
        {
            return false;
        }

        public void Logout()
        {
        }
    } 
}
