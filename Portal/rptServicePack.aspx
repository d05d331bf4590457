<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="rptServicePack.aspx.cs" Inherits="rptServicePack" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table width="100%" cellpadding="5" cellspacing="1">
        <tr>
            <td bgcolor="#EBE7E7">
                <b>SQL SERVER VERSIONS</b>
                <asp:GridView ID="gv" runat="server" AutoGenerateColumns="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
                    <Columns>
                        <asp:BoundField DataField="InstanceVersion" HeaderText="SQL Server Version" />
                        <asp:BoundField DataField="InstanceServicePack" HeaderText="Service Pack" />
                        <asp:HyperLinkField DataNavigateUrlFields="InstanceBuild" DataNavigateUrlFormatString="~/ServicePackDetailSQL.aspx?InstanceVersion={0}" DataTextField="InstanceBuild" HeaderText="Build" />
                        <asp:BoundField DataField="Total" HeaderText="Total" />
                    </Columns>
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7">
                <b>OPERATING SYSTEM VERSIONS</b>
                <asp:GridView ID="gv2" runat="server" AutoGenerateColumns="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
                    <Columns>
                        <asp:HyperLinkField DataNavigateUrlFields="InstanceOSVersion" DataNavigateUrlFormatString="~/ServicePackDetailOS.aspx?OSVersion={0}" DataTextField="InstanceOSVersion" HeaderText="OS Version" />
                        <asp:BoundField DataField="Total" HeaderText="Total" />
                    </Columns>
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
            </td>
        </tr>
    </table>
</asp:Content>
