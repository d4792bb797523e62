<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WC_CaptureUI.ascx.cs" Inherits="BusMapProject.BUS.GUI.PCWebPackage.WC_CaptureUI" %>
<div id="img" runat="server"></div>
