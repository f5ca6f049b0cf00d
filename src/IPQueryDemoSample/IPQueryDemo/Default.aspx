<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="IPQueryDemo._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>IP Query Demo</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="IP:" AssociatedControlID="TextBox1" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:Button ID="btnQuery" runat="server" Text="Query" OnClick="btnQuery_Click" />
        <asp:Button ID="btnShowAll" runat="server" Text="Show All" OnClick="btnShowAll_Click" />
    </form>
</body>
</html>
