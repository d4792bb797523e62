using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;

namespace BusMapProject.BUS.BusinessLogic
{
    /// <summary>
    /// Finds pairs of nearby stops and records them as candidates for walking connections. The
    /// results live in static lists shared by all requests.
    /// </summary>
    public class UpdateMapBL
    {
        /// <summary>
        /// Search radius, passed as a string in the same units as the stop coordinates.
        /// </summary>
        private const string Radius = "0.005";

        /// <summary>
        /// The six lists are parallel: index k in each one describes the same begin/end pair, so
        /// entries must always be added to all six together.
        /// </summary>
        public static ArrayList arrVirtualRoute_BSBegin = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd = new ArrayList();
        public static ArrayList arrVirtualRoute_BSBegin_CoorX = new ArrayList();
        public static ArrayList arrVirtualRoute_BSBegin_CoorY = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd_CoorX = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd_CoorY = new ArrayList();
        /// <summary>
        /// iCount is the cursor CreateWalkingRouteBL uses on the parallel lists. It advances once
        /// per call whether or not a route is created, so calls must follow the order in which the
        /// pairs were added.
        /// </summary>
        public static Int32 iCount = 0;

        /* begin - BUSINESS LOGIC METHODS */
        /*
                -------------------------
                FUNCTION: View Bus Stops In Boundary
                -------------------------
                INPUT: (strMessageLog, Parameters saved in Data Transfer Object) - (strMessageLog, umDTO.BusStopCoorX, umDTO.BusStopCoorY, umDTO.Radius)
                OUTPUT: A Data Table that show the list of Bus Stop in boundary - dtBusStop
                -------------------------
                COMMENT: strMessageLog is ref variable, used in SQL Exception to save the message log for debugging
        */
        public static DataTable ViewBusStopInBoundaryBL(ref string strMessageLog, UpdateMapDTO umDTO)
        {
            return ResultDA.ViewBusStopInBoundaryDA(ref strMessageLog, umDTO);
        }

        /*
                ---------------------------
                FUNCTION: Check Bus Stop in Line
                ---------------------------
                INPUT: (strMessageLog, arguments) - (ref string strMessageLog, string strBusStopID1, string strBusStopID2)
                OUTPUT: Int32 result - iResult
                ---------------------------
                COMMENT: strMessageLog is ref variable, used in SQL Exception to save the message log for debugging
        */
        public static Int32 CheckBusStopInLineBL(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            return ResultDA.CheckBusStopInLineDA(ref strMessageLog, strBusStopID1, strBusStopID2);
        }

        /*
                ---------------------------
                FUNCTION: Create Walking Route
                ---------------------------
                INPUT: arguments - (strDistance, strTimeTravel)
                OUTPUT: -
                ---------------------------
        */
        public static void CreateWalkingRouteBL(String strDistance, String strTimeTravel)
        {
            // Integer division gives whole minutes. For example, 899 becomes 14 and a route is
            // created, while 900 becomes 15 and it is skipped. Int32.Parse throws on text that is
            // not a whole number, such as "899.5".
            if ((Int32.Parse(strTimeTravel) / 60) < 15)
            {
                BusRouteDA.CreateWalkingRouteDA(arrVirtualRoute_BSBegin[iCount].ToString(), arrVirtualRoute_BSEnd[iCount].ToString(), strDistance);
                // The route caches are reloaded so the new walking route appears in later lookups.
                ProcessingROUTEClass.linelist = ProcessingROUTEClass.loadLineall();
                ProcessingROUTEClass.busroutelist = ProcessingROUTEClass.LoadRouteList();
            }    
            iCount++;
        }

        /*
                ---------------------------
                FUNCTION: Update Virtual Route
                ---------------------------
                INPUT: (strMessageLog, data row) - (ref string strMessageLog, DataRow dr1)
                OUTPUT: found array list with bus stop id begin and bus stop id end
                ---------------------------
        */
        public static void UpdateVirtualRouteBL(ref string strMessageLog, DataRow dr1)
        {
            UpdateMapDTO umDTO = new UpdateMapDTO();
            DataTable dtBusStop;
            Int32 iFlag = 0;
            // dr1 columns are used as 0 for the ID, 2 for X and 3 for Y. The "r" round-trip format
            // keeps full double precision, so the text parses back to the same value.
            umDTO.BusStopCoorX = Convert.ToDouble(dr1[2]).ToString("r");
            umDTO.BusStopCoorY = Convert.ToDouble(dr1[3]).ToString("r");
            umDTO.Radius = UpdateMapBL.Radius;
            dtBusStop = UpdateMapBL.ViewBusStopInBoundaryBL(ref strMessageLog, umDTO);
            foreach (DataRow dr2 in dtBusStop.Rows)
            {
                // A stop always lies inside its own radius, so comparing it with itself is
                // skipped.
                if (dr1[0].ToString() != dr2[0].ToString())
                {
                    iFlag = UpdateMapBL.CheckBusStopInLineBL(ref strMessageLog, dr1[0].ToString(), dr2[0].ToString());
                    // Only a result of 1 records the pair. Every other value is ignored.
                    if (iFlag == 1)
                    {
                        arrVirtualRoute_BSBegin.Add(dr1[0].ToString());
                        arrVirtualRoute_BSEnd.Add(dr2[0].ToString());
                        arrVirtualRoute_BSBegin_CoorX.Add(Convert.ToDouble(dr1[2]).ToString("r"));
                        arrVirtualRoute_BSBegin_CoorY.Add(Convert.ToDouble(dr1[3]).ToString("r"));
                        arrVirtualRoute_BSEnd_CoorX.Add(Convert.ToDouble(dr2[2]).ToString("r"));
                        arrVirtualRoute_BSEnd_CoorY.Add(Convert.ToDouble(dr2[3]).ToString("r"));
                    }
                } 
            }
        }
        /* end - BUSINESS LOGIC METHODS */
    }
}
