/*
 * Holds one candidate path through the bus network as an ordered list of BUSLineDTO segments. From
 * that list it derives the total length, the printed node sequence and the route numbers to ride.
 * getroute picks a route for one segment by looking at its neighbours, and getnumber walks the
 * segments with it to build boarding text, recording the chosen routes in routeid and the number
 * of switches in change. getNumberofchangesbroute counts changes a different way, by keeping the
 * set of routes common to consecutive segments. Several methods overwrite public fields as a side
 * effect, and getnumber appends to routeid on every call.
 */
using System.Collections.Generic;
namespace BusMapProject.BUS.DataTransferObject
{
    public class ResultDTO
    {
        #region ATTRIBUTE
        public int ID;
        public int nodes;
        public double length;
        public string numnodes;
        public int change;
        public string Note { get; set; }
        public string print = "";
        public List<BUSLineDTO> line = new List<BUSLineDTO>();
        public List<int> routeid = new List<int>();
        #endregion
        #region CONTRUCTOR
        public ResultDTO()
        {
        }
        public ResultDTO(int lg, int nd, List<BUSLineDTO> linein)
        {
            // lg is an int, so the stored length is whole; getLength recomputes it from the
            // segments.
            length = lg;
            nodes = nd;
            foreach (BUSLineDTO i in linein)
            {
                line.Add(i);
            }
        }
        #endregion
        #region METHOD
        public void addLine(BUSLineDTO linein)
        {
            line.Add(linein);
        }
        public double getLength()
        {
            // Resets and re-sums nLength over every segment, replacing whatever was stored:
            // segments of 1.2 and 0.8 give 2.0.
            length = 0;
            foreach (BUSLineDTO i in line)
            {
                length += i.nLength;
            }
            return length;
        }
        public string printNodeinRoute()
        {
            string strRoute = "";
            int count = 0;
            foreach (BUSLineDTO i in line)
            {
                // Each segment adds its sourceNode, and the last also adds its targetNode, with no
                // separator: A→B, B→C gives "ABC". An empty list gives "".
                if (count == line.Count - 1)
                {
                    strRoute += i.sourceNode + i.targetNode;
                }
                else
                {
                    strRoute += i.sourceNode;
                    count++;
                }
            }
            numnodes = strRoute;
            return numnodes;
        }
        public int getroute(BUSLineDTO line, List<BUSLineDTO> linelist)
        {
            int k = 0;
            // A single segment takes its first route.
            if (linelist.Count == 1)
            {
                return line.nRoute[0];
            }
            // First segment: the first route it shares with segment 1. If no route is shared, the
            // inner fallback fires once the last route of each list is reached, returning the
            // segment's own last route.
            if (line.LineID == linelist[0].LineID)
            {
                foreach (var i in line.nRoute)
                {
                    foreach (var j in linelist[1].nRoute)
                    {
                        if (i == j)
                        {
                            return i;
                        }
                        else if (i == line.nRoute[line.nRoute.Count - 1] && j == linelist[1].nRoute[linelist[1].nRoute.Count - 1])
                        {
                            return i;
                        }
                    }
                }
                return 8888;
            }
            // Last segment: the same search against the segment before it.
            if (line.LineID == linelist[linelist.Count - 1].LineID)
            {
                foreach (var i in line.nRoute)
                {
                    foreach (var j in linelist[linelist.Count - 2].nRoute)
                    {
                        if (i == j)
                        {
                            return i;
                        }
                        else if (i == line.nRoute[line.nRoute.Count - 1] && j == linelist[linelist.Count - 2].nRoute[linelist[linelist.Count - 2].nRoute.Count - 1])
                        {
                            return i;
                        }
                    }
                }
                return 888;
            }
            // Middle segment: find its position, recursively take the previous segment's route,
            // and reuse it if this segment also runs on it, else its own first route. Routes
            // {1,5},{5,7},{7} give 5, 5, 7.
            for (int i = 0; i < linelist.Count; i++)
            {
                if (line.LineID == linelist[i].LineID)
                {
                    k = getroute(linelist[i - 1], linelist);
                }
            }
            foreach (var i in line.nRoute)
            {
                if (i == k)
                {
                    return i;
                }
            }
            return line.nRoute[0];
        }
        public string getnumber()
        {
            int k = 0;
            string s = "\n";
            int flag=0;
            bool TestFlag = false;
            // Needs at least one segment; line[0] on an empty list throws
            // ArgumentOutOfRangeException.
            flag = getroute(line[0], line);
            routeid.Add(flag);
            s += " Len tuyen so " + flag + " di ";
            TestFlag = true;
            // Segments with the first segment's LineID are skipped. For later segments, a route
            // different from the previous one adds a get-off stop and counts into k; TestFlag
            // makes the next board instruction appear only after such a get-off. With routes 5, 5,
            // 7 there is one switch, at the third segment's sourceNode.
            foreach (BUSLineDTO i in line)
            {
                if (i.LineID != line[0].LineID)
                {
                    int f = getroute(i, line);
                    routeid.Add(f);
                    if (f != flag)
                    {
                        k++;
                        s += " xuong tai tram " + i.sourceNode + " ";
                        TestFlag = false;
                    }

                    if (!TestFlag)
                    {
                        s += " Len tuyen so " + f + " di ";
                        TestFlag = true;
                       
                    }
                    s += "tram " + i.sourceNode + " tram " + i.targetNode + " ";
                    flag = getroute(i, line);
                    routeid.Add(flag);
                }
            }
            change = k;
            return s;
        }
        /* begin - ADD ON */
        public string getNumberofchangesbroute()
        {
            // pathArr holds the routes that can still be ridden without changing, starting from
            // those shared by segments 0 and 1. With only one segment it compares segment 0 with
            // itself, which keeps all of its routes.
            List<int> pathArr = new List<int>();
            int iChangesCounter = 0, i, j, iCount;
            string strPath = " ";

            // 1: create the first path
            foreach (var iLinePath in line[0].nRoute)
            {
                foreach (var iLinePath1 in line[line.Count > 1 ? 1 : 0].nRoute)
                {
                    if (iLinePath == iLinePath1)
                    {
                        pathArr.Add(iLinePath);
                        strPath += " r " + iLinePath;
                    }
                }
            }

            // 2: create the relative path
            if (pathArr.Count == 0)
            {
                // With no shared route, start from segment 0's first route; this start is not
                // counted as a change.
                pathArr.Add(line[0].nRoute[0]);
                strPath += " r " + line[0].nRoute[0];
            }

            // For each following segment, drop candidates it does not run on; j-- after RemoveAt
            // keeps the index on the element that shifted into the freed slot.
            for (i = 1; i < line.Count-1; i++)
            {
                for (j = 0; j < pathArr.Count; j++)
                {
                    iCount = 0;
                    foreach (var iLinePath in line[i+1].nRoute)
                    {

                        if (pathArr[j] == iLinePath)
                        {
                            strPath += " r " + iLinePath;
                            iCount++;
                        }
                    }
                    if (iCount == 0)
                    {
                        pathArr.RemoveAt(j--);
                    }
                }
                // When no candidate survives, count one change and restart from that segment's
                // first route. Routes {1,5},{5,7},{7} start with {5}; segment {7} removes 5,
                // giving one change with the path continuing on 7.
                if (pathArr.Count == 0)
                {
                    iChangesCounter++;
                    pathArr.Add(line[i + 1].nRoute[0]);
                    strPath += " r " + line[i + 1].nRoute[0];
                }
            }

            return iChangesCounter.ToString() + " times and path is " + strPath;
        }
        /* end - ADD ON */
        #endregion
    }
}
