<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="LoginPasswordList" CodeBehind="LoginPasswordList.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">

    <table  cellspacing="0" style="width: 100%" height="100%">
        <tr height="1%">
            <td height="35px" colspan="2" style="background-image: url(Images/HeaderBackGround.jpg);
                padding-left: 15px; padding-right: 15px">
                <table cellpadding="0" cellspacing="0" style="width: 100%">
                    <tr>
                        <td align="left" valign="middle" style="font-size: 12px; color: black; font-variant: small-caps;">
                            <asp:SiteMapPath ID="SiteMapPath1" runat="server" Font-Bold="False" ForeColor="#0B5E7E"
                                CurrentNodeStyle-ForeColor="Navy" NodeStyle-Font-Underline="true">
                            </asp:SiteMapPath>
                        </td>
                        <td align="right" valign="middle" style="font-size: 12px;">
                            <asp:HyperLink ID="lnkLoginPasswordAdd" runat="server" ForeColor="Green" NavigateUrl="LoginPasswordAdd.aspx">Add</asp:HyperLink>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr height="99%">
            <td style="width: 100%;" valign="top">
                <asp:GridView ID="gv" runat="server" BackColor="White" BorderColor="#CFCFCF" BorderStyle="None"
                    BorderWidth="1px" CellPadding="4" GridLines="Vertical" 
                    ForeColor="Black" HorizontalAlign="Center" Width="100%">
                    <FooterStyle BackColor="#CCCCCC" Font-Size="XX-Small" />
                    <HeaderStyle BackColor="#DDDDDD" Font-Size="X-Small" Wrap="False" HorizontalAlign="Center" />
                </asp:GridView>
            </td>
        </tr>

    </table>
</asp:Content>
