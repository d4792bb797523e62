<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusStopViewListUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopViewListUI" %>
<h3>Danh sách trạm</h3>
<table id="stops" border="1"><tr><td><b>ID</b></td><td><b>X</b></td><td><b>Y</b></td></tr></table>
<p>Tuyến số: <input id="txtRoute" type="text" /> <input id="btnRoute" type="button" value="Xem các trạm của tuyến" onclick="loadRoute()" /></p>
<div id="routeTable"></div>
<script type="text/javascript">
    WC_BusStopViewListUI.loadAllBusStopInfo(function (ids) {
        WC_BusStopViewListUI.loadAllBusStopCoorX(function (xs) {
            WC_BusStopViewListUI.loadAllBusStopCoorY(function (ys) {
                for (var i = 0; i < ids.value.length; i++) {
                    var row = document.getElementById('stops').insertRow(-1);
                    var cell = row.insertCell(-1), link = document.createElement('a');
                    cell.id = ids.value[i];
                    cell.onclick = function () { clickedit(this.id); };
                    link.href = 'DefaultA.aspx?viewtype=stopdetailed';
                    link.textContent = ids.value[i];
                    cell.appendChild(link);
                    row.insertCell(-1).textContent = xs.value[i];
                    row.insertCell(-1).textContent = ys.value[i];
                }
            });
        });
    });
    function loadRoute() {
        WC_BusStopViewListUI.LoadBusStopByBRID(document.getElementById('txtRoute').value, function (r) {
            if (r.error) document.getElementById('routeTable').textContent = r.error;
            else document.getElementById('routeTable').innerHTML = r.value;
        });
    }
</script>
