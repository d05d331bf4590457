<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="BulletinDetail.aspx.cs" Inherits="BulletinDetail" %>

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
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Created Date:</td>
                        <td>
                            <asp:Label ID="lblCreatedDate" runat="server" Font-Bold="False"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px" valign="top">
                            <asp:Label ID="lblResolution" runat="server" Text="Bulletin:"></asp:Label>
                        </td>
                        <td>
                            <asp:TextBox ID="txtBulletin" runat="server" Height="75px" TextMode="MultiLine" 
                                Width="635px"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td valign="top" style="width: 128px">
                        </td>
                        <td>
                            <asp:Button ID="btnDelete" runat="server" ForeColor="Red" OnClick="btnDelete_Click"
                                Text="DELETE" />
&nbsp;<asp:Button ID="btnUpdate" runat="server" ForeColor="Green" OnClick="btnUpdate_Click"
                                Text="UPDATE" />
                        </td>
                    </tr>
                </table>
                        </td>
                    </tr>
                </table>
</asp:Content>
