/*
 * Maps bus stops, lines, line map points, routes and admin logins between the SQLite database and
 * the DTO classes. Every statement goes through Command, which binds arguments by position as @p0,
 * @p1 and so on. Query copies a reader into an untyped DataTable, and Execute returns
 * last_insert_rowid so inserts can be chained. Multi-row writes run inside InTransaction, which
 * turns a SqliteException into false plus a message. StopsOfLegs builds the shared SQL that
 * expands an ordered list of lines into its ordered stops for route and result lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    /// <summary>
    /// Truy xuất cơ sở dữ liệu SQLite (config.ConnectionString) cho trạm, đoạn đường và tuyến xe.
    /// </summary>
    public class DA
    {
        #region HELPER
        /// <summary>
        /// Returns a connection that is already open; the caller owns it, and each caller in these
        /// files disposes it with using.
        /// </summary>
        internal static SqliteConnection Open()
        {
            SqliteConnection con = new SqliteConnection(config.ConnectionString);
            con.Open();
            return con;
        }

        internal static SqliteCommand Command(SqliteConnection con, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, con);
            for (int i = 0; i < args.Length; i++)
            {
                // Placeholder names follow argument position, so args[0] binds @p0; SQL that uses
                // @p0 twice, as the route-by-stop query does, passes the value only once.
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }

        internal static DataTable Query(SqliteConnection con, string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (SqliteCommand cmd = Command(con, sql, args))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    dt.Columns.Add(reader.GetName(i), typeof(object));
                }
                // One buffer is reused for every row; Rows.Add copies the values into the new row,
                // so the next GetValues does not change earlier rows.
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    dt.Rows.Add(values);
                }
            }
            return dt;
        }

        /// <summary>
        /// Opens a connection for this call only; the filled DataTable stays usable after the
        /// connection is disposed.
        /// </summary>
        internal static DataTable Query(string sql, params object[] args)
        {
            using (SqliteConnection con = Open())
            {
                return Query(con, sql, args);
            }
        }

        //Lỗi cơ sở dữ liệu: ghi thông báo vào strMessageLog và trả về null
        internal static DataTable Query(ref string strMessageLog, string sql, params object[] args)
        {
            // Only SqliteException is caught and other exceptions propagate. Callers must test for
            // null before reading rows, as CheckBusStopInLineDA does.
            try
            {
                return Query(sql, args);
            }
            catch (SqliteException ex)
            {
                strMessageLog = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// After an INSERT the result is the new row's rowid. After an UPDATE or DELETE it is just
        /// the last rowid inserted earlier on that connection, or 0 if there was none, and callers
        /// ignore it.
        /// </summary>
        internal static long Execute(SqliteConnection con, string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(con, sql, args))
            {
                cmd.ExecuteNonQuery();
            }
            // last_insert_rowid is per connection, which is why multi-statement writers pass con
            // along instead of calling the overload that opens its own connection.
            using (SqliteCommand cmd = new SqliteCommand("SELECT last_insert_rowid()", con))
            {
                return (long)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Single statement on a fresh connection with no transaction; the rowid is discarded.
        /// </summary>
        internal static void Execute(string sql, params object[] args)
        {
            using (SqliteConnection con = Open())
            {
                Execute(con, sql, args);
            }
        }

        //Chạy các câu lệnh trong một giao dịch; lỗi cơ sở dữ liệu: ghi thông báo vào strMessageLog và trả về false
        internal static bool InTransaction(ref string strMessageLog, Action<SqliteConnection> work)
        {
            // work must run its statements on the connection it is given. The commit happens only
            // if work returns; otherwise disposing the uncommitted transaction rolls everything
            // back.
            try
            {
                using (SqliteConnection con = Open())
                using (SqliteTransaction tr = con.BeginTransaction())
                {
                    work(con);
                    tr.Commit();
                }
                return true;
            }
            catch (SqliteException ex)
            {
                strMessageLog = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Invariant culture reads "10.77" the same on a server whose culture uses a comma as the
        /// decimal separator. It also converts the boxed numeric cells that Query returns.
        /// </summary>
        internal static double ToDouble(object value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        //Các trạm dọc theo các đoạn đường (Seq, LineID, RouteID) của "leg", theo thứ tự;
        //trạm cuối lấy tuyến của đoạn cuối
        internal static string StopsOfLegs(string legSql, string columns)
        {
            // Example: legs (1, L1) and (2, L2) with L1 = A→B and L2 = B→C give stops (1, A) and
            // (2, B), and the extra branch for the highest Seq adds (3, C); n lines yield n + 1
            // stops. legSql must expose Seq, LineID and RouteID. Both arguments are pasted in as
            // SQL text, not parameters, and the inner joins drop any stop whose BusStop or
            // BusRoute row is absent.
            return "WITH leg AS (" + legSql + "), stop AS (SELECT Seq, SourceBusStopID AS BusStopID, RouteID FROM leg JOIN Line USING (LineID)"
                + " UNION ALL SELECT Seq + 1, TargetBusStopID, RouteID FROM leg JOIN Line USING (LineID) WHERE Seq = (SELECT MAX(Seq) FROM leg))"
                + " SELECT " + columns + " FROM stop JOIN BusStop s ON s.BusStopID = stop.BusStopID JOIN BusRoute r ON r.RouteID = stop.RouteID ORDER BY stop.Seq";
        }

        private static BusStopDTO ToBusStop(DataRow dr)
        {
            // Cells are read by position (ID, name, X, Y, status), so every query fed here must
            // select them in that order, as BusStopColumns and the route stop query do.
            return new BusStopDTO(dr[0].ToString(), dr[1].ToString(), (float)ToDouble(dr[2]), (float)ToDouble(dr[3]), Convert.ToInt32(dr[4]));
        }

        private static List<BusStopDTO> ToBusStopList(DataTable dt)
        {
            List<BusStopDTO> list = new List<BusStopDTO>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(ToBusStop(dr));
            }
            return list;
        }

        //float lưu dưới dạng số thập phân như người dùng nhập (10.77, không phải 10.7700004577637)
        private static double Coor(float f)
        {
            // Converting float to decimal keeps only seven significant digits, which drops the
            // binary tail before the value is widened to double.
            return (double)(decimal)f;
        }
        #endregion

        #region BUS STOP
        /// <summary>
        /// Five-column select list in the order ToBusStop reads; callers append WHERE or ORDER BY.
        /// </summary>
        private const string BusStopColumns = "SELECT BusStopID, BusStopName, CoorX, CoorY, Status FROM BusStop";

        public List<BusStopDTO> LoadAllBusStop()
        {
            return ToBusStopList(Query(BusStopColumns + " ORDER BY BusStopID"));
        }

        public List<BusStopDTO> LoadSearchBustopAsName(string name)
        {
            return ToBusStopList(Query(BusStopColumns + " WHERE BusStopName LIKE '%' || @p0 || '%' ORDER BY BusStopID", name));
        }

        /// <summary>
        /// An unknown ID returns an empty BusStopDTO rather than null.
        /// </summary>
        public BusStopDTO LoadBustopByID(string id)
        {
            DataTable dt = Query(BusStopColumns + " WHERE BusStopID = @p0", id);
            if (dt.Rows.Count == 0)
                return new BusStopDTO();
            return ToBusStop(dt.Rows[0]);
        }

        //Trạm mới luôn ở tình trạng mở (1)
        public void InsertBusStop(BusStopDTO bs)
        {
            // bs.BusStopStatus is not read here.
            Execute("INSERT INTO BusStop (BusStopID, BusStopName, CoorX, CoorY, Status) VALUES (@p0, @p1, @p2, @p3, 1)",
                bs.BusStopID, bs.BusStopName, Coor(bs.BusStopCoorX), Coor(bs.BusStopCoorY));
        }

        public void UpdateBusStop(BusStopDTO bs)
        {
            // Unlike UpdateBusStopStatus, this rewrites every column, including Status, from the
            // DTO. An unknown ID changes no row, and that is not reported.
            Execute("UPDATE BusStop SET BusStopName = @p1, CoorX = @p2, CoorY = @p3, Status = @p4 WHERE BusStopID = @p0",
                bs.BusStopID, bs.BusStopName, Coor(bs.BusStopCoorX), Coor(bs.BusStopCoorY), bs.BusStopStatus);
        }

        public void UpdateBusStopStatus(BusStopDTO bs, int status)
        {
            Execute("UPDATE BusStop SET Status = @p1 WHERE BusStopID = @p0", bs.BusStopID, status);
        }

        /// <summary>
        /// The route's RouteLine rows feed StopsOfLegs, so stops come back in riding order; a route
        /// with no BusRoute row returns nothing because of the join.
        /// </summary>
        public static List<BusStopDTO> loadBusStopByRouteID(int routeId)
        {
            return ToBusStopList(Query(StopsOfLegs("SELECT Seq, LineID, RouteID FROM RouteLine WHERE RouteID = @p0",
                "s.BusStopID, s.BusStopName, s.CoorX, s.CoorY, s.Status"), routeId));
        }
        #endregion

        #region ADMIN
        public bool CheckAdmin(string username, string pass)
        {
            // Only a count of exactly 1 passes: no match gives false, and so would the same pair
            // stored twice.
            return Convert.ToInt32(Query("SELECT COUNT(*) FROM Admin WHERE UserName = @p0 AND Password = @p1", username, pass).Rows[0][0]) == 1;
        }
        #endregion

        #region LINE
        /// <summary>
        /// Fills the caller's list. Each line gets an empty cPoint, so map points are not loaded
        /// here, and LineID is set after construction because the constructor takes no ID.
        /// </summary>
        public void LoadLineAll(List<BUSLineDTO> list)
        {
            foreach (DataRow dr in Query("SELECT LineID, SourceBusStopID, TargetBusStopID, Length FROM Line ORDER BY LineID").Rows)
            {
                BUSLineDTO line = new BUSLineDTO(dr[1].ToString(), dr[2].ToString(), ToDouble(dr[3]), new cPoint());
                line.LineID = Convert.ToInt32(dr[0]);
                list.Add(line);
            }
        }

        private static void InsertPoints(SqliteConnection con, BUSLineDTO line)
        {
            // Seq starts at 1 in list order, the order LoadPointString reads points back; CoorY is
            // indexed alongside CoorX, so it needs at least as many entries.
            for (int i = 0; i < line.points.CoorX.Count; i++)
            {
                Execute(con, "INSERT INTO Point (LineID, Seq, CoorX, CoorY) VALUES (@p0, @p1, @p2, @p3)",
                    line.LineID, i + 1, Coor(line.points.CoorX[i]), Coor(line.points.CoorY[i]));
            }
        }

        /// <summary>
        /// The new rowid is stored in line.LineID before InsertPoints runs, because the Point rows
        /// need it. If a later statement fails, the rows are rolled back but LineID keeps that
        /// value.
        /// </summary>
        public bool InsertLine(BUSLineDTO line)
        {
            // The message is dropped; callers see only true or false.
            string strMessageLog = "";
            return InTransaction(ref strMessageLog, con =>
            {
                line.LineID = (int)Execute(con, "INSERT INTO Line (SourceBusStopID, TargetBusStopID, Length) VALUES (@p0, @p1, @p2)",
                    line.sourceNode, line.targetNode, line.nLength);
                InsertPoints(con, line);
            });
        }

        public bool UpdateLine(BUSLineDTO line)
        {
            string strMessageLog = "";
            return InTransaction(ref strMessageLog, con =>
            {
                Execute(con, "UPDATE Line SET SourceBusStopID = @p1, TargetBusStopID = @p2, Length = @p3 WHERE LineID = @p0",
                    line.LineID, line.sourceNode, line.targetNode, line.nLength);
                // Points are replaced as a whole: the old ones are deleted and the DTO's list is
                // reinserted from Seq 1, in the same transaction, so a failure keeps the old
                // points.
                Execute(con, "DELETE FROM Point WHERE LineID = @p0", line.LineID);
                InsertPoints(con, line);
            });
        }

        //Chuỗi điểm ":x1,y1:x2,y2" như màn hình đoạn đường gửi lên
        public string LoadPointString(int lineId)
        {
            string result = "";
            foreach (DataRow dr in Query("SELECT CoorX, CoorY FROM Point WHERE LineID = @p0 ORDER BY Seq", lineId).Rows)
            {
                // Example: points (10.77, 106.7) and (10.78, 106.71) give
                // ":10.77,106.7:10.78,106.71"; a line without points gives "".
                result += ":" + ToDouble(dr[0]).ToString(CultureInfo.InvariantCulture) + "," + ToDouble(dr[1]).ToString(CultureInfo.InvariantCulture);
            }
            return result;
        }
        #endregion

        #region ROUTE
        /// <summary>
        /// Lines are loaded first because addLine takes the full line list along with each line ID.
        /// </summary>
        public List<BusRouteDTO> LoadAllBusRoute()
        {
            List<BusRouteDTO> routes = new List<BusRouteDTO>();
            List<BUSLineDTO> lines = new List<BUSLineDTO>();
            LoadLineAll(lines);
            LoadBusRouteAll(routes, lines);
            return routes;
        }

        public void LoadBusRouteAll(List<BusRouteDTO> routes, List<BUSLineDTO> lines)
        {
            // One connection serves the route query and every per-route line query. The outer
            // table is fully read before the loop, so no two readers are open at once.
            using (SqliteConnection con = Open())
            {
                foreach (DataRow dr in Query(con, "SELECT RouteID, RouteName FROM BusRoute ORDER BY RouteID").Rows)
                {
                    BusRouteDTO route = new BusRouteDTO(Convert.ToInt32(dr[0]), dr[1].ToString());
                    foreach (DataRow drLine in Query(con, "SELECT LineID FROM RouteLine WHERE RouteID = @p0 ORDER BY Seq", route.nRouteID).Rows)
                    {
                        route.addLine(Convert.ToInt32(drLine[0]), route.nRouteID, lines);
                    }
                    routes.Add(route);
                }
            }
        }

        public bool UpdateRoute(BusRouteDTO route)
        {
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = Command(con, "UPDATE BusRoute SET RouteName = @p1 WHERE RouteID = @p0", new object[] { route.nRouteID, route.strName }))
            {
                // True only if exactly one row changed, so an unknown RouteID yields false.
                return cmd.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// All routes are written in one transaction, so a failed insert keeps none of them. Each
        /// route's lines get Seq 1, 2, … in list order, and TransportType is fixed at 1.
        /// </summary>
        public bool InsertRoute(List<BusRouteDTO> routes)
        {
            string strMessageLog = "";
            return InTransaction(ref strMessageLog, con =>
            {
                foreach (BusRouteDTO route in routes)
                {
                    Execute(con, "INSERT INTO BusRoute (RouteID, RouteName, TransportType) VALUES (@p0, @p1, 1)", route.nRouteID, route.strName);
                    for (int i = 0; i < route.line.Count; i++)
                    {
                        Execute(con, "INSERT INTO RouteLine (RouteID, Seq, LineID) VALUES (@p0, @p1, @p2)", route.nRouteID, i + 1, route.line[i].LineID);
                    }
                }
            });
        }
        #endregion
    }
}
