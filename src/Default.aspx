<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="Capture" Src="~/GUI/PCWebPackage/WC_CaptureUI.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bản đồ xe buýt</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Capture runat="server" />
    </form>
</body>
</html>
