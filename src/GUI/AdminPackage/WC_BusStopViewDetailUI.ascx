<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusStopViewDetailUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopViewDetailUI" %>
<%@ Import Namespace="BusMapProject.BUS.GUI.AdminPackage" %>
<% WC_BusStopViewListUI stop = new WC_BusStopViewListUI(); %>
<h3>Chi tiết trạm</h3>
Mã trạm: <input id="txtID" type="text" readonly="readonly" value="<%: stop.LoadBusStopDetailType(1) %>" /><br />
Tên trạm: <input id="txtName" type="text" value="<%: stop.LoadBusStopDetailType(2) %>" /><br />
Tọa độ (x,y): <input id="txtCoord" type="text" value="<%: stop.LoadBusStopDetailType(3) + "," + stop.LoadBusStopDetailType(4) %>" /><br />
Tình trạng: <span id="status"><%: stop.LoadBusStopDetailType(5) %></span><br />
<input id="btnSave" type="button" value="Lưu" onclick="saveBusStop()" />
<input id="btnLock" type="button" value="Khóa" onclick="changeStatus(0)" />
<input id="btnUnlock" type="button" value="Mở" onclick="changeStatus(1)" />
<div id="result"></div>
<script type="text/javascript">
    function saveBusStop() {
        WC_BusStopViewDetailUI.UpdateBusStop(txtID.value, txtName.value, txtCoord.value, function (r) {
            document.getElementById('result').textContent = r.error || r.value;
        });
    }
    function changeStatus(s) {
        WC_BusStopViewDetailUI.ChangeStatus(txtID.value, s, function (r) {
            document.getElementById('result').textContent = r.error || r.value;
            if (r.value == 'Thay đổi tình trạng thành công') document.getElementById('status').textContent = s;
        });
    }
</script>
