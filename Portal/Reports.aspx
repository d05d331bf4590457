<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Reports.aspx.cs" Inherits="Reports" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<table id="TableHeader1" cellpadding="5" cellspacing="0" width="100%"><tr><td bgcolor="#EBE7E7">Reports</td></tr></table>
<table id="Table1" width="100%">
    <tr>
        <td bgcolor="#EBE7E7" style="width: 200px">Instances:</td>
        <td><asp:Label ID="lblInstanceCount" runat="server" Font-Bold="True"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Databases:</td>
        <td><asp:Label ID="lblDatabaseCount" runat="server" Font-Bold="True"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Space Allocated (MB):</td>
        <td><asp:Label ID="lblSpaceAllocated" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Space Used (MB):</td>
        <td><asp:Label ID="lblSpaceUsed" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Data Size (MB):</td>
        <td><asp:Label ID="lblDataSizeMB" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Log Size (MB):</td>
        <td><asp:Label ID="lblLogSizeMB" runat="server"></asp:Label></td>
    </tr>
</table>
<table cellpadding="5" cellspacing="0" width="100%">
    <tr><td bgcolor="#EBE7E7">Size History (MB)</td></tr>
    <tr><td>
        <asp:GridView ID="gv1" runat="server" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
            <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
            <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
            <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
        </asp:GridView>
    </td></tr>
    <tr><td bgcolor="#EBE7E7">Top 10 Largest Databases</td></tr>
    <tr><td>
        <asp:GridView ID="gvTop10LargestDatabase" runat="server" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
            <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
            <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
            <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
        </asp:GridView>
    </td></tr>
    <tr><td bgcolor="#EBE7E7">Top 10 Fastest Growth - Last 30 Days (Space Used MB)</td></tr>
    <tr><td>
        <asp:GridView ID="gvFastestGrowthMonth" runat="server" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
            <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
            <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
            <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
        </asp:GridView>
    </td></tr>
    <tr><td bgcolor="#EBE7E7">Top 10 Fastest Growth - Last 12 Months (Space Used MB)</td></tr>
    <tr><td>
        <asp:GridView ID="gvFastestGrowthYear" runat="server" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
            <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
            <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
            <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
        </asp:GridView>
    </td></tr>
    <tr><td bgcolor="#EBE7E7">Size Trends - All Databases (MB)</td></tr>
    <tr><td>
        <asp:Chart ID="chtYear" runat="server" Width="800px" Height="300px">
            <Legends><asp:Legend Name="Legend1"></asp:Legend></Legends>
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
    <tr><td>
        <asp:Chart ID="chtMonth" runat="server" Width="800px" Height="300px">
            <Legends><asp:Legend Name="Legend1"></asp:Legend></Legends>
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
    <tr><td>
        <asp:Chart ID="chtDay" runat="server" Width="800px" Height="300px">
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
</table>
</asp:Content>
