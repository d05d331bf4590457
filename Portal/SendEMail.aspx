<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="SendEMail.aspx.cs" Inherits="SendEMail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <table cellspacing="0" style="width: 100%;">
        <tr>
            <td height="35px" style="background-image: url(Images/HeaderBackGround.jpg); padding-left: 15px;
                padding-right: 15px">
            <table cellpadding="0" cellspacing="0" style="width: 100%">
                <tr bgcolor="#0B5E7E">
                    <td align="left" valign="middle" style="font-size: 12px; color: white; font-variant: small-caps;">
                    </td>
                    <td align="right" valign="middle" style="font-size: 12px; text-align: right">
                        <asp:LinkButton ID="btnSend" runat="server" onclick="btnSend_Click">SEND</asp:LinkButton>
                    </td>
                </tr>
            </table>
            </td>
        </tr>
    </table>
<table id="Table1" cellpadding="0" cellspacing="1"  width="100%">
<tr><td>
<div id="div1" runat="server">
    <table cellspacing="0" style="width: 100%">
        <tr>
            <td bgcolor="#EBE7E7" style="width: 88px" valign="top">To:</td>
            <td valign="top">
                <asp:TextBox ID="txtTo" runat="server" Width="450px"></asp:TextBox>
                &nbsp;<asp:CheckBox ID="chkAllDatabaseContacts" runat="server" 
                    AutoPostBack="True" oncheckedchanged="chkAllDatabaseContacts_CheckedChanged" 
                    Text="All Database Contacts" />
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7" style="width: 88px">
                Subject:</td>
            <td>
                <asp:TextBox ID="txtSubject" runat="server" Width="600px"></asp:TextBox>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7" style="width: 88px" valign="top">
                Message:</td>
            <td>
                <asp:TextBox ID="txtMessage" runat="server" Height="232px" TextMode="MultiLine" Width="684px"></asp:TextBox>
            </td>
        </tr>
    </table>
    <div id="div2" runat="server">
<table width=100% style="height: 100px">
<tr><td style="text-align: center">EMail Successfully Sent</td></tr>
</table>
</div>
</div>
</td></tr>
</table>
</asp:Content>
