<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusRouteEditUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusRouteEditUI" %>
<h3>Sửa tuyến</h3>
Số tuyến: <input id="txtNumber" type="text" /><br />
Tên mới: <input id="txtName" type="text" /><br />
<input id="btnSave" type="button" value="Lưu" onclick="editRoute()" />
<div id="result"></div>
<script type="text/javascript">
    function editRoute() {
        WC_BusRouteEditUI.EditRoute(txtNumber.value, txtName.value, function (r) {
            document.getElementById('result').textContent = r.error || (r.value ? 'Đã lưu tuyến' : 'Lỗi');
        });
    }
</script>
