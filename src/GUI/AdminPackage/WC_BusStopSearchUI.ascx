<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusStopSearchUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopSearchUI" %>
<h3>Tìm trạm</h3>
Tên trạm: <input id="txtSearch" type="text" /> <input id="btnSearch" type="button" value="Tìm" onclick="searchBusStop()" />
<div id="searchResult"></div>
<script type="text/javascript">
    function searchBusStop() {
        WC_BusStopSearchUI.SearchBusStop(txtSearch.value, function (r) {
            if (r.error) document.getElementById('searchResult').textContent = r.error;
            else document.getElementById('searchResult').innerHTML = r.value;
        });
    }
</script>
