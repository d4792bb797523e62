using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    /// <summary>
    /// Route detail view. It has no server methods and only makes another control's Ajax calls
    /// available.
    /// </summary>
    public class WC_BusRouteViewDetailUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //clickedit trong bảng trạm của tuyến tải trạm qua WC_BusStopViewListUI.load
            Utility.RegisterTypeForAjax(typeof(WC_BusStopViewListUI));
        }
    }
}
