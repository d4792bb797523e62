/*
 * Reads and writes saved path results and answers two map-editing checks. A result is one Result
 * row keyed by begin stop, end stop and type code, plus ordered ResultLine rows, each naming a
 * line and the route ridden on it. The three constants are those codes, and each public
 * Shortest/AtLeast method just fixes one. SqliteException errors are reported through
 * strMessageLog rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public static class ResultDA
    {
        //Loại kết quả, như FindBusPathBL hỏi: mặc định, "1", "2"
        public const int ShortestPath = 0;
        public const int AtLeastBusStop = 1;
        public const int AtLeastBusRoute = 2;

        private static DataTable ViewResultDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd, int iResultType)
        {
            // An empty table means no result of this type is stored yet for the pair.
            return DA.Query(ref strMessageLog, "SELECT ResultID FROM Result WHERE BusStopBegin = @p0 AND BusStopEnd = @p1 AND ResultType = @p2", strBusStopBegin, strBusStopEnd, iResultType);
        }

        public static DataTable ViewResultShortestPathDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewResultDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, ShortestPath);
        }

        public static DataTable ViewResultAtLeastBusStopDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewResultDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, AtLeastBusStop);
        }

        public static DataTable ViewResultAtLeastBusRouteDA(ref String strMessageLog, String strBusStopBegin, String strBusStopEnd)
        {
            return ViewResultDA(ref strMessageLog, strBusStopBegin, strBusStopEnd, AtLeastBusRoute);
        }

        public static DataTable ViewBusStopInBoundaryDA(ref string strMessageLog, UpdateMapDTO umDTO)
        {
            // Comparing squared distances avoids a square root. Example: centre (10, 106) and
            // radius 0.01 include a stop at (10.003, 106.004), since 0.000009 + 0.000016 =
            // 0.000025 ≤ 0.0001. Coordinates are treated as plain plane numbers.
            return DA.Query(ref strMessageLog, "SELECT BusStopID, BusStopName, CoorX, CoorY FROM BusStop WHERE (CoorX - @p0) * (CoorX - @p0) + (CoorY - @p1) * (CoorY - @p1) <= @p2 * @p2 ORDER BY BusStopID",
                DA.ToDouble(umDTO.BusStopCoorX), DA.ToDouble(umDTO.BusStopCoorY), DA.ToDouble(umDTO.Radius));
        }

        //1: chưa có đoạn đường nào từ trạm 1 đến trạm 2; 0: đã có (hoặc lỗi cơ sở dữ liệu)
        public static Int32 CheckBusStopInLineDA(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            DataTable dt = DA.Query(ref strMessageLog, "SELECT COUNT(*) FROM Line WHERE SourceBusStopID = @p0 AND TargetBusStopID = @p1", strBusStopID1, strBusStopID2);
            // A null table means the query failed; returning 0 then makes the pair count as
            // already linked.
            if (dt == null)
                return 0;
            // Direction matters: a line from stop 2 to stop 1 does not count for 1 to 2.
            return Convert.ToInt32(dt.Rows[0][0]) == 0 ? 1 : 0;
        }

        //Lưu kết quả (thay kết quả cũ cùng loại của cặp trạm): các đoạn đường theo thứ tự và tuyến đi trên mỗi đoạn
        public static bool InsertResultDA(ref string strMessageLog, string strBusStopBegin, string strBusStopEnd, int iResultType, List<BUSLineDTO> lines, List<int> routes)
        {
            return DA.InTransaction(ref strMessageLog, con =>
            {
                // ResultLine rows are deleted first, while the old Result rows still exist to find
                // them by. Each pair then keeps one result per type.
                DA.Execute(con, "DELETE FROM ResultLine WHERE ResultID IN (SELECT ResultID FROM Result WHERE BusStopBegin = @p0 AND BusStopEnd = @p1 AND ResultType = @p2)", strBusStopBegin, strBusStopEnd, iResultType);
                DA.Execute(con, "DELETE FROM Result WHERE BusStopBegin = @p0 AND BusStopEnd = @p1 AND ResultType = @p2", strBusStopBegin, strBusStopEnd, iResultType);
                // The new ResultID is this insert's rowid, read on the same connection inside the
                // transaction.
                long id = DA.Execute(con, "INSERT INTO Result (BusStopBegin, BusStopEnd, ResultType) VALUES (@p0, @p1, @p2)", strBusStopBegin, strBusStopEnd, iResultType);
                // lines and routes are paired by index, so routes needs at least lines.Count
                // entries; Seq follows path order, the order the stop and map-point queries sort
                // by.
                for (int i = 0; i < lines.Count; i++)
                {
                    DA.Execute(con, "INSERT INTO ResultLine (ResultID, Seq, LineID, RouteID) VALUES (@p0, @p1, @p2, @p3)", id, i + 1, lines[i].LineID, routes[i]);
                }
            });
        }
    }
}
