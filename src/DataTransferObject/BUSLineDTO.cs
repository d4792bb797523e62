/*
 * One directed line between two stops: its ID, endpoints, length and map points, plus the IDs of
 * routes using it, which addRoute appends without checking for duplicates.
 */
using System.Collections.Generic;

namespace BusMapProject.BUS.DataTransferObject
{
    public class BUSLineDTO
    {
        #region ATTRIBUTE
        public int LineID { get; set; }
        public string sourceNode { get; set; }
        public string targetNode { get; set; }
        public double nLength { get; set; }
        /// <summary>
        /// The four-argument constructor replaces this with the caller's object, not a copy.
        /// </summary>
        public cPoint points = new cPoint();
        //Các tuyến đi qua đoạn đường này
        public List<int> nRoute = new List<int>();
        #endregion
        #region CONSTRUCTOR
        public BUSLineDTO()
        {
        }
        public BUSLineDTO(string source, string target, double length, cPoint pointsin)
        {
            sourceNode = source;
            targetNode = target;
            nLength = length;
            points = pointsin;
        }
        #endregion
        public void addRoute(int routein)
        {
            nRoute.Add(routein);
        }
    }
}
