<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="ContactDetail.aspx.cs" Inherits="DBAContactDetail" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
                    <table>
                        <tr>
                            <td colspan="2">
                                    <asp:LinkButton ID="btnUpdate" runat="server" ForeColor="Green" OnClick="btnUpdate_Click">Update</asp:LinkButton>
                                    &nbsp;
                                    |&nbsp;
                                    <asp:LinkButton ID="btnDelete" runat="server" ForeColor="Red" OnClick="btnDelete_Click">Delete</asp:LinkButton>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:TextBox ID="txtDBAContactName" runat="server" Width="267px"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:TextBox ID="txtDBAOfficePhone" runat="server" Width="267px"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:TextBox ID="txtDBAMobilePhone" runat="server" Width="267px"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:TextBox ID="txtDBAHomePhone" runat="server" Width="267px"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td style="height: 30px">
                                <asp:TextBox ID="txtDBAContactEmail" runat="server" Width="267px"></asp:TextBox>
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDBAContactEmail"
                                    Display="Dynamic" ErrorMessage="RegularExpressionValidator" Font-Bold="True" Font-Size="X-Small"
                                    SetFocusOnError="True" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">Invalid</asp:RegularExpressionValidator>
                                <asp:CheckBox ID="chkboxDBANotificationFlag" runat="server" Text="Receive Notifications" /></td>
                            <td style="height: 30px">
                                <asp:LinkButton ID="btnTestNotificationEMail" runat="server" OnClick="btnTestNotificationEMail_Click">Test</asp:LinkButton>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <asp:TextBox ID="txtDBAOnCallContactEmail" runat="server" Width="267px"></asp:TextBox>
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtDBAOnCallContactEmail"
                                    Display="Dynamic" ErrorMessage="RegularExpressionValidator" Font-Bold="True" Font-Size="X-Small"
                                    SetFocusOnError="True" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">Invalid</asp:RegularExpressionValidator>
                                <asp:CheckBox ID="chkboxDBAOnCallFlag" runat="server" Text="Receive Alerts (On-Call DBA)" /></td>
                            <td>
                                <asp:LinkButton ID="btnTestAlertEM" runat="server" OnClick="btnTestAlertEM_Click">Test</asp:LinkButton>
                            </td>
                        </tr>
                    </table>
</asp:Content>
