using System;
using System.Collections.Generic;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.DataAccess;
namespace Capstone
{
    class ProcessUSERINTERFACEclass
    {
    }
    class ProcessUPDATEClass
    {
        public void Core(string fnode, string node, List<BUSLineDTO> result, string lnode, List<BUSLineDTO> line, List<ResultDTO> res)
        {
            if (node.Equals(lnode))
            {
                SetResult(result, fnode, res);
                Console.WriteLine();
            }
            foreach (BUSLineDTO lineelement in line)
            {
                if (lineelement.sourceNode.Equals(node))
                {
                    result.Add(lineelement);
                    Core(fnode, lineelement.targetNode, result, lnode, line, res);
                    result.RemoveAt(result.Count - 1);
                }
            }
        }
        public void SetResult(List<BUSLineDTO> reLine, string fnode, List<ResultDTO> res)
        {
            ResultDTO a = new ResultDTO();
            foreach (BUSLineDTO b in reLine)
            {
                a.addLine(b);
            }
            a.nodes = reLine.Count + 1;
            res.Add(a);
        }
        public void insertResultToDatabase(List<ResultDTO> res)
        {
        }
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
                int k = res[0].getnumber();
                int j = res[0].change;
                ResultDTO l = res[0];
                for (int i = 1; i < res.Count; i++)
                {
                    k = res[i].getnumber();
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
            a.LoadLineAll(ldto);
            a.LoadBusRouteAll(rdto,ldto);
            List<BUSLineDTO> reLine = new List<BUSLineDTO>();
            List<ResultDTO> res = new List<ResultDTO>();
            Core(node1, node1, reLine, node2, ldto, res);
            insertResultToDatabase(res);
        }
    }
}
