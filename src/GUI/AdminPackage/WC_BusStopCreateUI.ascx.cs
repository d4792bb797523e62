/*
 * An Ajax endpoint that turns an ID, a name and an "x,y" coordinate string into a bus stop and
 * adds it through ProcessingBUSSTOPClass.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusStopCreateUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //registration 
            Utility.RegisterTypeForAjax(typeof(WC_BusStopCreateUI));

        }

        [AjaxMethod]
        public string AddNewBusStop(string id, string StrName, string coord)
        {
            //value coord break
            string[] arr = coord.Split(',');
            BusStopDTO busStop = new BusStopDTO();
            busStop.BusStopID = id;
            busStop.BusStopName = StrName;
            // For example, "10.5,106.7" gives X 10.5 and Y 106.7, parsed in the current culture.
            // Input without a comma throws instead of returning a message.
            busStop.BusStopCoorX = float.Parse(arr[0]);
            busStop.BusStopCoorY = float.Parse(arr[1]);
            return ProcessingBUSSTOPClass.addBStop(busStop);
        }

    }
}
