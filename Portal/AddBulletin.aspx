<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="AddBulletin.aspx.cs" Inherits="AddBulletin" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table style="width: 100%">
        <tr>
            <td>
                <table style="width: 100%">
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Created By:
                        </td>
                        <td>
                            <asp:Label ID="lblCreatedBy" runat="server" Font-Bold="False"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px" valign="top">
                            Bulletin:</td>
                        <td>
                            <asp:TextBox ID="txtBulletin" runat="server" Height="75px" TextMode="MultiLine"
                                Width="635px"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td valign="top" style="width: 128px">
                        </td>
                        <td>
                            <asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="CANCEL" />
&nbsp;<asp:Button ID="btnAddBulletin" runat="server" ForeColor="Green" OnClick="btnAddNote_Click"
                                Text="ADD" />
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
    </table>
</asp:Content>
