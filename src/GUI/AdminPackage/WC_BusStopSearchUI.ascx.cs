using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    /// <summary>
    /// Search control. It registers its own type and WC_BusStopViewListUI so that the result rows
    /// can call that control's load method.
    /// </summary>
    public class WC_BusStopSearchUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusStopSearchUI));
            //clickedit trong bảng kết quả tải trạm qua WC_BusStopViewListUI.load
            Utility.RegisterTypeForAjax(typeof(WC_BusStopViewListUI));
        }
        [AjaxMethod]
        public string SearchBusStop(string name)
        {
            // The search and the HTML it returns are built entirely in ProcessingBUSSTOPClass.
            return ProcessingBUSSTOPClass.SearchByName(name);
        }
    }
}
