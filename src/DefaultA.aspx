<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // Màn hình quản trị theo ?viewtype=
    static readonly string[][] Views = {
        new[] { "stopcreate", "~/GUI/AdminPackage/WC_BusStopCreateUI.ascx", "Thêm trạm" },
        new[] { "stoplist", "~/GUI/AdminPackage/WC_BusStopViewListUI.ascx", "Danh sách trạm" },
        new[] { "stopdetailed", "~/GUI/AdminPackage/WC_BusStopViewDetailUI.ascx", "Chi tiết trạm" },
        new[] { "stopsearch", "~/GUI/AdminPackage/WC_BusStopSearchUI.ascx", "Tìm trạm" },
        new[] { "connectioncreate", "~/GUI/WC_CreateBusStopConnectionUI.ascx", "Thêm đoạn đường" },
        new[] { "connectionedit", "~/GUI/AdminPackage/WC_BusStopConnectionEditUI.ascx", "Sửa đoạn đường" },
        new[] { "routecreate", "~/GUI/AdminPackage/WC_BusRouteCreateUI.ascx", "Thêm tuyến" },
        new[] { "routedetailed", "~/GUI/AdminPackage/WC_BusRouteViewDetailUI.ascx", "Danh sách tuyến" },
        new[] { "routeedit", "~/GUI/AdminPackage/WC_BusRouteEditUI.ascx", "Sửa tuyến" },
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
    <script type="text/javascript">
        // Liên kết chi tiết trong các bảng trạm: tải trạm rồi mở màn hình chi tiết trạm
        function clickedit(id) {
            window.event.preventDefault();
            WC_BusStopViewListUI.load(id, function () { location.href = 'DefaultA.aspx?viewtype=stopdetailed'; });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <% foreach (string[] view in Views) { %>
            <a href="DefaultA.aspx?viewtype=<%= view[0] %>"><%= view[2] %></a> |
            <% } %>
            <a href="GUI/AdminPackage/LoginUI.aspx?logout=1">Đăng xuất</a>
        </div>
        <hr />
        <asp:PlaceHolder ID="holder" runat="server" />
    </form>
</body>
</html>
