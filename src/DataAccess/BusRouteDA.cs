using System;
using System.Data;
using Mono.Data.Sqlite;

namespace BusMapProject.BUS.DataAccess
{
    public static class BusRouteDA
    {
        //Các điểm trên bản đồ dọc theo kết quả (trạm và điểm của đoạn đường), theo thứ tự: 2 x, 3 y
        public static DataTable ViewPointInResultDA(ref String strMessageLog, String strResultID)
        {
            return DA.Query(ref strMessageLog, "WITH leg AS (SELECT Seq, LineID, SourceBusStopID, TargetBusStopID FROM ResultLine JOIN Line USING (LineID) WHERE ResultID = @p0)"
                + " SELECT leg.Seq, 0 AS Sub, s.CoorX, s.CoorY FROM leg JOIN BusStop s ON s.BusStopID = leg.SourceBusStopID"
                + " UNION ALL SELECT leg.Seq, p.Seq, p.CoorX, p.CoorY FROM leg JOIN Point p ON p.LineID = leg.LineID"
                + " UNION ALL SELECT leg.Seq + 1, 0, s.CoorX, s.CoorY FROM leg JOIN BusStop s ON s.BusStopID = leg.TargetBusStopID WHERE leg.Seq = (SELECT MAX(Seq) FROM leg)"
                + " ORDER BY 1, 2", strResultID);
        }

        //Tuyến đi bộ (loại hình 2, mã tuyến riêng) với một đoạn đường từ trạm đầu đến trạm cuối
        public static void CreateWalkingRouteDA(String strBusStopBegin, String strBusStopEnd, String strDistance)
        {
            using (SqliteConnection con = DA.Open())
            using (SqliteTransaction tr = con.BeginTransaction())
            {
                long routeId = DA.Execute(con, "INSERT INTO BusRoute (RouteID, RouteName, TransportType) SELECT COALESCE(MAX(RouteID), 0) + 1, 'Đi bộ ' || @p0 || ' - ' || @p1, 2 FROM BusRoute", strBusStopBegin, strBusStopEnd);
                long lineId = DA.Execute(con, "INSERT INTO Line (SourceBusStopID, TargetBusStopID, Length) VALUES (@p0, @p1, @p2)", strBusStopBegin, strBusStopEnd, DA.ToDouble(strDistance));
                DA.Execute(con, "INSERT INTO RouteLine (RouteID, Seq, LineID) VALUES (@p0, 1, @p1)", routeId, lineId);
                tr.Commit();
            }
        }
    }
}
