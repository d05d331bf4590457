<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="UserDetail.aspx.cs" Inherits="UserDetail" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table style="width: 100%">
        <tr>
            <td>
                <table style="width: 100%">
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Domain:</td>
                        <td>
                            <asp:Label ID="lblUserDomain" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Login:</td>
                        <td>
                            <asp:Label ID="lblUserNetworkLogin" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Full Name:</td>
                        <td>
                            <asp:Label ID="lblUserFullName" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            E-Mail:</td>
                        <td>
                            <asp:Label ID="lblUserEMailAddress" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Time Zone:</td>
                        <td>
                            <asp:DropDownList ID="DDLTimeZone" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DDLTimeZone_SelectedIndexChanged">
                            </asp:DropDownList></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Created Date:</td>
                        <td>
                            <asp:Label ID="lblCreatedDate" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td valign="top" style="width: 128px">
                        </td>
                        <td>
                            <asp:CheckBox ID="isAdministrator" runat="server" AutoPostBack="True" OnCheckedChanged="isAdministrator_CheckedChanged"
                                Text="Administrator" />
                            &nbsp;
                            <asp:LinkButton ID="btnDelete" runat="server" ForeColor="Red" OnClick="btnDelete_Click">Delete</asp:LinkButton>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
    </table>
</asp:Content>
