/*
 * Ajax-exposed control for editing the link between two bus stops. EditConnection parses a length
 * and a colon-separated list of x,y points into a cPoint, builds a BUSLineDTO and passes it to
 * ProcessingCENTERClass.updateLine. LoadLineContent fills ProcessingROUTEClass's static fields for
 * one line and returns one of them. Page_Load registers the type with the Ajax Utility so the
 * client can call these methods.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.BusinessLogic;
using Ajax;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public class WC_BusStopConnectionEditUI : System.Web.UI.UserControl
    {
        #region PAGE LOAD
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(WC_BusStopConnectionEditUI));
        }
        #endregion
        #region EVENT SUPPORT
        [AjaxMethod]
        public string EditConnection(string id, string bs1, string bs2, string leng, string coord)
        {
            // Rejects equal stops or empty coordinates or length; all three cases return the same
            // message.
            if (bs1.Equals(bs2) || coord.Length == 0 || leng.Length == 0)
            {
                return "Fail BS1 = BS2";
            }
            else
            {
                //tach chuoi tọa độ
                string[] coors = coord.Split(':');// 56,34:45,23:54:23:98,12:78,12

                //hàm kiểm tra có phải số học ko
                try
                {
                    // Only validates; the value is parsed again when the BUSLineDTO is built.
                    Double.Parse(leng);
                }
                catch (FormatException)
                {
                    return "Fail2";
                }
                List<string> listCoor = new List<string>();
                foreach (var i in coors)//Add mảng tạo vấc từng tọa độ bằng :vào danh sách List
                {
                    listCoor.Add(i);
                }
                //tách lần lượt hoành xung mảng
                List<string> coorX = new List<string>();
                List<string> coorY = new List<string>();
                string[] m;
                for (int i = 1; i < listCoor.Count; i++)  // tạo tọa độ(12-23 : .....) từ giá trị [1] do [0] ko có phần tử
                {
                    // Each entry needs a comma; without one, m[1] throws IndexOutOfRangeException,
                    // which nothing here catches.
                    m = listCoor[i].Split(',');
                    coorX.Add(m[0]);
                    coorY.Add(m[1]);
                }

                cPoint bspP = new cPoint();
                int h = 0;
                foreach (var i in coorX)
                {
                    // float.Parse uses the current culture, so the decimal separator must match
                    // it.
                    bspP.addPoint(float.Parse(coorX[h]), float.Parse(coorY[h]) );
                    h++;
                }


                BUSLineDTO bspath = new BUSLineDTO(bs1, bs2, Double.Parse(leng), bspP);
                bspath.LineID = int.Parse(id);
                return ProcessingCENTERClass.updateLine(bspath);
            }
        }

        [AjaxMethod]
        public string LoadLineContent(int id, int t)
        {
            // setlinecontent writes shared static fields that are read right after, so the lock
            // keeps two requests from reading each other's line.
            lock (typeof(ProcessingROUTEClass))
            {
                // t codes: 1 source stop ID, 2 target stop ID, 3 connection points, 4 length,
                // anything else "". The line is reloaded on every call.
                ProcessingROUTEClass.setlinecontent(id);
                if (t == 1)
                {
                    return ProcessingROUTEClass.sourceStop.BusStopID;
                }
                else if (t == 2)
                {
                    return ProcessingROUTEClass.targetStop.BusStopID;
                }
                else if (t == 3)
                {
                    return ProcessingROUTEClass.connectionpoint;
                }
                else if (t == 4)
                {
                    return ProcessingROUTEClass.line.nLength.ToString();
                }
                return "";
            }
        }
        #endregion
    }
}
