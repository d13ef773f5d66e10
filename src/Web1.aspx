<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Web1.aspx.cs" Inherits="Web0316.Web1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Shibor利率</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:TextBox ID="txtBeginDate" runat="server"></asp:TextBox>
            <asp:TextBox ID="txtEndDate" runat="server"></asp:TextBox>
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <asp:Button ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" />
        </div>
        <asp:ListView ID="lstShiborRate" runat="server" DataSourceID="odsShiborRate">
            <LayoutTemplate>
                <table border="1">
                    <tr>
                        <th>创建时间</th>
                        <th>利率值</th>
                    </tr>
                    <tr id="itemPlaceholder" runat="server"></tr>
                </table>
                <asp:DataPager ID="pagerIndexes" runat="server" PageSize="10">
                    <Fields>
                        <asp:NumericPagerField />
                    </Fields>
                </asp:DataPager>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("OccurTime") %></td>
                    <td><%# Eval(ColName) %>%</td>
                </tr>
            </ItemTemplate>
        </asp:ListView>
        <asp:ObjectDataSource ID="odsShiborRate" runat="server" TypeName="BLL.GetBll" SelectMethod="GetListOfShiborRate"
            SortParameterName="orderBy" OnSelecting="odsShiborRate_Selecting">
            <SelectParameters>
                <asp:Parameter Name="beginTime" Type="DateTime" />
                <asp:Parameter Name="endTime" Type="DateTime" />
            </SelectParameters>
        </asp:ObjectDataSource>
    </form>
</body>
</html>
