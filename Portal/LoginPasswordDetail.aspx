<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="LoginPasswordDetail" CodeBehind="LoginPasswordDetail.aspx.cs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">

    <table  cellspacing="0" style="width: 100%">
        <tr>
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
                            <asp:LinkButton ID="btnUpdate" ForeColor="Green" runat="server" 
                                onclick="btnUpdate_Click">Update</asp:LinkButton>
                            &nbsp;
                            <asp:LinkButton ID="btnDelete" ForeColor="Red" runat="server" 
                                onclick="btnDelete_Click">Delete</asp:LinkButton>
                        </td>
                    </tr>
                </table>
            </td>
            </tr>
            <tr><td style="width: 100%" align="center" valign="top">
                <asp:Label ID="txtLogin" runat="server" Font-Bold="True"></asp:Label>
            </td>
        </tr>
            <tr><td style="width: 100%"><table class="DCTable"><tr>
                <td>
                    <b>Description<br />
                        <asp:TextBox ID="txtDescription" runat="server" Width="600px"></asp:TextBox>
                    </b>
                </td>
                <td>
                    <b>Password<br />
                        <asp:TextBox ID="txtPassword" runat="server" Width="267px"></asp:TextBox>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" 
                            ControlToValidate="txtPassword" Display="Dynamic" 
                            ErrorMessage="RequiredFieldValidator" Font-Bold="True" 
                            Font-Size="X-Small">Required</asp:RequiredFieldValidator>
                </td>
            </tr>
            </table>
        </td>
    </tr>
    </table>
</asp:Content>
