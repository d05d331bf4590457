<%@ Page Title="" Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true"
    CodeBehind="SiteAdmin.aspx.cs" Inherits="SiteAdmin" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <table width="100%" cellpadding="5" cellspacing="1">
        <tr>
            <td bgcolor="#EBE7E7">
                <asp:HyperLink ID="lnkAddInstance" runat="server" NavigateUrl="~/AddInstance.aspx">Add Instance</asp:HyperLink>
                &nbsp;|&nbsp;
                <asp:HyperLink ID="lnLoginPassword" runat="server" NavigateUrl="~/LoginPasswordList.aspx">Logins/Passwords</asp:HyperLink>
                &nbsp;|&nbsp;
                <asp:HyperLink ID="lnkDatabaseVerification" runat="server" NavigateUrl="~/DatabaseVerificationAdmin.aspx">Database Verification</asp:HyperLink>
                &nbsp;|&nbsp;
                <asp:HyperLink ID="lnkServicePackReport" runat="server" NavigateUrl="~/rptServicePack.aspx">Service Pack Report</asp:HyperLink>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7">
                <table style="width: 100%">
                    <tr>
                        <td>
                            <b>DBA CONTACTS</b></td>
                        <td style="text-align: right">
                            <asp:HyperLink ID="lnkAddDBAContact" runat="server" NavigateUrl="~/ContactAdd.aspx">Add DBA Contact</asp:HyperLink></td>
                    </tr>
                </table>
                <asp:GridView ID="gv" runat="server" AutoGenerateColumns="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
                    <Columns>
                        <asp:HyperLinkField DataNavigateUrlFields="DBAContactID" DataNavigateUrlFormatString="~/ContactDetail.aspx?DBAContactID={0}" DataTextField="DBAContactName" HeaderText="Name" />
                        <asp:BoundField DataField="DBAOfficePhone" HeaderText="Office Phone" />
                        <asp:BoundField DataField="DBAMobilePhone" HeaderText="Mobile Phone" />
                        <asp:BoundField DataField="DBAHomePhone" HeaderText="Home Phone" />
                        <asp:CheckBoxField DataField="DBANotificationFlag" HeaderText="Notifications" />
                        <asp:CheckBoxField DataField="DBAOnCallFlag" HeaderText="On-Call" />
                    </Columns>
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7">
                <b>SITE SETTINGS</b>
                <table>
                    <tr>
                        <td style="width: 128px">Application Name</td>
                        <td><asp:TextBox ID="txtAppName" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateAppName" runat="server" OnClick="btnUpdateAppName_Click">Update</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>Footer Text</td>
                        <td><asp:TextBox ID="txtFooterText" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateFooterText" runat="server" OnClick="btnUpdateFooterText_Click">Update</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>Time 1</td>
                        <td><asp:TextBox ID="txtTime1Display" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateTime2Display1" runat="server" OnClick="btnUpdateTime2Display1_Click">Update</asp:LinkButton></td>
                        <td><asp:DropDownList ID="DDLTimeZone1" runat="server"></asp:DropDownList></td>
                        <td><asp:LinkButton ID="btnUpdateTime1TimeZone" runat="server" OnClick="btnUpdateTime1TimeZone_Click">Update</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>Time 2</td>
                        <td><asp:TextBox ID="txtTime2Display" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateTime2Display" runat="server" OnClick="btnUpdateTime2Display_Click">Update</asp:LinkButton></td>
                        <td><asp:DropDownList ID="DDLTimeZone2" runat="server"></asp:DropDownList></td>
                        <td><asp:LinkButton ID="btnUpdateTime2TimeZone" runat="server" OnClick="btnUpdateTime2TimeZone_Click">Update</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>Time 3</td>
                        <td><asp:TextBox ID="txtTime3Display" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateTime3Display" runat="server" OnClick="btnUpdateTime3Display_Click">Update</asp:LinkButton></td>
                        <td><asp:DropDownList ID="DDLTimeZone3" runat="server"></asp:DropDownList></td>
                        <td><asp:LinkButton ID="btnUpdateTime3TimeZone" runat="server" OnClick="btnUpdateTime3TimeZone_Click">Update</asp:LinkButton></td>
                    </tr>
                    <tr>
                        <td>Time 4</td>
                        <td><asp:TextBox ID="txtTime4Display" runat="server" Width="267px"></asp:TextBox></td>
                        <td><asp:LinkButton ID="btnUpdateTime4Display" runat="server" OnClick="btnUpdateTime4Display_Click">Update</asp:LinkButton></td>
                        <td><asp:DropDownList ID="DDLTimeZone4" runat="server"></asp:DropDownList></td>
                        <td><asp:LinkButton ID="btnUpdateTime4TimeZone" runat="server" OnClick="btnUpdateTime4TimeZone_Click">Update</asp:LinkButton></td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7">
                <b>COMPANY LOGO</b><br />
                <asp:Image ID="imgLogo" runat="server" />
                <asp:FileUpload ID="GetLogo" runat="server" Visible="False" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="GetLogo"
                    Display="Dynamic" ErrorMessage="RegularExpressionValidator" Font-Bold="True" Font-Size="X-Small"
                    ValidationExpression="^.+\.([gG][iI][fF])$">Only .gif files</asp:RegularExpressionValidator>
                <asp:Button ID="btnChangeLogo" runat="server" OnClick="btnChangeLogo_Click" Text="Change Logo" />
                <asp:Button ID="btnUpdateLogo" runat="server" OnClick="btnUpdateLogo_Click" Text="Upload" Visible="False" />
                <asp:Label ID="lblStatus" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td bgcolor="#EBE7E7">
                <b>USERS</b>
                <asp:GridView ID="gv1" runat="server" AutoGenerateColumns="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%">
                    <Columns>
                        <asp:HyperLinkField DataNavigateUrlFields="UserDomain,UserNetworkLogin" DataNavigateUrlFormatString="~/UserDetail.aspx?UserDomain={0}&amp;UserNetworkLogin={1}" DataTextField="UserLogin" HeaderText="Login" />
                        <asp:BoundField DataField="UserFullName" HeaderText="Full Name" />
                        <asp:BoundField DataField="TimeZone" HeaderText="Time Zone" />
                        <asp:CheckBoxField DataField="isAdmin" HeaderText="Administrator" />
                    </Columns>
                    <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                    <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                    <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                </asp:GridView>
            </td>
        </tr>
    </table>
</asp:Content>
