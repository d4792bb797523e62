using System.Collections.Generic;

namespace BusMapProject.BUS.DataTransferObject
{
    //Danh sách các điểm trên bản đồ dọc theo một đoạn đường
    public class cPoint
    {
        public List<float> CoorX = new List<float>();
        public List<float> CoorY = new List<float>();
        public void addPoint(float x, float y)
        {
            CoorX.Add(x);
            CoorY.Add(y);
        }
    }
}
