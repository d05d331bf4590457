<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="SQLAccountDetail.aspx.cs" Inherits="SQLAccountDetail" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<table id="Table1" width="100%">
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Instance Name:</td><td><asp:Label ID="txtInstanceName" runat="server" Font-Bold="True"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Login Name:</td><td><asp:Label ID="txtLoginName" runat="server" Font-Bold="True"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Is Expired:</td><td><asp:Label ID="txtIsExpired" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Is Locked:</td><td><asp:Label ID="txtIsLocked" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Lockout Time:</td><td><asp:Label ID="txtLockoutTime" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Policy Checked:</td><td><asp:Label ID="txtIsPolicyChecked" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Expiration Checked:</td><td><asp:Label ID="txtIsExpirationChecked" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Default Database:</td><td><asp:Label ID="txtDefaultDatabase" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Create Date:</td><td><asp:Label ID="txtCreateDate" runat="server"></asp:Label></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Modify Date:</td><td><asp:Label ID="txtModifyDate" runat="server"></asp:Label></td></tr>
</table>
<table id="tblPasswordIsLocked" runat="server" cellpadding="5" cellspacing="0" width="100%">
    <tr>
        <td bgcolor="#EBE7E7">Login Is Locked</td>
        <td bgcolor="#EBE7E7" style="text-align: right"><asp:LinkButton ID="btnUnlockLogin" runat="server" OnClick="btnUnlockLogin_Click">Unlock Login</asp:LinkButton></td>
    </tr>
    <tr>
        <td colspan="2">
            <asp:RadioButtonList ID="rdoUnlockType" runat="server" AutoPostBack="True" OnSelectedIndexChanged="rdoUnlockType_SelectedIndexChanged">
                <asp:ListItem Value="0" Selected="True">Unlock without changing the password</asp:ListItem>
                <asp:ListItem Value="1">Unlock with a new password</asp:ListItem>
                <asp:ListItem Value="2">Unlock with the generic password (must change at next login)</asp:ListItem>
            </asp:RadioButtonList>
            <asp:Label ID="lblNewPassword" runat="server" Text="New Password:" Visible="False"></asp:Label>
            <asp:TextBox ID="txtNewPassword" runat="server" Width="235px" Visible="False"></asp:TextBox><br />
            <asp:CheckBox ID="chkEnforcePasswordPolicy" runat="server" AutoPostBack="True" Checked="True" Text="Enforce password policy" OnCheckedChanged="chkEnforcePasswordPolicy_CheckedChanged" /><br />
            <asp:CheckBox ID="chkEnforcePasswordExiration" runat="server" Checked="True" Text="Enforce password expiration" />
        </td>
    </tr>
</table>
<table id="tblIsExpired" runat="server" cellpadding="5" cellspacing="0" width="100%">
    <tr>
        <td bgcolor="#EBE7E7">Login Is Expired</td>
        <td bgcolor="#EBE7E7" style="text-align: right"><asp:LinkButton ID="btnUnExpireAccount" runat="server" OnClick="btnUnExpireAccount_Click">Un-Expire Login</asp:LinkButton></td>
    </tr>
</table>
<table id="Table2" width="100%">
    <tr><td bgcolor="#EBE7E7" style="width: 160px">Notify EMail:</td><td><asp:TextBox ID="txtEMailAddress" runat="server" Width="350px"></asp:TextBox></td></tr>
    <tr><td bgcolor="#EBE7E7" style="width: 160px" valign="top">Comments:</td><td><asp:TextBox ID="txtComments" runat="server" Height="75px" TextMode="MultiLine" Width="635px"></asp:TextBox></td></tr>
</table>
</asp:Content>
