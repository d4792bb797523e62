/*
 * Ajax endpoints for joining two bus stops with a new line. AddNewConnection checks and parses the
 * length and the point list, then saves through ProcessingCENTERClass.addLine, which reloads the
 * shared line cache. The coordinate arrays come from FindBusPathBL, which Page_Load fills on every
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.GUI
{
    public class WC_CreateBusStopConnectionUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            String StrResult = "";
            Utility.RegisterTypeForAjax(typeof(WC_CreateBusStopConnectionUI));
            // Any load message is ignored.
            FindBusPathBL.LoadAllBusStopBL(ref StrResult);
        }
        [AjaxMethod]
        public string AddNewConnection(string bs1, string bs2, string leng, string coord)
        {

            // Rejects a line from a stop to itself and an empty length or point list.
            if (bs1.Equals(bs2) || coord.Length == 0 || leng.Length == 0)
            {
                return "Fail";
            }
            try
            {
                // Only a FormatException is caught, so a number too large still throws.
                double.Parse(leng);
            }
            catch (FormatException)
            {
                return "Fail";
            }
            string[] arr;
            // Points are separated by ':' and the first piece is skipped; for example, ":1,2:3,4"
            // gives points (1,2) and (3,4). A piece without a comma throws.
            arr = coord.Split(':');
            List<string> lt = new List<string>();
            foreach (string u in arr)
            {
                lt.Add(u);
            }
            List<string> tempx = new List<string>();
            List<string> tempy = new List<string>();
            for (int i = 1; i < lt.Count; i++)
            {
                var tempt = lt[i].Split(',');
                tempx.Add(tempt[0]);
                tempy.Add(tempt[1]);
            }
            cPoint points = new cPoint();
            int k = 0;
            foreach (string j in tempx)
            {
                points.addPoint(float.Parse(tempx[k]), float.Parse(tempy[k]));
                k++;
            }
            BUSLineDTO line = new BUSLineDTO(bs1, bs2, double.Parse(leng), points);
            return ProcessingCENTERClass.addLine(line);
        }
        [AjaxMethod]
        public System.Array loadBusRoute_CoorX()
        {
            return FindBusPathBL.arrPointList_CoorX.ToArray();
        }
        [AjaxMethod]
        public System.Array loadBusRoute_CoorY()
        {
            return FindBusPathBL.arrPointList_CoorY.ToArray();
        }

    }
}
