/*
 * Ajax-exposed control for the stop detail page. It turns client input into a BusStopDTO for
 * ProcessingBUSSTOPClass.UpdateBusStop, forwards status changes to changeStatus, and returns their
 * message strings to the client.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using Ajax;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusStopViewDetailUI : System.Web.UI.UserControl
    {
        #region PAGE_LOAD
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusStopViewDetailUI));
        }
        #endregion

        #region EVENT SUPPORT
        [AjaxMethod]
        public string UpdateBusStop(string id, string StrName,string coord)
        {
            
            string[] strCoor;
            float X, Y;
            BusStopDTO busStop;
            // coord is "x,y", such as "10.5,20.25"; a missing comma or a non-number throws here,
            // before any validation runs.
            strCoor = coord.Split(',');
            X = float.Parse(strCoor[0]);
            Y = float.Parse(strCoor[1]);
            //Gan id cho trạm
            busStop = new BusStopDTO();
            busStop.BusStopID = id;
            busStop.BusStopName = StrName;
            //gán tọa độ cho trạm
            busStop.BusStopCoorX = X;
            busStop.BusStopCoorY = Y;
            // Every edit saves the stop with status 1.
            busStop.BusStopStatus = 1;

            return ProcessingBUSSTOPClass.UpdateBusStop(busStop);
        }
        [AjaxMethod]
        public string ChangeStatus(string id, int status)
        {
            return ProcessingBUSSTOPClass.changeStatus(id, status);
        }
        #endregion
    }
}
