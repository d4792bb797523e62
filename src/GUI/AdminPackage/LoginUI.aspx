<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginUI.aspx.cs" Inherits="BusMapProject.BUS.GUI.AdminPackage.LoginUI" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đăng nhập</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>Đăng nhập quản trị</h3>
        Tên đăng nhập: <asp:TextBox ID="txtUserName" runat="server" /><br />
        Mật khẩu: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btnLogin" runat="server" Text="Đăng nhập" OnClick="btnLogin_Click" />
        <asp:Label ID="lblMessage" runat="server" />
    </form>
</body>
</html>
