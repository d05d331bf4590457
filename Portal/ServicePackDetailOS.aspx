<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="ServicePackDetailOS.aspx.cs" Inherits="ServicePackDetailOS" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table width="100%" cellpadding="5" cellspacing="1">
        <tr>
            <td bgcolor="#EBE7E7">
                <asp:GridView ID="gv" runat="server" AutoGenerateColumns="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
                    <Columns>
                        <asp:HyperLinkField DataNavigateUrlFields="InstanceName" DataNavigateUrlFormatString="~/InstanceDetail.aspx?InstanceName={0}" DataTextField="InstanceName" HeaderText="Instance" />
                        <asp:BoundField DataField="InstanceOSVersion" HeaderText="OS Version" />
                    </Columns>
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
            </td>
        </tr>
    </table>
</asp:Content>
