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
            ProcessingBUSSTOPClass.BSLAB(n);
        }
        [AjaxMethod]
        public string LoadBusStopDetailType(int type)
        {
            BusStopDTO temp = ProcessingBUSSTOPClass.detail;
            if (type == 1)
            {
                return temp.BusStopID;
            }
            else
                if (type == 2)
                {
                    return temp.BusStopName;
                }
                else
                    if (type == 3)
                    {
                        Single iiiii = temp.BusStopCoorX;
                        return iiiii.ToString();
                    }
                    else
                        if (type == 4)
                        {
                            Single iii = temp.BusStopCoorY;
                            return iii.ToString();
                        }
                        else
                            if (type == 5)
                            {
                                return temp.BusStopStatus.ToString();
                            }
            return "";
        }
    }
}
