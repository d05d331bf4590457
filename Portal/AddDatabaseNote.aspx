<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="AddDatabaseNote.aspx.cs" Inherits="AddDatabaseNote" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<table id="TableHeader1" cellpadding="5" cellspacing="0" width="100%"><tr><td bgcolor="#EBE7E7"><table style="width: 100%"><tr><td>Add Database Note</td><td style="text-align: right"><asp:LinkButton ID="btnAddNote" runat="server" OnClick="btnAddNote_Click">Add Note</asp:LinkButton>&nbsp;|&nbsp;<asp:LinkButton ID="btnCancel" runat="server" CausesValidation="False" OnClick="btnCancel_Click">Cancel</asp:LinkButton></td></tr></table></td></tr></table>
<table id="Table1" width="100%">
    <tr>
        <td bgcolor="#EBE7E7" style="width: 128px">Instance Name:</td>
        <td><asp:Label ID="lblInstanceName" runat="server" Font-Bold="True"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7" style="width: 128px">Database Name:</td>
        <td><asp:Label ID="lblDatabaseName" runat="server" Font-Bold="True"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7" style="width: 128px">Created Date:</td>
        <td><asp:Label ID="lblCreateDate" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7" style="width: 128px">Created By:</td>
        <td><asp:Label ID="lblCreatedBy" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7" style="width: 128px" valign="top">Note:</td>
        <td><asp:TextBox ID="txtNote" runat="server" Height="150px" TextMode="MultiLine" Width="635px"></asp:TextBox></td>
    </tr>
</table>
</asp:Content>
