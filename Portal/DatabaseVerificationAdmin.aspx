<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="DatabaseVerificationAdmin.aspx.cs" Inherits="DatabaseVerificationAdmin" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
                <table width="100%">
                    <tr>
                        <td>
                            <asp:GridView ID="gv" runat="server" AllowSorting="False" CellPadding="4" ForeColor="#333333" GridLines="None" Width="100%" AutoGenerateColumns="False">
                                <FooterStyle BackColor="#5D7B9D" Font-Bold="True" ForeColor="White" />
                                <Columns>
                                    <asp:BoundField DataField="PrimaryContactEmail" HeaderText="Designated Contact">
                                        <ItemStyle Width="55%" HorizontalAlign="Left" />
                                        <HeaderStyle HorizontalAlign="Left" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="DatabaseCount" HeaderText="Database(s)">
                                        <ItemStyle Width="20%" HorizontalAlign="Left" />
                                        <HeaderStyle HorizontalAlign="Left" />
                                    </asp:BoundField>
                                    <asp:HyperLinkField DataNavigateUrlFields="PrimaryContactEmail" DataNavigateUrlFormatString="~/DatabaseVerification.aspx?PrimaryContactEmail={0}" Text="Verify">
                                        <ItemStyle Width="15%" HorizontalAlign="Center" />
                                    </asp:HyperLinkField>
                                    <asp:HyperLinkField DataNavigateUrlFields="PrimaryContactEmail" DataNavigateUrlFormatString="~/SendEMail.aspx?TO={0}&amp;TYPE=DatabaseVerification" Text="EMail">
                                        <ItemStyle Width="10%" HorizontalAlign="Center" />
                                    </asp:HyperLinkField>
                                </Columns>
                                <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                                <EditRowStyle BackColor="#999999" />
                                <SelectedRowStyle BackColor="#E2DED6" Font-Bold="True" ForeColor="#333333" />
                                <PagerStyle BackColor="#284775" ForeColor="White" HorizontalAlign="Center" />
                                <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                                <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
                            </asp:GridView>
                        </td>
                    </tr>
                </table>
</asp:Content>
