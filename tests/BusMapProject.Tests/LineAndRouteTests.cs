using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.GUI;
using BusMapProject.BUS.GUI.AdminPackage;

namespace BusMapProject.Tests
{
    public class LineAndRouteTests : DemoDatabase
    {
        [Fact]
        public void AddAndEditConnectionKeepItsPointString()
        {
            WC_CreateBusStopConnectionUI create = new WC_CreateBusStopConnectionUI();
            // A connection from a stop to itself is refused with "Fail". Point strings are
            // colon-prefixed "lat,lng" pairs, one per intermediate point.
            Assert.Equal("Fail", create.AddNewConnection("S01", "S01", "100", ":10.77,106.69"));
            Assert.Equal("Add line sucess", create.AddNewConnection("S01", "S06", "320", ":10.7731,106.6991:10.774,106.7"));
            List<BUSLineDTO> lines = new List<BUSLineDTO>();
            new DA().LoadLineAll(lines);
            // Single throws if the add stored no line or more than one line between S01 and S06.
            BUSLineDTO added = lines.Single(l => l.sourceNode == "S01" && l.targetNode == "S06");
            Assert.Equal(320, added.nLength);
            Assert.Equal(":10.7731,106.6991:10.774,106.7", new DA().LoadPointString(added.LineID));

            WC_BusStopConnectionEditUI edit = new WC_BusStopConnectionEditUI();
            // Editing also refuses equal endpoints, with its own message text.
            Assert.Equal("Fail BS1 = BS2", edit.EditConnection(added.LineID.ToString(), "S06", "S06", "1", ":1,1"));
            Assert.Equal("Sucess", edit.EditConnection(added.LineID.ToString(), "S01", "S06", "350", ":10.7735,106.7"));
            // The second argument picks a field: 1 source stop, 2 target stop, 3 point string, 4
            // length as text.
            Assert.Equal(":10.7735,106.7", edit.LoadLineContent(added.LineID, 3));
            Assert.Equal("350", edit.LoadLineContent(added.LineID, 4));
        }

        [Fact]
        public void RoutesCarryTheirLinesInOrderAndSharedLinesKnowEveryRoute()
        {
            BusRouteDTO route = ProcessingROUTEClass.getBrByID(52);
            Assert.Equal("Dân Chủ - Chợ Lớn", route.strName);
            // Route 52 runs out to S05 and back, so S07 and S08 each appear twice.
            Assert.Equal("S08->S07->S05->S07->S08", route.printNodeinRoute());
            // 9200 is twice the 4600 of the outbound half S08->S07->S05, so the return lines add
            // up to the same length.
            Assert.Equal("Length = 9200", route.printLength());
            // line[1] is S07->S05. It is shared by routes 19 and 52, and its nRoute lists both in
            // that order.
            Assert.Equal(new[] { 19, 52 }, route.line[1].nRoute.ToArray());
            // LoadTable returns HTML with the Vietnamese names entity-encoded, so it is decoded
            // before searching.
            Assert.Contains("Bạch Đằng - Dân Chủ", WebUtility.HtmlDecode(ProcessingROUTEClass.LoadTable()));
        }

        [Fact]
        public void CreateViewEditAndSearchARoute()
        {
            WC_BusRouteCreateUI create = new WC_BusRouteCreateUI();
            // The stop list is comma-separated, and each consecutive pair needs an existing line.
            Assert.Equal("Thêm tuyến thành công", create.SaveRoute(91, "Dân Chủ - Bến xe Chợ Lớn", "S08,S07,S05"));
            Assert.Equal("Lỗi", create.SaveRoute(91, "Trùng số tuyến", "S07,S05"));
            // S01 and S05 have no direct line, so the route is rejected with "not match".
            Assert.Equal("not match", create.SaveRoute(92, "Không có đoạn đường", "S01,S05"));

            ProcessingROUTEClass routes = new ProcessingROUTEClass();
            BusRouteDTO route = routes.LoadRouteDetail(91);
            Assert.Equal("S08->S07->S05", route.printNodeinRoute());
            Assert.Equal("Length = 4600", route.printLength());
            Assert.Contains("<a href=DefaultA.aspx?viewtype=routedetailed&id=91>", ProcessingROUTEClass.LoadTable());

            Assert.True(new WC_BusRouteEditUI().EditRoute(91, "Tuyến nhanh 91"));
            // An unknown route number returns false instead of a status string.
            Assert.False(new WC_BusRouteEditUI().EditRoute(999, "Không có"));
            Assert.Equal("Tuyến nhanh 91", routes.LoadRouteDetail(91).strName);
            // Search ignores case. After the rename, route 91 no longer contains "Chợ Lớn", so it
            // is found only by "nhanh".
            Assert.Equal(new[] { 19, 52, 91 }, routes.Search("chợ lớn").Concat(routes.Search("nhanh")).Select(r => r.nRouteID).ToArray());
        }

        [Fact]
        public void ConnectionScreensReadALineAndCheckLinesBetweenStops()
        {
            WC_BusStopConnectionEditUI edit = new WC_BusStopConnectionEditUI();
            Assert.Equal("S08", edit.LoadLineContent(13, 1));
            Assert.Equal("S07", edit.LoadLineContent(13, 2));
            Assert.Equal(":10.7702,106.6817", edit.LoadLineContent(13, 3));
            Assert.Equal("1700", edit.LoadLineContent(13, 4));
            // a line that isn't there shows nothing of the line read before it
            Assert.Null(edit.LoadLineContent(999, 1));
            // The length field reads "0" for a missing line, while text fields read null.
            Assert.Equal("0", edit.LoadLineContent(999, 4));

            WC_BusRouteCreateUI route = new WC_BusRouteCreateUI();
            // CheckLineS returns the point string of the line between two stops or "not match".
            // CheckLine returns only "match" or "not match".
            Assert.Equal(":10.757,106.6715:10.7531,106.6642", route.CheckLineS("S07", "S05"));
            Assert.Equal("not match", route.CheckLineS("S01", "S05"));
            Assert.Equal("match", route.CheckLine("S07", "S05"));
        }
    }
}
