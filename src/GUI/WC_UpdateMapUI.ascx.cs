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
    /// <summary>
    /// Map update control that rebuilds the shared virtual route lists.
    /// </summary>
    public class WC_UpdateMapUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String strMsg = "";
            String strVirtualMsg = "";
            Utility.RegisterTypeForAjax(typeof(WC_UpdateMapUI));

            FindBusPathBL.LoadAllBusStopBL(ref strMsg);
            // If stops fail to load, the virtual lists keep their previous contents.
            if (strMsg != "")
                return;
            //Các danh sách tuyến ảo dùng chung cho mọi yêu cầu: mỗi lần chỉ một yêu cầu nạp lại hoặc đọc
            lock (UpdateMapBL.arrVirtualRoute_BSBegin)
            {
                // Clear every list and reset the count before rebuilding, so repeated loads do not
                // duplicate rows.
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
        //Quãng đường và thời gian đi bộ (giây) của tuyến ảo hiện tại; trả về số tuyến ảo đã xử lý
        [AjaxMethod]
        public Int32 CreateWalkingRoute(String strDistance, String strTimeTravel)
        {
            // This must be the same lock object as in Page_Load, so the count read matches a
            // finished rebuild.
            lock (UpdateMapBL.arrVirtualRoute_BSBegin)
            {
                UpdateMapBL.CreateWalkingRouteBL(strDistance, strTimeTravel);
                return UpdateMapBL.iCount;
            }
        }
    }
}
