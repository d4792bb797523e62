/*
 * Ajax endpoints that read the static stop list ProcessingBUSSTOPClass.bslist and the static
 * detail stop shared by every request. The three array methods return IDs, X values and Y values
 * in the same list order, so the client can pair them by index.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.BusinessLogic;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusStopViewListUI : System.Web.UI.UserControl
    {
        public void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusStopViewListUI));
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
        [AjaxMethod]
        public string LoadBusStopByBRID(int n)
        {
            return ProcessingBUSSTOPClass.LoadBSbyBRID(n);
        }
        [AjaxMethod]
        public void load(string n)
        {
            ProcessingBUSSTOPClass.LoadDetail(n);
        }
        [AjaxMethod]
        public string LoadBusStopDetailType(int type)
        {
            // Reads whatever ProcessingBUSSTOPClass.detail holds at call time. Codes: 1 ID, 2
            // name, 3 X, 4 Y, 5 status, with numbers formatted in the current culture. Any other
            // code returns "".
            BusStopDTO detail = ProcessingBUSSTOPClass.detail;
            if (type == 1)
            {
                return detail.BusStopID;
            }
            else
                if (type == 2)
                {
                    return detail.BusStopName;
                }
                else
                    if (type == 3)
                    {
                        return detail.BusStopCoorX.ToString();
                    }
                    else
                        if (type == 4)
                        {
                            return detail.BusStopCoorY.ToString();
                        }
                        else
                            if (type == 5)
                            {
                                return detail.BusStopStatus.ToString();
                            }
            return "";
        }
    }
}
