<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_UpdateMapUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.WC_UpdateMapUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<h3>Cập nhật bản đồ: các tuyến ảo (trạm gần nhau chưa có đoạn đường)</h3>
<table id="virtualRoutes" border="1">
    <tr><td><b>Trạm đầu</b></td><td><b>Tọa độ</b></td><td><b>Trạm cuối</b></td><td><b>Tọa độ</b></td></tr>
    <% lock (UpdateMapBL.arrVirtualRoute_BSBegin) for (int i = 0; i < UpdateMapBL.arrVirtualRoute_BSBegin.Count; i++) { %>
    <tr>
        <td><%: UpdateMapBL.arrVirtualRoute_BSBegin[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSBegin_CoorX[i] %>,<%: UpdateMapBL.arrVirtualRoute_BSBegin_CoorY[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSEnd[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSEnd_CoorX[i] %>,<%: UpdateMapBL.arrVirtualRoute_BSEnd_CoorY[i] %></td>
    </tr>
    <% } %>
</table>
<p id="walk">Tuyến ảo <span id="current"></span>: quãng đường <input id="txtDistance" type="text" />
    thời gian đi bộ (giây) <input id="txtTime" type="text" />
    <input id="btnWalk" type="button" value="Lưu" onclick="saveWalk()" /></p>
<div id="result"></div>
<script type="text/javascript">
    var count = <%= UpdateMapBL.arrVirtualRoute_BSBegin.Count %>, done = 0;
    // Lần lượt từng tuyến ảo; tuyến đi bộ chỉ được tạo khi dưới 15 phút
    function showCurrent() {
        var row = document.getElementById('virtualRoutes').rows[done + 1];
        if (done >= count) document.getElementById('walk').style.display = 'none';
        else document.getElementById('current').textContent = row.cells[0].textContent + ' → ' + row.cells[2].textContent;
    }
    function saveWalk() {
        WC_UpdateMapUI.CreateWalkingRoute(txtDistance.value, txtTime.value, function (r) {
            if (r.error) { document.getElementById('result').textContent = r.error; return; }
            document.getElementById('result').textContent = 'Đã xử lý ' + r.value + '/' + count + ' tuyến ảo';
            done = r.value;
            showCurrent();
        });
    }
    showCurrent();
</script>
