/*
 * Turns bus-route query results from the data-access layer into static ArrayLists and HTML text,
 * which callers read after each call. ViewBusPathByBusStopBL picks one of three stored results by
 * a type code and loads that result's path points. LoadAllBusStopBL caches every stop together
 * with its routes. The three ViewDetail methods and ViewBusStopDetailByNameBL refill one shared
 * set of by-route lists, and the detail methods also build a step-by-step trip text. A caller must
 * run a fill method before reading its fields, because the fields hold only the data of the last
 * call, and within each group of lists the same index refers to the same stop or point.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using BusMapProject.BUS.DataAccess;



namespace BusMapProject.BUS.BusinessLogic
{
    /// <summary>
    /// MethodImplOptions.Synchronized on a static method locks on the type object, so the five
    /// marked methods never run at the same time as one another. Reading the public fields, and
    /// calling loadBusStopListBL, takes no lock.
    /// </summary>
    public class FindBusPathBL
    {


        /// <summary>
        /// X and Y path coordinates of the last result loaded by ViewBusPathByBusStopBL. They are
        /// stored as strings, and entry i of both lists forms one point.
        /// </summary>
        public static ArrayList arrPointList_CoorX = new System.Collections.ArrayList();
        public static ArrayList arrPointList_CoorY = new System.Collections.ArrayList();
        /// <summary>
        /// Set to the number of points loaded, so it matches the Count of both coordinate lists
        /// after a successful load.
        /// </summary>
        public static int iPointList_Index = 0;
        public static DataTable dtbViewPointInResult;

        /// <summary>
        /// Count of stops loaded by LoadAllBusStopBL. The five lists below are parallel and are
        /// indexed from 0 up to this count.
        /// </summary>
        public static int iAllBusStopIndex = 0;
        public static ArrayList arrAllBusStopCoorX = new System.Collections.ArrayList();
        public static ArrayList arrAllBusStopCoorY = new System.Collections.ArrayList();
        public static ArrayList arrAllBusStopName = new System.Collections.ArrayList();
        public static ArrayList arrAllBusStopID = new System.Collections.ArrayList();
        public static ArrayList arrAllBusStopRouteList = new System.Collections.ArrayList();
        /// <summary>
        /// The table from the last LoadAllBusStopBL call, kept so loadBusStopListBL can hand it out
        /// without a new query; null until the first call, or if that query returned null.
        /// </summary>
        private static DataTable dtbAllBusStop;

        /// <summary>
        /// Shared output of the three ViewDetail methods and ViewBusStopDetailByNameBL. Each of
        /// these methods clears the lists and refills them, so the lists only ever describe the
        /// latest call.
        /// </summary>
        public static int iBusStopByRouteIndex = 0;
        public static ArrayList arrBusStopByRouteCoorX = new System.Collections.ArrayList();
        public static ArrayList arrBusStopByRouteCoorY = new System.Collections.ArrayList();
        public static ArrayList arrBusStopByRouteName = new System.Collections.ArrayList();
        public static ArrayList arrBusStopByRouteID = new System.Collections.ArrayList();
        public static ArrayList arrBusStopByRouteList = new System.Collections.ArrayList();
        /// <summary>
        /// HTML trip description built by the detail methods, or a single message when the query
        /// returns no rows or null.
        /// </summary>
        public static string strThongTinDuongDi = "";
        /// <summary>
        /// Text put in front of each stop name when it is appended to strThongTinDuongDi.
        /// </summary>
        public static string strPrefixName = "trạm xe tại ";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ViewBusPathByBusStopBL(ref String strMessageLog,string strResultType, string strBusStopID_Begin, string strBusStopID_End)
        {
            // Stays empty unless the chosen query returns at least one row.
            string strResultID="";
            DataTable dtb;
            /*
             *  2. Ít tuyến xe đi nhất
             *  1. Ít trạm phải qua nhất
             *  Mặc định: Quãng đường ngắn nhất
             */
            if (strResultType == "2")
            {
                // The type code chooses the query: "2" fewest routes, "1" fewest stops, and any
                // other value, including null, falls through to shortest path.
                dtb = ResultDA.ViewResultAtLeastBusRouteDA(ref strMessageLog, strBusStopID_Begin, strBusStopID_End);

            }
            else if (strResultType == "1")
            {
                dtb = ResultDA.ViewResultAtLeastBusStopDA(ref strMessageLog, strBusStopID_Begin, strBusStopID_End);
            }
            else
            {
                dtb = ResultDA.ViewResultShortestPathDA(ref strMessageLog, strBusStopID_Begin, strBusStopID_End);
            }
                // If the first query returns null, nothing here changes: no message is set and the
                // point lists keep their earlier contents.
                if (dtb != null)
                {
                    if (dtb.Rows.Count > 0)
                    {
                        // Only the first column of the first row is used, as the result ID; any
                        // further rows are ignored.
                        strResultID = dtb.Rows[0][0].ToString();
                        // The result ID is passed to a second query that returns the result's
                        // points, in row order.
                        dtb = BusRouteDA.ViewPointInResultDA(ref strMessageLog, strResultID);
                        if (dtb != null)
                        {

                            // The lists are cleared only once the second query has returned a
                            // table, so a failed second query leaves the previous points in place.
                            arrPointList_CoorX.Clear();
                            arrPointList_CoorY.Clear();

                            foreach (DataRow dr in dtb.Rows)
                            {
                                // Columns 2 and 3 are the X and Y coordinates, kept as strings.
                                arrPointList_CoorX.Add(dr[2].ToString());
                                arrPointList_CoorY.Add(dr[3].ToString());

                            }
                            // An empty point table sets the count to 0, with both lists cleared.
                            iPointList_Index = dtb.Rows.Count;
                        }
                        else
                            strMessageLog = "Không thể kết nối đến cơ sở dữ liệu";

                    }
                    else
                        strMessageLog = "Danh sách đường đi giữa 2 trạm này vẫn chưa cập nhật";
                }
        }

        /// <summary>
        /// Rebuilds the whole stop cache. Everything is reset first, so a null table from the query
        /// leaves empty lists, a count of 0 and a null cached table.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void LoadAllBusStopBL(ref String strMessageLog)
        {
            arrAllBusStopCoorX.Clear();
            arrAllBusStopCoorY.Clear();
            iAllBusStopIndex = 0;
            arrAllBusStopName.Clear();
            arrAllBusStopID.Clear();
            arrAllBusStopRouteList.Clear();
            // The table is kept in the field so loadBusStopListBL can return it later.
            dtbAllBusStop = BusStopDA.LoadAllBusStopDA(ref strMessageLog);
            if (dtbAllBusStop != null)
            {
                DataTable dtbRouteList;
                string strRoute = "";
                foreach (DataRow dr in dtbAllBusStop.Rows)
                {
                    // Columns 0 to 3 are ID, name, X and Y. The display name is HTML with the ID
                    // in bold above the name.
                    arrAllBusStopID.Add(dr[0].ToString());
                    arrAllBusStopName.Add("<b>" + dr[0].ToString() + "</b><br>" + dr[1].ToString());
                    arrAllBusStopCoorX.Add(dr[2].ToString());
                    arrAllBusStopCoorY.Add(dr[3].ToString());
                    // One extra query runs per stop to get that stop's routes, so the number of
                    // database calls grows with the number of stops.
                    dtbRouteList = BusStopDA.ViewListRoute_ByBusStop(ref strMessageLog, dr[0].ToString());

                    if (dtbRouteList != null)
                    {

                        foreach (DataRow drRouteList in dtbRouteList.Rows)
                        {
                            // Each route ID is added with a leading comma; for routes 5 and 12 the
                            // string becomes ",5,12".
                            strRoute += "," + drRouteList[0].ToString();
                        }

                        // Drops the leading comma, so ",5,12" becomes "5,12". A stop with no route
                        // rows keeps "", which the length check leaves alone.
                        if (strRoute.Length > 0)
                            strRoute = strRoute.Substring(1, strRoute.Length - 1);

                        // strRoute is reset after each add, so one stop's routes never carry over
                        // to the next stop.
                        arrAllBusStopRouteList.Add(strRoute);
                        strRoute = "";
                    }
                    else
                        arrAllBusStopRouteList.Add("");
                }
                // Taken from the coordinate list count, which equals the row count because every
                // row adds one entry to every list.
                iAllBusStopIndex = arrAllBusStopCoorX.Count;
            }
        }

        /// <summary>
        /// Returns the cached table without querying; it is null before LoadAllBusStopBL has run.
        /// The same table object is returned each time, so changes made by the caller are seen by
        /// later callers.
        /// </summary>
        public static DataTable loadBusStopListBL()
        {
            return dtbAllBusStop;
                
        }

        /// <summary>
        /// Builds the stop list and trip text for the fewest-routes result between two stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ViewDetailAtLeastRouteBL(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            // Every detail method clears the same static lists first. These static fields are
            // shared by all requests on an ASP.NET site, so the methods that fill them run one at
            // a time.
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            arrBusStopByRouteID.Clear();
            iBusStopByRouteIndex = 0;
            arrBusStopByRouteList.Clear();

            // Reset here, so if the query returns null or no rows, the text holds only the message
            // set at the end of the method.
            strThongTinDuongDi = "";

            // Set when a boarding or walking phrase has just been added. It makes the next stop
            // name continue that sentence instead of starting a new "<br>- " list item.
            Boolean bChuyenBusRoute = false;
            // 0 means no previous row. So the first row whose route ID differs from 0 opens the
            // trip with a boarding phrase.
            int iPrevBusRouteID = 0;
            string strPrevTransportType = "";

            string strRouteList = "";
            DataTable dtbRouteList;

            // Row columns used below: 0 ID, 1 name, 3 X, 4 Y, 6 transport type ("2" marks walking)
            // and 7 route ID.
            DataTable dtb = BusStopDA.ViewDetailAtLeastRouteDA(ref strMessageLog, strBusStopBegin, strBusStopEnd);
            if (dtb != null)
            {
                if (dtb.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        // One extra query runs per stop to build its comma-joined route list. If
                        // that query returns null, an empty route list is added, so its indexes
                        // still line up with the coordinate lists.
                        dtbRouteList = BusStopDA.ViewListRoute_ByBusStop(ref strMessageLog, dr[0].ToString());
                        if (dtbRouteList != null)
                        {
                            foreach (DataRow drRouteList in dtbRouteList.Rows)
                            {
                                strRouteList += "," + drRouteList[0].ToString();
                            }

                            if (strRouteList.Length > 0)
                                strRouteList = strRouteList.Substring(1, strRouteList.Length - 1);

                            arrBusStopByRouteList.Add(strRouteList);
                            strRouteList = "";
                        }
                        else
                            arrBusStopByRouteList.Add("");

                        // Unlike LoadAllBusStopBL, the coordinates here come from columns 3 and 4.
                        arrBusStopByRouteCoorX.Add(dr[3].ToString());
                        arrBusStopByRouteCoorY.Add(dr[4].ToString());


                        // A change of route ID starts a new leg. int.Parse throws if column 7 is
                        // not an integer string, for example when it holds a database null, which
                        // converts to "".
                        if (iPrevBusRouteID != int.Parse(dr[7].ToString()))
                        {
                            // Trace with rows (A, route 5, bus), (B, 5, bus), (C, 9, walk), (D, 7,
                            // bus). A opens with "board route 5 at A". B is listed. C closes route
                            // 5 and adds "walk to C". D, coming after a walk, adds "to board route
                            // 7" and is then listed. At the end, "get off route 7" is added.
                            if (dr[6].ToString() != "2")
                            {
                                if (iPrevBusRouteID == 0)
                                {
                                    // Boarding phrase for the first leg. The flag makes the next
                                    // append put this row's stop name right after it.
                                    strThongTinDuongDi += "Lên <b>tuyến số " + dr[7].ToString() + " </b>ở ";
                                    bChuyenBusRoute = true;
                                }
                                else
                                {
                                    // Bus-to-bus change: closes the previous route and boards the
                                    // new one at this row's stop.
                                    if (strPrevTransportType != "2")
                                    {
                                        strThongTinDuongDi += " và xuống tại <b>tuyến số " + iPrevBusRouteID + "</b>";
                                        strThongTinDuongDi += "<br>Sau đó, lên <b>tuyến số " + dr[7].ToString() + " tại</b>";
                                        bChuyenBusRoute = true;
                                    }
                                    else
                                        if (strPrevTransportType == "2")
                                        {
                                            // After a walk only the "to board" phrase is added and
                                            // the flag stays false, so this stop becomes a "<br>-
                                            // " list item.
                                            strThongTinDuongDi += " để lên <b>tuyến số " + dr[7].ToString() + "</b>";
                                                
                                      }

                                }

                            }
                            else
                            {
                                // A walking row closes the previous route and starts "walk to",
                                // finished by this row's stop name through the flag.
                                strThongTinDuongDi += "<b> và xuống tại tuyến số " + iPrevBusRouteID + "</b>";
                                strThongTinDuongDi += "<br><b>Đi bộ đến </b>";
                                bChuyenBusRoute = true;
                            }
                        }
                        // Every row adds exactly one stop name: either as a new list item or as
                        // the end of the phrase just added.
                        if (!bChuyenBusRoute)
                            strThongTinDuongDi += "<br>- " + strPrefixName + dr[1];
                        else
                        {
                            // The flag is cleared so that only the first stop of a leg joins the
                            // phrase.
                            bChuyenBusRoute = false;
                            strThongTinDuongDi += strPrefixName + dr[1] + ". Xe buýt sẽ đi qua các trạm theo thứ tự sau";
                        
                        }

                            
                        // Saved after the text is built, since the checks above need the previous
                        // row's type and route.
                        strPrevTransportType = dr[6].ToString();
                        iPrevBusRouteID = int.Parse(dr[7].ToString());

                        // The ID and display name are added last. Every list still gains one entry
                        // per row, so the indexes stay aligned.
                        arrBusStopByRouteID.Add(dr[0].ToString());
                        arrBusStopByRouteName.Add("<b>" + dr[0].ToString() + "</b><br>" + dr[1].ToString() );


                    }

                    // Closes the last leg with "get off route N" for the final row's route, unless
                    // the final leg is a walking leg.
                    if (strPrevTransportType != "2")
                        strThongTinDuongDi += " và xuống <b>tuyến số " + iPrevBusRouteID+ "</b>";
                    // Only set when rows exist; otherwise it stays at the 0 set at the start.
                    iBusStopByRouteIndex = arrBusStopByRouteCoorX.Count;

                }
                else
                    strThongTinDuongDi = "Không có kết quả nào phù hợp.";
            }
            else
                strThongTinDuongDi = "Không thể kết nối đến cơ sở dữ liệu.";
            

        }
        /// <summary>
        /// Builds the stop list and trip text for the fewest-stops result. Apart from the query it
        /// calls, the steps match ViewDetailAtLeastRouteBL, including the column layout and the
        /// phrase rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ViewDetailAtLeastBSBL(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            arrBusStopByRouteID.Clear();
            iBusStopByRouteIndex = 0;
            arrBusStopByRouteList.Clear();

            strThongTinDuongDi = "";
            string strRouteList = "";
            DataTable dtbRouteList;

            Boolean bChuyenBusRoute = false;
            int iPrevBusRouteID = 0;
            string strPrevTransportType = "";

            // Expects the same columns as the fewest-routes query: 0 ID, 1 name, 3 X, 4 Y, 6 type,
            // 7 route ID.
            DataTable dtb = BusStopDA.ViewDetailAtLeastBSDA(ref strMessageLog, strBusStopBegin, strBusStopEnd);
            if (dtb != null)
            {
                if (dtb.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        dtbRouteList = BusStopDA.ViewListRoute_ByBusStop(ref strMessageLog, dr[0].ToString());
                        if (dtbRouteList != null)
                        {
                            foreach (DataRow drRouteList in dtbRouteList.Rows)
                            {
                                strRouteList += "," + drRouteList[0].ToString();
                            }

                            if (strRouteList.Length > 0)
                                strRouteList = strRouteList.Substring(1, strRouteList.Length - 1);

                            arrBusStopByRouteList.Add(strRouteList);
                            strRouteList = "";
                        }
                        else
                            arrBusStopByRouteList.Add("");

                        arrBusStopByRouteCoorX.Add(dr[3].ToString());
                        arrBusStopByRouteCoorY.Add(dr[4].ToString());


                        // Same leg rules as the fewest-routes method: a route change either
                        // boards, switches or walks, depending on the transport types of this row
                        // and the previous row.
                        if (iPrevBusRouteID != int.Parse(dr[7].ToString()))
                        {
                            if (dr[6].ToString() != "2")
                            {
                                if (iPrevBusRouteID == 0)
                                {
                                    strThongTinDuongDi += "Lên <b>tuyến số " + dr[7].ToString() + " </b>ở ";
                                    bChuyenBusRoute = true;
                                }
                                else
                                {
                                    if (strPrevTransportType != "2")
                                    {
                                        strThongTinDuongDi += " và xuống tại <b>tuyến số " + iPrevBusRouteID + "</b>";
                                        strThongTinDuongDi += "<br>Sau đó, lên <b>tuyến số " + dr[7].ToString() + " tại</b>";
                                        bChuyenBusRoute = true;
                                    }
                                    else
                                        if (strPrevTransportType == "2")
                                        {
                                            strThongTinDuongDi += " để lên <b>tuyến số " + dr[7].ToString() + "</b>";

                                        }

                                }

                            }
                            else
                            {
                                strThongTinDuongDi += "<b> và xuống tại tuyến số " + iPrevBusRouteID + "</b>";
                                strThongTinDuongDi += "<br><b>Đi bộ đến </b>";
                                bChuyenBusRoute = true;
                            }
                        }
                        if (!bChuyenBusRoute)
                            strThongTinDuongDi += "<br>- " + strPrefixName + dr[1];
                        else
                        {
                            bChuyenBusRoute = false;
                            strThongTinDuongDi += strPrefixName + dr[1] + ". Xe buýt sẽ đi qua các trạm theo thứ tự sau";

                        }


                        strPrevTransportType = dr[6].ToString();
                        iPrevBusRouteID = int.Parse(dr[7].ToString());

                        arrBusStopByRouteID.Add(dr[0].ToString());
                        arrBusStopByRouteName.Add("<b>" + dr[0].ToString() + "</b><br>" + dr[1].ToString());


                    }
                    
                    // No "get off" phrase is added when the last row is a walking leg.
                    if (strPrevTransportType != "2")
                        strThongTinDuongDi += " và xuống <b>tuyến số " + iPrevBusRouteID + "</b>";
                    iBusStopByRouteIndex = arrBusStopByRouteCoorX.Count;

                }
                else
                    strThongTinDuongDi = "Không có kết quả nào phù hợp.";
            }
            else
                strThongTinDuongDi = "Không thể kết nối đến cơ sở dữ liệu.";
        }

        /// <summary>
        /// Builds the stop list and trip text for the shortest-path result, with the same steps as
        /// the other two detail methods and only the query changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ViewDetailShortestPathBL(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            arrBusStopByRouteID.Clear();
            arrBusStopByRouteList.Clear();
            iBusStopByRouteIndex = 0;

            strThongTinDuongDi = "";

            string strRouteList = "";
            DataTable dtbRouteList;

            Boolean bChuyenBusRoute = false;
            int iPrevBusRouteID = 0;
            string strPrevTransportType = "";

            // Expects the same columns as the other detail queries: 0 ID, 1 name, 3 X, 4 Y, 6
            // type, 7 route ID.
            DataTable dtb = BusStopDA.ViewDetailShortestPathDA(ref strMessageLog, strBusStopBegin, strBusStopEnd);
            if (dtb != null)
            {
                if (dtb.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        dtbRouteList = BusStopDA.ViewListRoute_ByBusStop(ref strMessageLog, dr[0].ToString());
                        if (dtbRouteList != null)
                        {
                            foreach (DataRow drRouteList in dtbRouteList.Rows)
                            {
                                strRouteList += "," + drRouteList[0].ToString();
                            }

                            if (strRouteList.Length > 0)
                                strRouteList = strRouteList.Substring(1, strRouteList.Length - 1);

                            arrBusStopByRouteList.Add(strRouteList);
                            strRouteList = "";
                        }
                        else
                            arrBusStopByRouteList.Add("");

                        arrBusStopByRouteCoorX.Add(dr[3].ToString());
                        arrBusStopByRouteCoorY.Add(dr[4].ToString());


                        // Same leg rules as the other detail methods. With a single route, only
                        // the opening boarding phrase, the list items and the final "get off"
                        // phrase appear.
                        if (iPrevBusRouteID != int.Parse(dr[7].ToString()))
                        {
                            if (dr[6].ToString() != "2")
                            {
                                if (iPrevBusRouteID == 0)
                                {
                                    strThongTinDuongDi += "Lên <b>tuyến số " + dr[7].ToString() + " </b>ở ";
                                    bChuyenBusRoute = true;
                                }
                                else
                                {
                                    if (strPrevTransportType != "2")
                                    {
                                        strThongTinDuongDi += " và xuống tại <b>tuyến số " + iPrevBusRouteID + "</b>";
                                        strThongTinDuongDi += "<br>Sau đó, lên <b>tuyến số " + dr[7].ToString() + " tại</b>";
                                        bChuyenBusRoute = true;
                                    }
                                    else
                                        if (strPrevTransportType == "2")
                                        {
                                            strThongTinDuongDi += " để lên <b>tuyến số " + dr[7].ToString() + "</b>";

                                        }
                                }

                            }
                            else
                            {
                                strThongTinDuongDi += "<b> và xuống tại tuyến số " + iPrevBusRouteID + "</b>";
                                strThongTinDuongDi += "<br><b>Đi bộ đến </b>";
                                bChuyenBusRoute = true;
                            }
                        }
                        if (!bChuyenBusRoute)
                            strThongTinDuongDi += "<br>- " + strPrefixName + dr[1];
                        else
                        {
                            bChuyenBusRoute = false;
                            strThongTinDuongDi += strPrefixName + dr[1] + ". Xe buýt sẽ đi qua các trạm theo thứ tự sau";

                        }


                        strPrevTransportType = dr[6].ToString();
                        iPrevBusRouteID = int.Parse(dr[7].ToString());

                        arrBusStopByRouteID.Add(dr[0].ToString());
                        arrBusStopByRouteName.Add("<b>" + dr[0].ToString() + "</b><br>" + dr[1].ToString());


                    }

                    // Same closing rule: no final "get off" phrase after a walking leg.
                    if (strPrevTransportType != "2")
                        strThongTinDuongDi += " và xuống <b>tuyến số " + iPrevBusRouteID + "</b>";
                    iBusStopByRouteIndex = arrBusStopByRouteCoorX.Count;

                }
                else
                    strThongTinDuongDi = "Không có kết quả nào phù hợp.";
            }
            else
                strThongTinDuongDi = "Không thể kết nối đến cơ sở dữ liệu.";
        }

        /// <summary>
        /// Fills the shared by-route lists with stops matching an address, and returns the
        /// route-list ArrayList. The return value is the static field itself, so the next call to
        /// any method that clears these lists also empties the list the caller is holding.
        /// strThongTinDuongDi is not touched here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ArrayList ViewBusStopDetailByNameBL(ref String strMessageLog, String strAddress)
        {
            arrBusStopByRouteCoorX.Clear();
            arrBusStopByRouteCoorY.Clear();
            arrBusStopByRouteName.Clear();
            arrBusStopByRouteID.Clear();
            arrBusStopByRouteList.Clear();
            iBusStopByRouteIndex = 0;

            string strRouteList="";
            DataTable dtbRouteList;

            // Unlike the detail queries, this table has ID, name, X and Y in columns 0 to 3.
            DataTable dtb = BusStopDA.ViewBusStopDetailByNameDA(ref strMessageLog, strAddress);

            // On a null table the lists are already cleared, so an empty list is returned with the
            // count at 0.
            if (dtb == null)
                return arrBusStopByRouteList;
            foreach (DataRow dr in dtb.Rows)
            {
                // Route lists are built as in LoadAllBusStopBL: "5,12" for routes 5 and 12, and ""
                // when the stop has no routes or the query returns null.
                dtbRouteList = BusStopDA.ViewListRoute_ByBusStop(ref strMessageLog, dr[0].ToString());
                if (dtbRouteList != null)
                {
                    foreach (DataRow drRouteList in dtbRouteList.Rows)
                    {
                        strRouteList += "," + drRouteList[0].ToString();
                    }

                    if (strRouteList.Length > 0)
                        strRouteList = strRouteList.Substring(1, strRouteList.Length - 1);

                    arrBusStopByRouteList.Add(strRouteList);
                    strRouteList = "";
                }
                else
                    arrBusStopByRouteList.Add("");


                // Names are added before the coordinates here; the order makes no difference,
                // since each row still adds one entry to every list.
                arrBusStopByRouteName.Add("<b>" + dr[0].ToString() + "</b><br>" + dr[1].ToString());
                arrBusStopByRouteCoorX.Add(dr[2].ToString());
                arrBusStopByRouteCoorY.Add(dr[3].ToString());
                arrBusStopByRouteID.Add(dr[0].ToString());
            }

            // The count comes from the table's row count, which matches the returned list because
            // every row adds one route-list entry.
            iBusStopByRouteIndex = dtb.Rows.Count;
            // An empty but non-null table gives an empty list and a count of 0.
            return arrBusStopByRouteList;
           
        }
    }
}
