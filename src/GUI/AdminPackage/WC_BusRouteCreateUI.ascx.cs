/*
 * Ajax endpoints for the route-creation screen. They read the cached ProcessingROUTEClass.linelist
 * and ProcessingBUSSTOPClass.bslist and save new routes through ProcessingROUTEClass.addRoute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusRouteCreateUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusRouteCreateUI));
        }
        [AjaxMethod]
        public string CheckLineS(string bs1, string bs2)
        {
            foreach (BUSLineDTO line in ProcessingROUTEClass.linelist)
            {
                if (line.sourceNode.Equals(bs1) && line.targetNode.Equals(bs2))
                {
                    DA da = new DA();
                    return da.LoadPointString(line.LineID);
                }
            }
            return "not match";
        }
        //Lưu tuyến: số tuyến, tên và các đoạn đường giữa các trạm đã chọn theo thứ tự ("S01,S04,S07")
        [AjaxMethod]
        public string SaveRoute(int number, string name, string stops)
        {
            BusRouteDTO route = new BusRouteDTO(number, name);
            string[] bs = stops.Split(',');
            for (int i = 1; i < bs.Length; i++)
            {
                BUSLineDTO found = ProcessingROUTEClass.linelist.Find(l => l.sourceNode.Equals(bs[i - 1]) && l.targetNode.Equals(bs[i]));
                if (found == null)
                    return "not match";
                route.line.Add(found);
            }
            return new ProcessingROUTEClass().addRoute(new List<BusRouteDTO> { route });
        }
        [AjaxMethod]
        public string CheckLine(string bs1, string bs2)
        {
            foreach (BUSLineDTO line in ProcessingROUTEClass.linelist)
            {
                if (line.targetNode.Equals(bs1) && line.sourceNode.Equals(bs2))
                {
                    return "match";
                }
            }
            return "not match";
        }
        [AjaxMethod]
        public System.Array loadAllBusStopInfo()
        {
            List<string> temp = new List<string>();
            foreach (BusStopDTO b in ProcessingBUSSTOPClass.bslist)
            {
                temp.Add(b.BusStopID);
            }
            return temp.ToArray();
        }
        [AjaxMethod]
        public System.Array loadAllBusStopCoorX()
        {
            List<float> temp = new List<float>();
            foreach (BusStopDTO b in ProcessingBUSSTOPClass.bslist)
            {
                temp.Add(b.BusStopCoorX);
            }
            return temp.ToArray();
        }
        [AjaxMethod]
        public System.Array loadAllBusStopCoorY()
        {
            List<float> temp = new List<float>();
            foreach (BusStopDTO b in ProcessingBUSSTOPClass.bslist)
            {
                temp.Add(b.BusStopCoorY);
            }
            return temp.ToArray();
        }
    }
}
