using System;
using System.Collections.Generic;
using System.Net;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;


namespace BusMapProject.BUS.BusinessLogic
{
    /// <summary>
    /// Keeps process-wide static caches of routes and lines, loaded from DA when the class is first
    /// used and reloaded after each successful addRoute or editRoute. setlinecontent also fills
    /// static fields for one selected line and its two stops. Every request in the process shares
    /// these fields, so a later call overwrites what an earlier one set. Lookups such as getBrByID
    /// and getlinecontent read the caches, while LoadListRouteName, LoadTable and Search query the
    /// database again on every call.
    /// </summary>
    public class ProcessingROUTEClass
    {
        /// <summary>
        /// These initializers run the database queries the first time the class is touched.
        /// </summary>
        public static List<BusRouteDTO> busroutelist = LoadRouteList();
        public static List<BUSLineDTO> linelist = loadLineall();
        public static BUSLineDTO line = new BUSLineDTO();
        public static BusStopDTO sourceStop = new BusStopDTO();
        public static BusStopDTO targetStop = new BusStopDTO();
        public static cPoint bs1 = new cPoint();
        public static string connectionpoint = "";
        /// <summary>
        /// Linear search of the cached routes that returns the first ID match. An unknown ID gives
        /// a new empty BusRouteDTO, not null.
        /// </summary>
        public static BusRouteDTO getBrByID(int n)
        {
            foreach (BusRouteDTO brr in busroutelist)
            {
                if (brr.nRouteID == n)
                {
                    
                    return brr;
                }
            }
            return new BusRouteDTO();
        }

        /// <summary>
        /// Reads the routes from the database, not from busroutelist, so it can differ from the
        /// cache until that is reloaded.
        /// </summary>
        public static List<string> LoadListRouteName()
        {
            List<string> result = new List<string>();
            List<BusRouteDTO> listroute = LoadRouteList();
            foreach (BusRouteDTO route in listroute)
            {
                result.Add(route.strName);
            }
            return result;
        }
        
        /// <summary>
        /// Builds the admin route table as an HTML string, one row per route. Only the name is
        /// HTML-encoded; the ID is an int. Every row shows the same open status link whatever
        /// bStatus holds.
        /// </summary>
        public static string LoadTable()
        {
            List<BusRouteDTO> listroute = LoadRouteList();
            string k = "\n" + "<table width=450 border=1 align=center class=dstram>" + "\n";
            k += "<tr>" + "\n";
            k += "<td width=22></td>" + "\n";
            k += "<td width=32><b>ID</b></td>" + "\n";
            k += "<td width=127><b>Tên tuyến</b></td>" + "\n";
            k += "<td width=50><b>Tình trạng</b></td>" + "\n";
            k += "</tr>" + "\n";
            foreach (BusRouteDTO route in listroute)
            {
                k += "<tr class = enable>" + "\n";
                k += "<td><a href=DefaultA.aspx?viewtype=routedetailed&id=" + route.nRouteID + "><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + "\n";
                k += "<td style=color:#333>" + route.nRouteID + "</td>" + "\n";
                k += "<td style=color:#333>" + WebUtility.HtmlEncode(route.strName) + "</td>" + "\n";
                k += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + "\n";
                k += " </tr>" + "\n";
            }
            k += "</table>" + "\n";
            return k;
        }
        /// <summary>
        /// Case-insensitive substring match in the current culture over a fresh database load. An
        /// empty search string matches every route because IndexOf returns 0 for it.
        /// </summary>
        public List<BusRouteDTO> Search(string strRoutename)
        {
            List<BusRouteDTO> result = new List<BusRouteDTO>();
            foreach (BusRouteDTO route in LoadRouteList())
            {
                if (route.strName.IndexOf(strRoutename, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    result.Add(route);
            }
            return result;
        }

        public static List<BusRouteDTO> LoadRouteList()
        {
            DA da = new DA();
            return da.LoadAllBusRoute();
        }

        public BusRouteDTO LoadRouteDetail(int ID)
        {
            return getBrByID(ID);
        }

        /// <summary>
        /// The cache is reloaded only when the insert succeeds; on failure the Vietnamese error
        /// text is returned and busroutelist is left as it was.
        /// </summary>
        public string addRoute(List<BusRouteDTO> route)
        {

            DA da = new DA();
            if (da.InsertRoute(route))
            {
                busroutelist = LoadRouteList();
                return "Thêm tuyến thành công";
            }
            return "Lỗi";
        }

        public void changeStatus()
        {
        }

        /// <summary>
        /// Same reload rule as addRoute: busroutelist is refreshed only when UpdateRoute returns
        /// true.
        /// </summary>
        public Boolean editRoute(BusRouteDTO route)
        {
            DA da = new DA();
            if (da.UpdateRoute(route))
            {
                busroutelist = LoadRouteList();
                return true;
            }
            return false;
        }
        //Load tat ca tuyen duong
        public static List<BUSLineDTO> loadLineall()
        {
            DA da = new DA();
            List<BUSLineDTO> lines = new List<BUSLineDTO>();
            da.LoadLineAll(lines);
            return lines;
        }
        //Chon tuyen dường do
        public static void setlinecontent(int id)
        {
            line = new BUSLineDTO();

            foreach (BUSLineDTO linet in linelist)
            {
                if (id == linet.LineID)
                {
                    line = linet;
                    break;
                }
            }

            DA da = new DA();
            sourceStop = da.LoadBustopByID(line.sourceNode);
            targetStop = da.LoadBustopByID(line.targetNode);
            connectionpoint = da.LoadPointString(id);
        }

        //0 trả về name-id code của tại điểm guideway
        public static string getlinecontent(int id, int type)
        {
            foreach (BUSLineDTO linet in linelist)
            {
                if (id == linet.LineID)
                {
                    if (type == 1) return (linet.sourceNode);
                    if (type == 2) return (linet.targetNode);
                    if (type == 3) return ("request point list");
                    break;
                }
            }
            return "check";
        }

        //1 trả về tên 
        public static string loadlinecontent(int id, int type)
        {
            foreach (BUSLineDTO linet in linelist)
            {
                if (id.Equals(linet.LineID))
                {
                    if (type == 1) return (linet.sourceNode);
                    if (type == 2) return (linet.targetNode);
                    if (type == 3) return ("request point list");
                    break;
                }
            }
            return "check";
        }

    }
}
