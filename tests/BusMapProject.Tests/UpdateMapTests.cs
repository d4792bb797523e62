/*
 * These tests check the map update. Pairs of nearby stops with no line between them are reported
 * as virtual routes, and WC_UpdateMapUI.CreateWalkingRoute saves walking routes for them. Saved
 * walks are reloaded through DA to confirm one new route was added and that its pair is no longer
 * reported.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.GUI;

namespace BusMapProject.Tests
{
    public class UpdateMapTests : DemoDatabase
    {
        [Fact]
        public void NearbyStopsNotJoinedBecomeVirtualRoutesAndShortWalksAreSaved()
        {
            // Each virtual route is a "from>to" string, and both directions are listed.
            Assert.Equal(new[] { "S01>S06", "S06>S01" }, FindVirtualRoutes());

            WC_UpdateMapUI screen = new WC_UpdateMapUI();
            // The two calls return 1 and then 2.
            Assert.Equal(1, screen.CreateWalkingRoute("320", "240"));
            Assert.Equal(2, screen.CreateWalkingRoute("320", "900"));

            List<BusRouteDTO> routes = new DA().LoadAllBusRoute();
            // The new walking route is the only one numbered above 52.
            BusRouteDTO walk = routes.Single(r => r.nRouteID > 52);
            Assert.Equal("S01->S06", walk.printNodeinRoute());
            Assert.Equal(4, routes.Count);
            // S01>S06 now has a walk, so only the reverse direction remains virtual.
            Assert.Equal(new[] { "S06>S01" }, FindVirtualRoutes());
        }
    }
}
