using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;
using Ajax;

namespace BusMapProject.BUS.GUI
{
    public class WC_UpdateMapUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String strMsg = "";
            String strVirtualMsg = "";

            FindBusPathBL.LoadAllBusStopBL(ref strMsg);
            if (strMsg != "")
                return;
            UpdateMapBL.arrVirtualRoute_BSBegin.Clear();
            UpdateMapBL.arrVirtualRoute_BSBegin_CoorX.Clear();
            UpdateMapBL.arrVirtualRoute_BSBegin_CoorY.Clear();
            UpdateMapBL.arrVirtualRoute_BSEnd.Clear();
            UpdateMapBL.arrVirtualRoute_BSEnd_CoorX.Clear();
            UpdateMapBL.arrVirtualRoute_BSEnd_CoorY.Clear();
            UpdateMapBL.iCount = 0;
            DataTable dt = FindBusPathBL.loadBusStopListBL();
            foreach (DataRow row in dt.Rows)
            {
                UpdateMapBL.UpdateVirtualRouteBL(ref strVirtualMsg, row);
            }
        }
    }
}
