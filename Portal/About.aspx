<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="About" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
                <table>
                    <tr>
                        <td>
                    <table>
                    <tr>
                        <td>
                            <asp:Label ID="lblResolution" runat="server" Text="Comments:"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <asp:HyperLink ID="lnkMAILTO" runat="server" NavigateUrl="mailto:contact@dbportal.example?subject=BrivaTix">contact@dbportal.example</asp:HyperLink>
                        </td>
                    </tr>
                    <tr>
                        <td>
                            <asp:HyperLink ID="lnkURL" runat="server" NavigateUrl="http://www.dbportal.example" Target="_blank">www.dbportal.example</asp:HyperLink>
                        </td>
                    </tr>
                    </table>
                        </td>
                    </tr>
                </table>

</asp:Content>
