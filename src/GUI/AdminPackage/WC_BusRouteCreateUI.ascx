<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusRouteCreateUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusRouteCreateUI" %>
<h3>Thêm tuyến</h3>
<p>Chọn lần lượt các trạm của tuyến:</p>
<div id="stops"></div>
<table id="picked" border="1"><tr><td><b>Trạm</b></td><td><b>Đoạn đường từ trạm trước</b></td><td><b>Chiều ngược lại</b></td></tr></table>
Số tuyến: <input id="txtNumber" type="text" /> Tên tuyến: <input id="txtName" type="text" />
<input id="btnSave" type="button" value="Lưu tuyến" onclick="saveRoute()" />
<div id="result"></div>
<script type="text/javascript">
    var pickedStops = [];
    WC_BusRouteCreateUI.loadAllBusStopInfo(function (ids) {
        WC_BusRouteCreateUI.loadAllBusStopCoorX(function (xs) {
            WC_BusRouteCreateUI.loadAllBusStopCoorY(function (ys) {
                ids.value.forEach(function (id, i) {
                    var button = document.createElement('input');
                    button.type = 'button';
                    button.id = 'stop_' + id;
                    button.value = id + ' (' + xs.value[i] + ',' + ys.value[i] + ')';
                    button.onclick = function () { pickStop(id); };
                    document.getElementById('stops').appendChild(button);
                });
            });
        });
    });
    function pickStop(id) {
        var row = document.getElementById('picked').insertRow(-1);
        row.insertCell(-1).textContent = id;
        var line = row.insertCell(-1), reverse = row.insertCell(-1);
        if (pickedStops.length > 0) {
            var prev = pickedStops[pickedStops.length - 1];
            WC_BusRouteCreateUI.CheckLineS(prev, id, function (r) { line.textContent = r.error || r.value; });
            WC_BusRouteCreateUI.CheckLine(prev, id, function (r) { reverse.textContent = r.error || r.value; });
        }
        pickedStops.push(id);
    }
    function saveRoute() {
        WC_BusRouteCreateUI.SaveRoute(txtNumber.value, txtName.value, pickedStops.join(','), function (r) {
            document.getElementById('result').textContent = r.error || r.value;
        });
    }
</script>
