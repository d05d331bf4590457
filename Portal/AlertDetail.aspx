<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="AlertDetail.aspx.cs" Inherits="AlertDetail" Title="DBA Dashboard" Trace="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <table style="width: 100%">
        <tr>
            <td>
                <table style="width: 100%">
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Priority:</td>
                        <td  >
                            <asp:Label ID="lblAlertPriority" runat="server" Font-Bold="False"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Alert:</td>
                        <td>
                            <asp:Label ID="lblAlert" runat="server" Font-Bold="False"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Status:</td>
                        <td>
                            <asp:Label ID="lblAlertStatus" runat="server" Font-Bold="False"></asp:Label></td>
                    </tr>
                    <tr>
                        <td valign="top" style="width: 128px">
                            Instance:</td>
                        <td   >
                            <asp:HyperLink ID="lnkInstance" runat="server">[lnkInstance]</asp:HyperLink></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Last Occurance:</td>
                        <td   >
                            <asp:Label ID="lblAlertLastOccurance" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px">
                            Count:</td>
                        <td>
                            <asp:Label ID="lblCount" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td bgcolor="#EBE7E7" style="width: 128px" valign="top">
                            <asp:Label ID="lblResolution" runat="server" Text="Comments:"></asp:Label>
                        </td>
                        <td>
                            <asp:TextBox ID="txtResolution" runat="server" Height="75px" TextMode="MultiLine"
                                Width="540px"></asp:TextBox></td>
                    </tr>
                    <tr>
                        <td valign="top" style="width: 128px">
                        </td>
                        <td>
                            <asp:Button ID="btnResolve" runat="server" OnClick="btnResolve_Click" Text="RESOLVE" />
&nbsp;<asp:Button ID="btnAcknowledge" runat="server" OnClick="btnAcknowledge_Click" Text="ACKNOWLEDGE" />
                        </td>
                    </tr>
                </table>
                        </td>
                    </tr>
                </table>
</asp:Content>
