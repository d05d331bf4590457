<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="LoginPasswordAdd" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table>
            <tr>
                <td>
                    <asp:LinkButton ID="btnAddLogin" runat="server" OnClick="btnAddLogin_Click">Add Password</asp:LinkButton>
                </td>
            </tr>
            <tr>
                <td>
                        <table>
                        <tr>
                                <td>Login</td>
                                <td>
                                <asp:TextBox ID="txtLogin" runat="server" Width="267px"></asp:TextBox>
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLogin"
                                    ErrorMessage="RequiredFieldValidator" Font-Bold="True" Font-Size="X-Small">Required</asp:RequiredFieldValidator>
                                </td>
                        </tr>
                        <tr>
                                <td>Description</td>
                                <td>
                                <asp:TextBox ID="txtDescription" runat="server" Width="600px"></asp:TextBox>
                                </td>
                        </tr>
                        <tr>
                                <td>Password</td>
                                <td>
                                <asp:TextBox ID="txtPassword" runat="server" Width="267px"></asp:TextBox>
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPassword"
                                    Display="Dynamic" ErrorMessage="RequiredFieldValidator" Font-Bold="True" Font-Size="X-Small">Required</asp:RequiredFieldValidator>
                                </td>
                        </tr>
                        </table>
                </td>
            </tr>
    </table>
</asp:Content>
