<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_UserLogUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.WC_UserLogUI" %>
<h3>Nhật ký</h3>
