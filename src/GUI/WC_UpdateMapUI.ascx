<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_UpdateMapUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.WC_UpdateMapUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<h3>Cập nhật bản đồ: các tuyến ảo (trạm gần nhau chưa có đoạn đường)</h3>
<table id="virtualRoutes" border="1">
    <tr><td><b>Trạm đầu</b></td><td><b>Tọa độ</b></td><td><b>Trạm cuối</b></td><td><b>Tọa độ</b></td></tr>
    <% for (int i = 0; i < UpdateMapBL.arrVirtualRoute_BSBegin.Count; i++) { %>
    <tr>
        <td><%: UpdateMapBL.arrVirtualRoute_BSBegin[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSBegin_CoorX[i] %>,<%: UpdateMapBL.arrVirtualRoute_BSBegin_CoorY[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSEnd[i] %></td>
        <td><%: UpdateMapBL.arrVirtualRoute_BSEnd_CoorX[i] %>,<%: UpdateMapBL.arrVirtualRoute_BSEnd_CoorY[i] %></td>
    </tr>
    <% } %>
</table>
