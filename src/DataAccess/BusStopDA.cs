/*
 * Read-only bus stop lookups for the map pages. Each goes through DA.Query's message-log overload,
 * so a database error returns a null table with the error text in strMessageLog. The three detail
 * methods share one private query and differ only in the ResultDA type code, which picks one saved
 * result for the begin and end stop pair.
 */
using System;
using System.Data;

namespace BusMapProject.BUS.DataAccess
{
    public static class BusStopDA
    {
        public static DataTable LoadAllBusStopDA(ref String strMessageLog)
        {
            return DA.Query(ref strMessageLog, "SELECT BusStopID, BusStopName, CoorX, CoorY FROM BusStop ORDER BY BusStopID");
        }

        public static DataTable ViewBusStopDetailByNameDA(ref String strMessageLog, String strAddress)
        {
            // The search text is bound as @p0 and joined into the pattern inside SQL, so it
            // matches anywhere in the name; an empty string matches every stop.
            return DA.Query(ref strMessageLog, "SELECT BusStopID, BusStopName, CoorX, CoorY FROM BusStop WHERE BusStopName LIKE '%' || @p0 || '%' ORDER BY BusStopID", strAddress);
        }

        public static DataTable ViewListRoute_ByBusStop(ref String strMessageLog, String strBusStopID)
        {
            // A middle stop is the target of one of the route's lines and the source of the next,
            // so DISTINCT is what keeps each route to one row.
            return DA.Query(ref strMessageLog, "SELECT DISTINCT RouteID FROM RouteLine JOIN Line USING (LineID) WHERE SourceBusStopID = @p0 OR TargetBusStopID = @p0 ORDER BY RouteID", strBusStopID);
        }

        //Các trạm của kết quả đã lưu, theo thứ tự: 0 mã trạm, 1 tên, 2 thứ tự, 3 x, 4 y, 5 tên tuyến, 6 loại hình, 7 mã tuyến
        private static DataTable ViewDetailDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd, int iResultType)
        {
            // Only a result already saved by ResultDA.InsertResultDA for this exact pair and type
            // is found; when none is stored, the table is empty rather than null.
            return DA.Query(ref strMessageLog, DA.StopsOfLegs("SELECT Seq, LineID, RouteID FROM Result JOIN ResultLine USING (ResultID) WHERE BusStopBegin = @p0 AND BusStopEnd = @p1 AND ResultType = @p2",
                "s.BusStopID, s.BusStopName, stop.Seq, s.CoorX, s.CoorY, r.RouteName, r.TransportType, stop.RouteID"), strBusStopBegin, strBusStopEnd, iResultType);
        }

        public static DataTable ViewDetailShortestPathDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewDetailDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, ResultDA.ShortestPath);
        }

        public static DataTable ViewDetailAtLeastBSDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewDetailDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, ResultDA.AtLeastBusStop);
        }

        public static DataTable ViewDetailAtLeastRouteDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewDetailDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, ResultDA.AtLeastBusRoute);
        }
    }
}
