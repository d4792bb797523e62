/*
 * A user control with an empty Page_Load and no Ajax registration, so it exposes no server
 * methods.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusStopEditUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
