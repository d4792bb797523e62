/*
 * Business logic for bus stops. It renders stop lists as HTML table markup, reads single stops for
 * detail views, and validates inserts, status changes and edits before writing them through DA.
 * The static bslist caches every stop when the class is first used and is shared by all requests.
 * addBStop and UpdateBusStop check duplicates against that cache, and each successful write
 * reloads it from DA so later checks see the new row. The detail property instead keeps the stop
 * being viewed in the current user's session, filled by LoadDetail. Write methods report their
 * outcome as a message string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.BusinessLogic;
using System.IO;

namespace BusMapProject.BUS.BusinessLogic
{
    public class ProcessingBUSSTOPClass
    {
       /// <summary>
       /// Static, so every session reads the same list object until a write method assigns a
       /// freshly loaded one.
       /// </summary>
       public static List<BusStopDTO> bslist = LoadBStopList();
       //Trạm đang xem chi tiết: riêng cho phiên của mỗi người dùng
       public static BusStopDTO detail
       {
           // Falls back to a new empty BusStopDTO when the session has no entry, so callers never
           // get null. The fallback is not stored, so each read returns a new empty object until a
           // value is assigned. Needs HttpContext.Current, so it works only inside a request.
           get { return (BusStopDTO)HttpContext.Current.Session["detail"] ?? new BusStopDTO(); }
           set { HttpContext.Current.Session["detail"] = value; }
       }

        public static string LoadDetailBSByID(string id, int type)
        {
            // type picks which field comes back; see LoadBStopDetail for the codes.
            return LoadBStopDetail(id, type);
        }


        //lấy dữ liệu return list vào listview
        public static string LoadBSbyBRID(int ID)
        {
            // Loads only the stops on route ID; the markup below matches LoadTable and
            // SearchByName column for column.
            List<BusStopDTO> list = DA.loadBusStopByRouteID(ID);
            // i is the 1-based row number shown in the STT column.
            int i = 0;
            string strTable = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
            strTable += "<tr>" + '\n';
            // Empty header cell above the per-row detail-link icon.
            strTable += "<td width=22></td>" + '\n';

            strTable += "<td width=22><b>STT</b></td>" + '\n';
            strTable += "<td width=32><b>ID</b></td>" + '\n';
            strTable += "<td width=127><b>Tên trạm</b></td>" + '\n';
            strTable += "<td width=50><b>Tình trạng</b></td>" + '\n';
            strTable += "</tr>" + '\n';
            foreach (var busstop in list)
            {
                i++;
                strTable += "<tr class = enable>" + '\n';
                // The cell id is the encoded stop ID, so the client-side clickedit handler
                // receives which stop was picked before the link opens the detail view.
                strTable += "<td id ='" + HttpUtility.HtmlEncode(busstop.BusStopID) + "' OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';


                strTable += "<td style=color:#333>" + i + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopID) + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopName) + "</td>" + '\n';
                // Same fixed markup on every row; BusStopStatus is not read here.
                strTable += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';

                strTable += " </tr>" + '\n';
            }
            strTable += "</table>" + '\n';
            return strTable;
        }

        public static string LoadTable()
        {
            // Reads a fresh list from DA on each call rather than using bslist.
            List<BusStopDTO> lstTable = LoadBStopList();
            int i = 0;
            string strTable = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
            strTable += "<tr>" + '\n';
            strTable += "<td width=22></td>" + '\n';

            strTable += "<td width=22><b>STT</b></td>" + '\n';
            strTable += "<td width=32><b>ID</b></td>" + '\n';
            strTable += "<td width=127><b>Tên trạm</b></td>" + '\n';
            strTable += "<td width=50><b>Tình trạng</b></td>" + '\n';
            strTable += "</tr>" + '\n';
            foreach (var busstop in lstTable)
            {
                i++;
                strTable += "<tr class = enable>" + '\n';
                strTable += "<td id ='" + HttpUtility.HtmlEncode(busstop.BusStopID) + "' OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';


                strTable += "<td style=color:#333>" + i + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopID) + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopName) + "</td>" + '\n';
                strTable += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';

                strTable += " </tr>" + '\n';
            }
            strTable += "</table>" + '\n';
            return strTable;
        }

        public static string SearchByName(string strBStopname)
        {
            DA da = new DA();
            // Name filtering happens inside DA.LoadSearchBustopAsName; an empty result yields a
            // table with only the header row.
            List<BusStopDTO> result = da.LoadSearchBustopAsName(strBStopname);
            int i = 0;
            string strTable = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
            strTable += "<tr>" + '\n';
            strTable += "<td width=22></td>" + '\n';
            
            strTable += "<td width=22><b>STT</b></td>" + '\n';
            strTable += "<td width=32><b>ID</b></td>" + '\n';
            strTable += "<td width=127><b>Tên trạm</b></td>" + '\n';
            strTable += "<td width=50><b>Tình trạng</b></td>" + '\n';
            strTable += "</tr>" + '\n';
            foreach (var busstop in result)
            {
                i++;
                strTable += "<tr class = enable>" + '\n';
                strTable += "<td id ='" + HttpUtility.HtmlEncode(busstop.BusStopID) + "' OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';


                strTable += "<td style=color:#333>" + i + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopID) + "</td>" + '\n';
                strTable += "<td style=color:#333>" + HttpUtility.HtmlEncode(busstop.BusStopName) + "</td>" + '\n';
                strTable += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';

                strTable += " </tr>" + '\n';
            }
            strTable += "</table>" + '\n';

            return strTable;
        }

        public static List<BusStopDTO> LoadBStopList()
        {
            DA da = new DA();
            // A new DA per call; the bslist initializer and every write method reload through
            // here.
            return da.LoadAllBusStop();// trả về list chứ data
        }




        /// <summary>
        /// type codes: 1 ID, 2 name, 3 X coordinate, 4 Y coordinate, 5 status; any other value
        /// returns "fail". Coordinates go through float.ToString, so their format follows the
        /// current culture.
        /// </summary>
        public static string LoadBStopDetail(string ID, int type)
        {
            DA da = new DA();
            // The lookup runs before type is checked, so an unknown type still costs a query.
            BusStopDTO bs = da.LoadBustopByID(ID);
            if (type == 1)
            {
                return bs.BusStopID;
            }
            else if (type == 2)
            {
                return bs.BusStopName;
            }
            else if (type == 3)
            {
                return bs.BusStopCoorX.ToString();
            }
            else if (type == 4)
            {
                return bs.BusStopCoorY.ToString();
            }
            else if (type == 5)
            {
                return bs.BusStopStatus.ToString();
            }
            return "fail";
        }

        public static void LoadDetail(string id)
        {
            DA da = new DA();
            // Assigning detail stores the stop in the session, so later reads of detail in the
            // same session return it.
            detail = da.LoadBustopByID(id);
        }

        public static string addBStop(BusStopDTO bs)
        {
            // Duplicates are checked against the cached bslist, not the database. A match on ID,
            // or on both X and Y, rejects the new stop.
            foreach (var item in bslist)
            {
                // Floats are compared with ==, so only an identical pair counts: new stop B02 at
                // (10.5, 20.25) is refused if A01 already sits at (10.5, 20.25).
                if (bs.BusStopID.Equals(item.BusStopID) || (bs.BusStopCoorX == item.BusStopCoorX && bs.BusStopCoorY== item.BusStopCoorY))//kiểm tra trẹm ID  trùng hay ko
                {
                    return "Trạm " + bs.BusStopID + " đã tồn tại hoặc trùng tọa độ"; 
                }
            }
            //kiem tra chieu dai ma tram
            if (ProcessingCENTERClass.CheckInputValue(bs.BusStopID, 10))
            {
              return  "Mã trạm dài quá 10 kí tự";
            }
            //kiểm tra tên trạm
            if (ProcessingCENTERClass.CheckInputValue(bs.BusStopName, 50))
            {
                return "Tên trạm dài quá 50 kí tự";
            }

            DA da = new DA();
            da.InsertBusStop(bs);
            // Clear empties the old list object before bslist points at the reloaded one, so any
            // holder of the old reference sees it empty.
            bslist.Clear();
            bslist = ProcessingBUSSTOPClass.LoadBStopList();
            return "Thêm trạm thành công";
        }

        public static string changeStatus(string id, int status)
        {
            DA da = new DA();
            BusStopDTO bs = da.LoadBustopByID(id);//load trạm dựa vào ID
            // Writes only when the status actually changes; requesting the current status returns
            // the failure message without touching the database or bslist.
            if (bs.BusStopStatus != status)
            {
                // Set on the DTO before the update so the object passed to DA carries the new
                // value as well.
                bs.BusStopStatus = status;
                da.UpdateBusStopStatus(bs,status);//update trạm
                bslist = ProcessingBUSSTOPClass.LoadBStopList();//reload lại
                return "Thay đổi tình trạng thành công";
            }
            return "thất bại";
        }
        public static string UpdateBusStop(BusStopDTO bs)
        {
            // Unlike addBStop, a matching ID is allowed because that is the stop being edited;
            // only another stop at exactly the same coordinates blocks the change.
            foreach (var item in bslist)
            {
                // Editing A01 to (10.5, 20.25) fails if B02 is already there, while keeping A01's
                // own coordinates passes.
                if (bs.BusStopID != item.BusStopID && bs.BusStopCoorX == item.BusStopCoorX && bs.BusStopCoorY == item.BusStopCoorY)//kiểm tra trùng tọa độ với trạm khác hay ko
                {
                    return "Trạm " + bs.BusStopID + "trùng tọa độ với trạm " + item.BusStopID;
                }
            }
            
            //kiểm tra tên trạm
            if (ProcessingCENTERClass.CheckInputValue(bs.BusStopName, 50))
            {
                return "Tên trạm dài quá 50 kí tự";
            }

            DA da = new DA();
            da.UpdateBusStop(bs);
            bslist = ProcessingBUSSTOPClass.LoadBStopList();
            return "Chỉnh sửa trạm thành công";
        }
    }
    /* end - BUSINESS LOGIC METHODS */
}
