<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusStopCreateUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopCreateUI" %>
<h3>Thêm trạm</h3>
Mã trạm: <input id="txtID" type="text" /><br />
Tên trạm: <input id="txtName" type="text" /><br />
Tọa độ (x,y): <input id="txtCoord" type="text" /><br />
<input id="btnAdd" type="button" value="Thêm" onclick="addBusStop()" />
<div id="result"></div>
<script type="text/javascript">
    function addBusStop() {
        WC_BusStopCreateUI.AddNewBusStop(txtID.value, txtName.value, txtCoord.value, function (r) {
            document.getElementById('result').textContent = r.error || r.value;
        });
    }
</script>
