<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="DatabaseVerification.aspx.cs" Inherits="DatabaseVerification" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<table cellpadding="5" cellspacing="0" width="100%">
    <tr>
        <td bgcolor="#EBE7E7">Designated Contact: <asp:Label ID="lblDesignatedContact" runat="server" Font-Bold="True"></asp:Label></td>
        <td bgcolor="#EBE7E7" style="text-align: right">
            <asp:RadioButtonList ID="optViewAllOrUnverified" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow" OnSelectedIndexChanged="optViewAllOr_SelectedIndexChanged">
                <asp:ListItem Value="Unverified" Selected="True">Requiring Verification</asp:ListItem>
                <asp:ListItem Value="All">All Databases</asp:ListItem>
            </asp:RadioButtonList>
        </td>
    </tr>
</table>
<table width="100%">
    <tr>
        <td>
            <asp:GridView ID="gv" runat="server" AllowSorting="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%" AutoGenerateColumns="False" DataKeyNames="InstanceName,DatabaseName">
                <FooterStyle BackColor="#5D7B9D" Font-Bold="True" ForeColor="White" />
                <Columns>
                    <asp:TemplateField HeaderText="Verify">
                        <ItemTemplate><asp:CheckBox ID="RowLevelCheckBox" runat="server" /></ItemTemplate>
                        <ItemStyle Width="5%" HorizontalAlign="Center" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="InstanceName" HeaderText="Instance">
                        <ItemStyle HorizontalAlign="Left" />
                        <HeaderStyle HorizontalAlign="Left" />
                    </asp:BoundField>
                    <asp:BoundField DataField="DatabaseName" HeaderText="Database">
                        <ItemStyle HorizontalAlign="Left" />
                        <HeaderStyle HorizontalAlign="Left" />
                    </asp:BoundField>
                    <asp:BoundField DataField="LastVerified" HeaderText="Last Verified">
                        <ItemStyle HorizontalAlign="Left" />
                        <HeaderStyle HorizontalAlign="Left" />
                    </asp:BoundField>
                    <asp:BoundField DataField="LastVerifiedBy" HeaderText="Verified By">
                        <ItemStyle HorizontalAlign="Left" />
                        <HeaderStyle HorizontalAlign="Left" />
                    </asp:BoundField>
                </Columns>
                <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                <EditRowStyle BackColor="#999999" />
                <SelectedRowStyle BackColor="#E2DED6" Font-Bold="True" ForeColor="#333333" />
                <PagerStyle BackColor="#284775" ForeColor="White" HorizontalAlign="Center" />
                <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
            </asp:GridView>
        </td>
    </tr>
</table>
<table cellpadding="5" cellspacing="0" width="100%">
    <tr>
        <td bgcolor="#EBE7E7"><asp:CheckBox ID="chkVerify" runat="server" AutoPostBack="True" Text="I am the designated contact of the databases ticked above and verify that they are still needed." /></td>
        <td bgcolor="#EBE7E7" style="text-align: right"><asp:LinkButton ID="btnSubmitVerification" runat="server" OnClick="btnSubmitVerification_Click">Submit Verification</asp:LinkButton></td>
    </tr>
</table>
</asp:Content>
