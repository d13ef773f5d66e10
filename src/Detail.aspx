<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Detail.aspx.cs" Inherits="Web0316.Detail" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Shibor利率录入</title>
    <script type="text/javascript">
        function save() {
            alert('成功');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager runat="server" />
        <div>
            <asp:Label ID="Label1" runat="server" Text="日期"></asp:Label>
            <asp:TextBox ID="txtDate" runat="server"></asp:TextBox><br />
            <asp:Label ID="Label2" runat="server" Text="1M"></asp:Label>
            <asp:TextBox ID="txt1M" runat="server"></asp:TextBox><br />
            <asp:Label ID="Label3" runat="server" Text="3M"></asp:Label>
            <asp:TextBox ID="txt3M" runat="server"></asp:TextBox><br />
            <asp:Label ID="Label4" runat="server" Text="6M"></asp:Label>
            <asp:TextBox ID="txt6M" runat="server"></asp:TextBox><br />
            <asp:Label ID="Label5" runat="server" Text="12M"></asp:Label>
            <asp:TextBox ID="txt12M" runat="server"></asp:TextBox><br />
            <asp:Button ID="butSave" runat="server" Text="保存" OnClick="butSave_Click" />
        </div>
    </form>
</body>
</html>
