/*
 * Tests the admin bus stop screens and the map-side stop loading against the demo database, which
 * DemoDatabase rebuilds for each test. Each test calls a screen method directly and then checks
 * the stored data through ProcessingBUSSTOPClass or FindBusPathBL. Expected messages are the exact
 * strings the screens return. The last test points DataDirectory at a folder that does not exist,
 * to show how the map loaders behave when the database cannot be opened.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Web;
using System.Web.SessionState;
using Xunit;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.GUI.AdminPackage;

namespace BusMapProject.Tests
{
    public class BusStopTests : DemoDatabase
    {
        [Fact]
        public void AddBusStopStoresItAndRefusesDuplicatesAndLongValues()
        {
            WC_BusStopCreateUI screen = new WC_BusStopCreateUI();
            Assert.Equal("Thêm trạm thành công", screen.AddNewBusStop("S09", "Chợ Tân Định", "10.7887,106.6902"));
            Assert.Equal("Chợ Tân Định", ProcessingBUSSTOPClass.LoadBStopDetail("S09", 2));
            Assert.Equal("10.7887", ProcessingBUSSTOPClass.LoadBStopDetail("S09", 3));
            Assert.Contains(ProcessingBUSSTOPClass.bslist, b => b.BusStopID == "S09");

            // Both refusals share one message: S01 is an existing ID, and S10 is new but reuses
            // the coordinates just given to S09.
            Assert.Equal("Trạm S01 đã tồn tại hoặc trùng tọa độ", screen.AddNewBusStop("S01", "Trạm mới", "10.1,106.1"));
            Assert.Equal("Trạm S10 đã tồn tại hoặc trùng tọa độ", screen.AddNewBusStop("S10", "Trạm mới", "10.7887,106.6902"));
            // Each value is one character over its limit: 11 for the ID and 51 for the name.
            Assert.Equal("Mã trạm dài quá 10 kí tự", screen.AddNewBusStop("S123456789X", "Trạm mới", "10.1,106.1"));
            Assert.Equal("Tên trạm dài quá 50 kí tự", screen.AddNewBusStop("S11", new string('a', 51), "10.1,106.1"));
            // Nine means the eight demo stops plus S09, so none of the refused stops was saved.
            Assert.Equal(9, ProcessingBUSSTOPClass.LoadBStopList().Count);
        }

        [Fact]
        public void EditBusStopSavesNameAndPlaceButNotAnotherStopsPlace()
        {
            WC_BusStopViewDetailUI screen = new WC_BusStopViewDetailUI();
            Assert.Equal("Chỉnh sửa trạm thành công", screen.UpdateBusStop("S04", "Công viên Tao Đàn", "10.7745,106.6925"));
            Assert.Equal("Công viên Tao Đàn", ProcessingBUSSTOPClass.LoadBStopDetail("S04", 2));
            Assert.Equal("106.6925", ProcessingBUSSTOPClass.LoadBStopDetail("S04", 4));
            // The list screen returns Y coordinates as floats, so the check uses 106.6925f.
            Assert.Contains(106.6925f, (float[])new WC_BusStopViewListUI().loadAllBusStopCoorY());

            // Moving S04 onto S01's coordinates is refused, and the message names the stop it
            // collides with.
            Assert.Equal("Trạm S04trùng tọa độ với trạm S01", screen.UpdateBusStop("S04", "X", "10.7725,106.698"));
        }

        [Fact]
        public void ChangeStatusLocksAStopOnce()
        {
            WC_BusStopViewDetailUI screen = new WC_BusStopViewDetailUI();
            Assert.Equal("Thay đổi tình trạng thành công", screen.ChangeStatus("S02", 0));
            // Index 5 reads the status as text.
            Assert.Equal("0", ProcessingBUSSTOPClass.LoadDetailBSByID("S02", 5));
            // Locking a stop that is already locked reports failure.
            Assert.Equal("thất bại", screen.ChangeStatus("S02", 0));
        }

        [Fact]
        public void StopTablesListAllStopsARoutesStopsInOrderAndStopsByName()
        {
            string all = WebUtility.HtmlDecode(ProcessingBUSSTOPClass.LoadTable());
            Assert.Contains("Phố đi bộ Nguyễn Huệ", all);
            Assert.Contains("Công trường Dân Chủ", all);

            string route = ProcessingBUSSTOPClass.LoadBSbyBRID(52);
            int s08 = route.IndexOf(">S08<"), s07 = route.IndexOf(">S07<"), s05 = route.IndexOf(">S05<");
            // Route 52 lists S08, S07 and S05 in riding order, and the >ID< markers match IDs only
            // as whole cell text.
            Assert.True(0 < s08 && s08 < s07 && s07 < s05, route);
            Assert.DoesNotContain(">S01<", route);

            // Lower-case "chợ" matches a name starting with "Chợ" and one containing it mid-name.
            string found = WebUtility.HtmlDecode(new WC_BusStopSearchUI().SearchBusStop("chợ"));
            Assert.Contains("Chợ Bến Thành", found);
            Assert.Contains("Bến xe Chợ Lớn", found);
            Assert.DoesNotContain("Nhà hát", found);

            // two admins open a stop's detail in turn; each keeps the stop they chose
            HttpContext first = NewSession(), second = NewSession();
            WC_BusStopViewListUI list = new WC_BusStopViewListUI();
            HttpContext.Current = first;
            list.load("S07");
            HttpContext.Current = second;
            list.load("S02");
            HttpContext.Current = first;
            // Reading back under the first session returns S07's name and X coordinate, not S02's,
            // so the chosen stop is kept per session.
            Assert.Equal("Đại học Khoa học Tự nhiên", list.LoadBusStopDetailType(2));
            Assert.Equal("10.7626", list.LoadBusStopDetailType(3));
        }

        // A request with a session of its own, as the site gives each signed-in admin.
        private static HttpContext NewSession()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // A fresh GUID as the session ID keeps the two contexts' sessions apart.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString(),
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            return context;
        }

        [Fact]
        public void MapStopsCarryTheirRoutesAndAddressSearchFindsByName()
        {
            string msg = "";
            FindBusPathBL.LoadAllBusStopBL(ref msg);
            Assert.Equal("", msg);
            Assert.Equal(8, FindBusPathBL.iAllBusStopIndex);
            int s07 = FindBusPathBL.arrAllBusStopID.IndexOf("S07");
            // The route list is comma-joined route IDs in ascending order: S07 is on routes 19 and
            // 52.
            Assert.Equal("19,52", FindBusPathBL.arrAllBusStopRouteList[s07]);
            Assert.Equal("10.7626", FindBusPathBL.arrAllBusStopCoorX[s07]);

            ArrayList routes = FindBusPathBL.ViewBusStopDetailByNameBL(ref msg, "Dân Chủ");
            // An address search returns the route list of each matching stop and fills
            // arrBusStopByRouteID with their IDs; only S08's name contains "Dân Chủ".
            Assert.Equal(new object[] { "36,52" }, routes.ToArray());
            Assert.Equal(new object[] { "S08" }, FindBusPathBL.arrBusStopByRouteID.ToArray());

            // With the database unreachable, the load reports an error message instead of
            // throwing, and the loaders fall back to a zero index, a null table and an empty
            // search result.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N")));
            FindBusPathBL.LoadAllBusStopBL(ref msg);
            Assert.NotEqual("", msg);
            Assert.Equal(0, FindBusPathBL.iAllBusStopIndex);
            Assert.Null(FindBusPathBL.loadBusStopListBL());
            Assert.Empty(FindBusPathBL.ViewBusStopDetailByNameBL(ref msg, "Dân Chủ"));
        }
    }
}
