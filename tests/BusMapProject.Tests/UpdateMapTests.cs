using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.Tests
{
    public class UpdateMapTests : DemoDatabase
    {
        private static string[] FindVirtualRoutes()
        {
            string msg = "";
            UpdateMapBL.arrVirtualRoute_BSBegin.Clear();
            UpdateMapBL.arrVirtualRoute_BSEnd.Clear();
            UpdateMapBL.iCount = 0;
            FindBusPathBL.LoadAllBusStopBL(ref msg);
            foreach (DataRow row in FindBusPathBL.loadBusStopListBL().Rows)
                UpdateMapBL.UpdateVirtualRouteBL(ref msg, row);
            return UpdateMapBL.arrVirtualRoute_BSBegin.Cast<string>().Zip(UpdateMapBL.arrVirtualRoute_BSEnd.Cast<string>(), (a, b) => a + ">" + b).ToArray();
        }

        [Fact]
        public void NearbyStopsNotJoinedBecomeVirtualRoutesAndShortWalksAreSaved()
        {
            Assert.Equal(new[] { "S01>S06", "S06>S01" }, FindVirtualRoutes());

            UpdateMapBL.CreateWalkingRouteBL("320", "240");
            UpdateMapBL.CreateWalkingRouteBL("320", "900");
            Assert.Equal(2, UpdateMapBL.iCount);

            List<BusRouteDTO> routes = new DA().LoadAllBusRoute();
            BusRouteDTO walk = routes.Single(r => r.nRouteID > 52);
            Assert.Equal("S01->S06", walk.printNodeinRoute());
            Assert.Equal(4, routes.Count);
            Assert.Equal(new[] { "S06>S01" }, FindVirtualRoutes());
        }
    }
}
