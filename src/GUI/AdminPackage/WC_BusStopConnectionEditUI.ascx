<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusStopConnectionEditUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopConnectionEditUI" %>
<h3>Sửa đoạn đường</h3>
Mã đoạn đường: <input id="txtLineID" type="text" /> <input id="btnLoad" type="button" value="Tải" onclick="loadLine()" /><br />
Trạm đầu: <input id="txtBS1" type="text" /><br />
Trạm cuối: <input id="txtBS2" type="text" /><br />
Các điểm (:x,y:x,y): <input id="txtCoord" type="text" size="60" /><br />
Chiều dài: <input id="txtLength" type="text" /><br />
<input id="btnSave" type="button" value="Lưu" onclick="saveLine()" />
<div id="result"></div>
<script type="text/javascript">
    function loadLine() {
        var fields = ['txtBS1', 'txtBS2', 'txtCoord', 'txtLength'];
        fields.forEach(function (field, i) {
            WC_BusStopConnectionEditUI.LoadLineContent(txtLineID.value, i + 1, function (r) {
                document.getElementById(field).value = r.error || r.value;
            });
        });
    }
    function saveLine() {
        WC_BusStopConnectionEditUI.EditConnection(txtLineID.value, txtBS1.value, txtBS2.value, txtLength.value, txtCoord.value, function (r) {
            document.getElementById('result').textContent = r.error || r.value;
        });
    }
</script>
