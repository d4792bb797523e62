/*
 * A console program that loads every line and route, finds every path between two stops by
 * depth-first search and stores three chosen paths through ResultDA. Main points DataDirectory at
 * the App_Data folder next to the binary's parent directory, so the database path in config
 * resolves. Navigate hands the loaded lines to Core, Core adds each complete path to res through
 * SetResult, and insertResultToDatabase picks and saves the shortest, fewest-stop and
 * fewest-change paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;
namespace Capstone
{
    class ProcessUSERINTERFACEclass
    {
        //mono src/bin/Capstone.exe <mã trạm đầu> <mã trạm cuối>: tính đường đi và lưu vào cơ sở dữ liệu của site
        static void Main(string[] args)
        {
            // Exactly two stop codes are needed: the start stop and the end stop.
            if (args.Length != 2)
            {
                Console.WriteLine("Cách dùng: mono Capstone.exe <mã trạm đầu> <mã trạm cuối>");
                return;
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "App_Data"));
            new ProcessUPDATEClass().Navigate(args[0], args[1]);
        }
    }
    class ProcessUPDATEClass
    {
        /// <summary>
        /// Depth-first search with backtracking: result is the current path, node the stop reached
        /// so far, fnode the start and lnode the goal. It takes only lines that leave node and have
        /// at least one route. A step may not lead back to the start or to a stop already reached
        /// on the path. Reaching lnode records a copy of the path, and the search still goes on
        /// past it.
        /// </summary>
        public void Core(string fnode, string node, List<BUSLineDTO> result, string lnode, List<BUSLineDTO> line, List<ResultDTO> res)
        {
            if (node.Equals(lnode) && result.Count > 0)
            {
                SetResult(result, fnode, res);
                Console.WriteLine();
            }
            foreach (BUSLineDTO lineelement in line)
            {
                //không đi lại trạm đã có trên đường đi, không đi đoạn đường chưa có tuyến nào chạy
                if (lineelement.sourceNode.Equals(node) && !lineelement.targetNode.Equals(fnode) && !result.Exists(l => l.targetNode.Equals(lineelement.targetNode)) && lineelement.nRoute.Count > 0)
                {
                    // Add, recurse, then remove the last line, so result holds the same path again
                    // before the next candidate. Example: with A-B and B-C and goal C, the path
                    // [A-B, B-C] is recorded and then unwound to empty.
                    result.Add(lineelement);
                    Core(fnode, lineelement.targetNode, result, lnode, line, res);
                    result.RemoveAt(result.Count - 1);
                }
            }
        }
        /// <summary>
        /// Copies the path into a new ResultDTO so that later backtracking does not change it. The
        /// stop count is lines + 1; for example, 3 segments give 4 stops. getLength runs before the
        /// result is stored, because releaseShortestpath later compares length.
        /// </summary>
        public void SetResult(List<BUSLineDTO> reLine, string fnode, List<ResultDTO> res)
        {
            ResultDTO a = new ResultDTO();
            foreach (BUSLineDTO b in reLine)
            {
                a.addLine(b);
            }
            a.nodes = reLine.Count + 1;
            a.getLength();
            res.Add(a);
        }
        //Lưu 3 kết quả của cặp trạm: quãng đường ngắn nhất, ít trạm nhất, ít tuyến nhất
        public void insertResultToDatabase(List<ResultDTO> res)
        {
            if (res.Count == 0)
            {
                Console.WriteLine("Không có đường đi giữa hai trạm này, không lưu kết quả nào");
                return;
            }
            // All stored paths share the same start and end, so both are read from the first
            // result.
            string begin = res[0].line[0].sourceNode;
            string end = res[0].line[res[0].line.Count - 1].targetNode;
            // The array index is passed as the result type, so it must stay in the same order as
            // names.
            ResultDTO[] picked = { releaseShortestpath(res), releaseLeast(res), releaseLeastChange(res) };
            string[] names = { "Quãng đường ngắn nhất", "Ít trạm nhất", "Ít tuyến nhất" };
            for (int type = 0; type < picked.Length; type++)
            {
                List<int> routes = new List<int>();
                foreach (BUSLineDTO b in picked[type].line)
                {
                    routes.Add(picked[type].getroute(b, picked[type].line));
                }
                string msg = "";
                if (ResultDA.InsertResultDA(ref msg, begin, end, type, picked[type].line, routes))
                    Console.WriteLine(names[type] + ": " + picked[type].printNodeinRoute() + ", tuyến " + string.Join(",", routes) + ", dài " + picked[type].length);
                else
                    Console.WriteLine(names[type] + ": lỗi " + msg);
            }
        }
        /// <summary>
        /// Strict comparison, so on a tie the earliest path found is kept. releaseLeast uses the
        /// same rule.
        /// </summary>
        public ResultDTO releaseShortestpath(List<ResultDTO> res)
        {
            ResultDTO l = res[0];
            for (int i = 1; i < res.Count; i++)
            {
                if ((l.length) > (res[i].length))
                    l = res[i];
            }
            return l;
        }
        public ResultDTO releaseLeast(List<ResultDTO> res)
        {
            ResultDTO l = res[0];
            for (int i = 1; i < res.Count; i++)
            {
                if ((l.nodes) > (res[i].nodes))
                    l = res[i];
            }
            return l;
        }
        public ResultDTO releaseLeastChange(List<ResultDTO> res)
        {
                // getnumber runs on each candidate before its change value is compared, for the
                // first one as well.
                res[0].getnumber();
                ResultDTO l = res[0];
                for (int i = 1; i < res.Count; i++)
                {
                    res[i].getnumber();
                    if ((l.change) > (res[i].change))
                        l = res[i];
                }
            
            return l;
        }
        public void Navigate(string node1, string node2)
        {
            List<BusRouteDTO> rdto = new List<BusRouteDTO>();
            List<BUSLineDTO> ldto = new List<BUSLineDTO>();
            DA a = new DA();
            // Lines are loaded before routes because LoadBusRouteAll takes the line list as input.
            a.LoadLineAll(ldto);
            a.LoadBusRouteAll(rdto,ldto);
            List<BUSLineDTO> reLine = new List<BUSLineDTO>();
            List<ResultDTO> res = new List<ResultDTO>();
            // Start and current stop are both node1 at the outset. Because result.Count > 0 is
            // required, node1 equal to node2 stores no path.
            Core(node1, node1, reLine, node2, ldto, res);
            insertResultToDatabase(res);
        }
    }
}
