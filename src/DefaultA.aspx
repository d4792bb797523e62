<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // Màn hình quản trị theo ?viewtype=
    static readonly string[][] Views = {
        new[] { "stopcreate", "~/GUI/AdminPackage/WC_BusStopCreateUI.ascx", "Thêm trạm" },
        new[] { "stoplist", "~/GUI/AdminPackage/WC_BusStopViewListUI.ascx", "Danh sách trạm" },
        new[] { "stopdetailed", "~/GUI/AdminPackage/WC_BusStopViewDetailUI.ascx", "Chi tiết trạm" },
        new[] { "connectioncreate", "~/GUI/WC_CreateBusStopConnectionUI.ascx", "Thêm đoạn đường" },
        new[] { "connectionedit", "~/GUI/AdminPackage/WC_BusStopConnectionEditUI.ascx", "Sửa đoạn đường" },
        new[] { "routecreate", "~/GUI/AdminPackage/WC_BusRouteCreateUI.ascx", "Thêm tuyến" },
        new[] { "updatemap", "~/GUI/WC_UpdateMapUI.ascx", "Cập nhật bản đồ" },
        new[] { "userlog", "~/GUI/WC_UserLogUI.ascx", "Nhật ký" },
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        foreach (string[] view in Views)
        {
            if (view[0] == Request.QueryString["viewtype"])
                holder.Controls.Add(LoadControl(view[1]));
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Quản trị bản đồ xe buýt</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <% foreach (string[] view in Views) { %>
            <a href="DefaultA.aspx?viewtype=<%= view[0] %>"><%= view[2] %></a> |
            <% } %>
        </div>
        <hr />
        <asp:PlaceHolder ID="holder" runat="server" />
    </form>
</body>
</html>
