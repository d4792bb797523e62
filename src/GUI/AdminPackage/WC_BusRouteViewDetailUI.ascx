<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_BusRouteViewDetailUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusRouteViewDetailUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<%@ Import Namespace="BusMapProject.BUS.DataTransferObject" %>
<h3>Danh sách tuyến</h3>
<%= ProcessingROUTEClass.LoadTable() %>
<% int id; if (int.TryParse(Request.QueryString["id"], out id)) { BusRouteDTO route = new ProcessingROUTEClass().LoadRouteDetail(id); %>
<div id="routeDetail">
    <h3>Tuyến số <%= id %>: <%: route.strName %></h3>
    <p>Các trạm: <%: route.printNodeinRoute() %></p>
    <p><%: route.printLength() %></p>
    <%= ProcessingBUSSTOPClass.LoadBSbyBRID(id) %>
</div>
<% } %>
