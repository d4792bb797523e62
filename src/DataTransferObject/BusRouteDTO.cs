using System;
using System.Collections.Generic;

namespace BusMapProject.BUS.DataTransferObject
{
    /// <summary>
    /// Holds one bus route: its Vietnamese-named properties with backing fields, a separate set of
    /// English auto-properties, and the ordered list of lines it runs over. printLength and
    /// printNodeinRoute read that list. addLine also marks the route on each shared line object.
    /// The Vietnamese properties and the auto-properties are not linked; for example, setting
    /// TenTuyen does not change strName.
    /// </summary>
    public class BusRouteDTO
    {
        #region Thuộc Tính
        private string strSoTuyen;
        private string  strTenTuyen;
        private string strLoaiHinhHoatDong;
        private string strCuLy;
        private string strSoChuyen;
        private string strThoiGianChuyen;
        private string strGianCach;
        private string strThoiGianHoatDong;
        private string strLoaiXe;
        private string strGhiChu;
        private string strLuotDi;
        private string strLuotVe;

        #region Route
        public int nRouteID { get; set; }
        public string strName{ get; set; }
        public string strLength{ get; set; }
        public Boolean bStatus{ get; set; }
        public string strTiming{ get; set; }
        public string strVehicle{ get; set; }
        public string strOperationtime{ get; set; }
        public int nRoutenumber{ get; set; }
        public string strDelaytime{ get; set; }
        public string strNote{ get; set; }
        public string strOperationtype{ get; set; }
        public string strQuantity{ get; set; }
        public string strTurn1{ get; set; }
        public string strTurn2 { get; set; }
        #endregion
        #endregion

        public BusRouteDTO()
        {
        }
        /// <summary>
        /// Initialized at declaration, so every constructor starts with an empty list. The list
        /// constructor copies the given line references into it.
        /// </summary>
        public List<BUSLineDTO> line = new List<BUSLineDTO>();
        public BusRouteDTO(int ID)
        {
            this.nRouteID = ID;
        }
        public BusRouteDTO(int id, string name)
        {
            this.nRouteID = id;
            this.strName = name;
        }
        public BusRouteDTO(List<BUSLineDTO> linein)
        {
            foreach (BUSLineDTO d in linein)
            {
                line.Add(d);
            }
        }
        /// <summary>
        /// Adds every line in listline whose ID matches, not just the first. addRoute also changes
        /// the line object itself, so the mark is seen by anyone else holding that line.
        /// </summary>
        public void addLine(int LineID, int routein, List<BUSLineDTO> listline)
        {
            foreach (BUSLineDTO realline in listline)
            {
                if (LineID == realline.LineID)
                {
                    realline.addRoute(routein);
                    line.Add(realline);
                }
            }
        }
        /// <summary>
        /// Sums nLength over the lines; for example, 1.5 and 2.0 give "Length = 3.5". A total of
        /// zero, including an empty list, returns the no-stops text instead.
        /// </summary>
        public string printLength()
        {
            string result = "";
            double n = 0;
            foreach (BUSLineDTO k in line)
            {
                n = n + k.nLength;
            }
            result = ("Length = " + n.ToString());
            if (n == 0) return "tuyen khong co tram xe";
            return (result);
        }
        /// <summary>
        /// Prints the stop chain: lines A-B and B-C give "A-&gt;B-&gt;C", with only the last line
        /// adding its target. An empty list gives "".
        /// </summary>
        public string printNodeinRoute()
        {
            string result = "";
            int i = 0;
            foreach (BUSLineDTO k in line)
            {
                if (i == (line.Count - 1))
                {
                    result = result + k.sourceNode + "->" + k.targetNode;
                }
                else
                {
                    result = result + k.sourceNode + "->";
                    i++;
                }
            }
            return (result);
        }

        #region Thuộc Tính
        #region getset
        //Get nếu cần thiết// Set Chỉ cho người chỉ thẩm quyền sửa
        public string SoTuyen
        {
            get { return strSoTuyen; }
            set { strSoTuyen = value; }
        }
        public string TenTuyen
        {
            get { return strTenTuyen; }
            set { strTenTuyen = value; }
        }
        public string LoaiHinhHoatDong
        {
            get { return strLoaiHinhHoatDong; }
            set { strLoaiHinhHoatDong = value; }
        }
        public string CuLy
        {
            get { return strCuLy; }
            set { strCuLy = value; }
        }
        public string SoChuyen
        {
            get { return strSoChuyen; }
            set { strSoChuyen = value; }
        }
        public string ThoiGianChuyen
        {
            get { return strThoiGianChuyen; }
            set { strThoiGianChuyen = value; }
        }
        public string GianCach
        {
            get { return strGianCach; }
            set { strGianCach = value; }
        }
        public string ThoiGianHoatDong
        {
            get { return strThoiGianHoatDong; }
            set { strThoiGianHoatDong = value; }
        }
        public string LoaiXe
        {
            get { return strLoaiXe; }
            set { strLoaiXe = value; }
        }
        public string GhiChu
        {
            get { return strGhiChu; }
            set { strGhiChu = value; }
        }
        public string LuotDi
        {
            get { return strLuotDi; }
            set { strLuotDi = value; }
        }
        public string LuotVe
        {
            get { return strLuotVe; }
            set { strLuotVe = value; }
        }
        #endregion
        #endregion
    }
}
