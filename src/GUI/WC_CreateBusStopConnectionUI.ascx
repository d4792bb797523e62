<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_CreateBusStopConnectionUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.WC_CreateBusStopConnectionUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<h3>Thêm đoạn đường</h3>
Trạm đầu: <select id="bs1"><% lock (typeof(FindBusPathBL)) foreach (string id in FindBusPathBL.arrAllBusStopID) { %><option><%: id %></option><% } %></select>
Trạm cuối: <select id="bs2"></select><br />
Chiều dài: <input id="txtLength" type="text" /><br />
Các điểm (:x,y:x,y): <input id="txtCoord" type="text" size="60" /><br />
<input id="btnAdd" type="button" value="Thêm" onclick="addConnection()" />
<div id="result"></div>
<p><input id="btnPoints" type="button" value="Các điểm của đường đi" onclick="loadPoints()" /></p>
<div id="points"></div>
<script type="text/javascript">
    document.getElementById('bs2').innerHTML = document.getElementById('bs1').innerHTML;
    function addConnection() {
        WC_CreateBusStopConnectionUI.AddNewConnection(bs1.value, bs2.value, txtLength.value, txtCoord.value, function (r) {
            document.getElementById('result').textContent = r.error || r.value;
        });
    }
    function loadPoints() {
        WC_CreateBusStopConnectionUI.loadBusRoute_CoorX(function (xs) {
            WC_CreateBusStopConnectionUI.loadBusRoute_CoorY(function (ys) {
                var s = '';
                for (var i = 0; i < xs.value.length; i++) s += ':' + xs.value[i] + ',' + ys.value[i];
                document.getElementById('points').textContent = s || '(trống)';
            });
        });
    }
</script>
