/*
 * These tests cover bus path finding. ProcessUPDATEClass.Navigate computes and prints results for
 * a stop pair, and FindBusPathBL's view methods read a stored path back into static fields: point
 * coordinate lists, the ordered stop list and HTML directions. Navigate has to run before the view
 * methods, because for a pair it has not handled they report the path as not yet updated. Each
 * view call overwrites the static fields, so assertions read them right after the call that filled
 * them. Core and ResultDTO are also tested directly on small in-memory line sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Capstone;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.GUI;

namespace BusMapProject.Tests
{
    public class PathTests : DemoDatabase
    {
        /// <summary>
        /// Captures what Navigate prints by swapping Console.Out. It is restored in finally so that
        /// a throw does not leave later tests writing into this buffer.
        /// </summary>
        private static string Navigate(string begin, string end)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                new ProcessUPDATEClass().Navigate(begin, end);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // The walking route S06 -> S01 that the map update makes from the demo data's virtual routes.
        private static void WalkFromS06ToS01()
        {
            // Virtual routes are found first, then the two CreateWalkingRouteBL calls run in this
            // order to store the walk.
            FindVirtualRoutes();
            UpdateMapBL.CreateWalkingRouteBL("320", "1200");
            UpdateMapBL.CreateWalkingRouteBL("320", "240");
        }

        [Fact]
        public void StoredPathIsReadBackAsPointsAndDirections()
        {
            // The printed result joins the stop codes and gives one route number per line, so six
            // stops give five routes.
            Assert.Contains("Ít tuyến nhất: S03S02S06S08S07S05, tuyến 36,36,36,52,52", Navigate("S03", "S05"));

            string msg = "";
            // The first argument selects the result kind. Later, null reads the shortest path and
            // "1" reads a path that avoids Chợ Bến Thành.
            FindBusPathBL.ViewBusPathByBusStopBL(ref msg, "2", "S03", "S05");
            Assert.Equal("", msg);
            // 6 stops and 7 line points, from Bến Bạch Đằng to Bến xe Chợ Lớn
            Assert.Equal(13, FindBusPathBL.iPointList_Index);
            Assert.Equal("10.7745", FindBusPathBL.arrPointList_CoorX[0]);
            Assert.Equal("10.7757", FindBusPathBL.arrPointList_CoorX[1]);
            Assert.Equal("106.659", FindBusPathBL.arrPointList_CoorY[12]);

            FindBusPathBL.ViewDetailAtLeastRouteBL(ref msg, "S03", "S05");
            // arrBusStopByRouteID holds objects, so the expected value is an object array.
            Assert.Equal(new object[] { "S03", "S02", "S06", "S08", "S07", "S05" }, FindBusPathBL.arrBusStopByRouteID.ToArray());
            // The directions wrap every boarding and alighting route number in <b> tags and list
            // each intermediate stop after <br>.
            Assert.Equal("Lên <b>tuyến số 36 </b>ở trạm xe tại Bến Bạch Đằng. Xe buýt sẽ đi qua các trạm theo thứ tự sau"
                + "<br>- trạm xe tại Nhà hát Thành phố<br>- trạm xe tại Phố đi bộ Nguyễn Huệ"
                + " và xuống tại <b>tuyến số 36</b><br>Sau đó, lên <b>tuyến số 52 tại</b>trạm xe tại Công trường Dân Chủ. Xe buýt sẽ đi qua các trạm theo thứ tự sau"
                + "<br>- trạm xe tại Đại học Khoa học Tự nhiên<br>- trạm xe tại Bến xe Chợ Lớn và xuống <b>tuyến số 52</b>", FindBusPathBL.strThongTinDuongDi);
        }

        [Fact]
        public void EachResultTypeKeepsItsOwnPathWithAWalkingLeg()
        {
            // The walking route must be stored before Navigate so that the shortest result can
            // include it.
            WalkFromS06ToS01();
            Navigate("S03", "S05");
            string msg = "";

            // shortest: walk from Nguyễn Huệ to Bến Thành, then route 19
            FindBusPathBL.ViewDetailShortestPathBL(ref msg, "S03", "S05");
            // Seven stops here, where S06->S01 is the walking leg between routes 36 and 19.
            Assert.Equal(new object[] { "S03", "S02", "S06", "S01", "S04", "S07", "S05" }, FindBusPathBL.arrBusStopByRouteID.ToArray());
            Assert.Contains("<br>- trạm xe tại Nhà hát Thành phố<b> và xuống tại tuyến số 36</b><br><b>Đi bộ đến </b>trạm xe tại Phố đi bộ Nguyễn Huệ", FindBusPathBL.strThongTinDuongDi);
            Assert.Contains(" để lên <b>tuyến số 19</b><br>- trạm xe tại Chợ Bến Thành", FindBusPathBL.strThongTinDuongDi);

            // fewest stops and fewest routes: route 36 then 52
            FindBusPathBL.ViewDetailAtLeastBSBL(ref msg, "S03", "S05");
            // iBusStopByRouteIndex counts the stops read back: 6 on the 36-then-52 path against 7
            // on the shortest.
            Assert.Equal(6, FindBusPathBL.iBusStopByRouteIndex);
            Assert.DoesNotContain("Đi bộ", FindBusPathBL.strThongTinDuongDi);
            FindBusPathBL.ViewDetailAtLeastRouteBL(ref msg, "S03", "S05");
            Assert.Equal(6, FindBusPathBL.iBusStopByRouteIndex);
            // the points pass Chợ Bến Thành (10.7725) only on the shortest path
            FindBusPathBL.ViewBusPathByBusStopBL(ref msg, "1", "S03", "S05");
            Assert.DoesNotContain("10.7725", FindBusPathBL.arrPointList_CoorX.ToArray());
            FindBusPathBL.ViewBusPathByBusStopBL(ref msg, null, "S03", "S05");
            Assert.Contains("10.7725", FindBusPathBL.arrPointList_CoorX.ToArray());
        }

        [Fact]
        public void PairWithoutPathStoresNothing()
        {
            // S09 is added with no line to it, so nothing can reach it.
            ProcessingBUSSTOPClass.addBStop(new BusStopDTO("S09", "Chợ Tân Định", 10.7887f, 106.6902f, 1));
            Assert.Contains("Không có đường đi giữa hai trạm này", Navigate("S01", "S09"));
            // A start equal to the end also reports no path.
            Assert.Contains("Không có đường đi giữa hai trạm này", Navigate("S03", "S03"));

            string msg = "";
            FindBusPathBL.ViewBusPathByBusStopBL(ref msg, null, "S01", "S09");
            // No path was stored for this pair, so the method sets msg and does not fill the
            // fields.
            Assert.Equal("Danh sách đường đi giữa 2 trạm này vẫn chưa cập nhật", msg);
            FindBusPathBL.ViewDetailShortestPathBL(ref msg, "S01", "S09");
            // With no stored result, the directions field holds the no-result text.
            Assert.Equal("Không có kết quả nào phù hợp.", FindBusPathBL.strThongTinDuongDi);
        }

        [Fact]
        public void PathOfOneLineRidesTheLinesFirstRoute()
        {
            // The single line S07->S05 carries routes 19 and 52, and the path rides 19, the first
            // one listed.
            Assert.Contains("Ít trạm nhất: S07S05, tuyến 19", Navigate("S07", "S05"));
            // a connection that no route runs on yet is not ridden
            new WC_CreateBusStopConnectionUI().AddNewConnection("S03", "S05", "5000", ":10.76,106.68");
            // The new S03->S05 line has no route on it, so the fewest-stops path still takes the
            // five routed lines.
            Assert.Contains("Ít trạm nhất: S03S02S06S08S07S05", Navigate("S03", "S05"));
        }

        [Fact]
        public void LinesBothWaysDoNotLoopForever()
        {
            // A<->B and B<->C both exist in each direction, which makes cycles available to the
            // search.
            BUSLineDTO ab = new BUSLineDTO("A", "B", 1, new cPoint()), ba = new BUSLineDTO("B", "A", 1, new cPoint());
            BUSLineDTO bc = new BUSLineDTO("B", "C", 1, new cPoint()), cb = new BUSLineDTO("C", "B", 1, new cPoint());
            ab.addRoute(1); ba.addRoute(1); bc.addRoute(1); cb.addRoute(1);
            List<ResultDTO> res = new List<ResultDTO>();
            // Core starts at A with no lines taken, targets C and searches the four lines. It
            // finds exactly one path, A->B->C, with no revisits.
            new ProcessUPDATEClass().Core("A", "A", new List<BUSLineDTO>(), "C", new List<BUSLineDTO> { ab, ba, bc, cb }, res);
            Assert.Single(res);
            Assert.Equal(new[] { ab, bc }, res[0].line.ToArray());
        }

        [Fact]
        public void ChangesAreCountedWhenEveryRouteEndsAndOnAPathOfOneLine()
        {
            BUSLineDTO ab = new BUSLineDTO("A", "B", 1, new cPoint()), bc = new BUSLineDTO("B", "C", 1, new cPoint()), cd = new BUSLineDTO("C", "D", 1, new cPoint());
            ab.addRoute(1); ab.addRoute(2); bc.addRoute(1); bc.addRoute(2); cd.addRoute(3);
            // ab and bc share routes 1 and 2, and cd carries only route 3, so one change happens
            // at C.
            ResultDTO path = new ResultDTO(0, 4, new List<BUSLineDTO> { ab, bc, cd });
            Assert.StartsWith("1 times", path.getNumberofchangesbroute());
            // A path of one line counts no change.
            Assert.StartsWith("0 times", new ResultDTO(0, 2, new List<BUSLineDTO> { ab }).getNumberofchangesbroute());
        }
    }
}
