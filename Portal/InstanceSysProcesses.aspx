<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="InstanceSysProcesses.aspx.cs" Inherits="InstanceSysProcesses" %>

<script runat="server">

</script>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
        <table width="800" style="font-family:arial; font-size:xx-small; color:Black; background-color:White; border-color:#CCCCCC; border-width:1px; border-style:Solid;">
        <tr>
            <td>
                <asp:LinkButton ID="btnRefresh" ForeColor="Green" runat="server" onclick="btnRefresh_Click">Refresh Process Info</asp:LinkButton>
                <br />
                <asp:Panel ID="divProcesses" ScrollBars="Horizontal" Width="794px" runat="server">
                <asp:GridView ID="gv" AutoGenerateColumns="false" runat="server" 
                        CellPadding="4" ForeColor="#333333" 
                        GridLines="None" Width="100%">
                    <FooterStyle BackColor="#5d7b9d" Font-Bold="True" ForeColor="White" />
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <EditRowStyle BackColor="#999999" />
                    <SelectedRowStyle BackColor="#E2DED6" Font-Bold="True" ForeColor="#333333" />
                    <PagerStyle BackColor="#284775" ForeColor="White" HorizontalAlign="Center" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" 
                        ForeColor="White" HorizontalAlign="Left" Wrap="False" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                    <Columns>
                    <asp:BoundField DataField="spid" headertext="spid" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>                   
                    <asp:BoundField DataField="blocked" headertext="blocked" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    <asp:BoundField DataField="databasename" headertext="database" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    <asp:BoundField DataField="cpu" headertext="cpu" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    <asp:BoundField DataField="physical_io" headertext="physical_io" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>                   
                    <asp:BoundField DataField="memusage" headertext="memusage" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    <asp:BoundField DataField="waittime" headertext="waittime" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    <asp:BoundField DataField="hostname" headertext="hostname" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left" ItemStyle-Wrap="true" />
                    <asp:BoundField DataField="loginame" headertext="loginame" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left"/>
                    </Columns>
                </asp:GridView>               
                </asp:Panel>
                <br />
                <asp:LinkButton ID="btnRefreshLocks" ForeColor="Green" runat="server" onclick="btnRefreshLocks_Click">Refresh Lock Info</asp:LinkButton>
                <br />
                <asp:Panel ID="divLocks" ScrollBars="Horizontal" Width="794px" runat="server">
                <asp:GridView ID="gvLocks" AutoGenerateColumns="true" runat="server" 
                        CellPadding="4" ForeColor="#333333" 
                        GridLines="None" Width="100%">
                    <FooterStyle BackColor="#5d7b9d" Font-Bold="True" ForeColor="White" />
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <EditRowStyle BackColor="#999999" />
                    <SelectedRowStyle BackColor="#E2DED6" Font-Bold="True" ForeColor="#333333" />
                    <PagerStyle BackColor="#284775" ForeColor="White" HorizontalAlign="Center" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" 
                        ForeColor="White" HorizontalAlign="Left" Wrap="False" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
                </asp:Panel>
            </td>
        </tr>
    </table>
</asp:Content>
