<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="DatabaseDetail.aspx.cs" Inherits="DatabaseDetail" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<table id="TableHeader1" cellpadding="5" cellspacing="0" width="100%"><tr><td bgcolor="#EBE7E7"><table style="width: 100%"><tr><td>Database Detail</td><td style="text-align: right"><asp:LinkButton ID="btnUpdate" runat="server" OnClick="btnUpdate_Click">Update</asp:LinkButton>&nbsp;|&nbsp;<asp:LinkButton ID="btnDelete" runat="server" CausesValidation="False" OnClick="btnDelete_Click">Delete</asp:LinkButton></td></tr></table></td></tr></table>
<table id="Table1" width="100%">
    <tr>
        <td bgcolor="#EBE7E7" style="width: 160px">Instance Name:</td>
        <td><asp:Label ID="lblInstanceName" runat="server" Font-Bold="True"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Database Name:</td>
        <td><asp:Label ID="lblDatabaseName" runat="server" Font-Bold="True"></asp:Label>
            &nbsp;<asp:CheckBox ID="chkIsAudited" runat="server" Text="Audited" />
            &nbsp;<asp:CheckBox ID="chkIsSensitive" runat="server" Text="Sensitive" /></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Primary Contact EMail:</td>
        <td><asp:TextBox ID="txtPrimaryContactEMail" runat="server" Width="350px"></asp:TextBox>
            &nbsp;<asp:HyperLink ID="lnkSendEMail" runat="server">Send EMail</asp:HyperLink></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Total Size (MB):</td>
        <td><asp:Label ID="lblTotalSizeMB" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Data Size (MB):</td>
        <td><asp:Label ID="lblDataSizeMB" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Log Size (MB):</td>
        <td><asp:Label ID="lblLogSizeMB" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Last FULL Backup:</td>
        <td><asp:Label ID="lblLastBackupFULL" runat="server"></asp:Label>
            &nbsp;Frequency (hours, 0 = N/A): <asp:TextBox ID="txtBackupFrequencyFULL" runat="server" Width="50px"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtBackupFrequencyFULL" ValidationExpression="\d+" ErrorMessage="Whole hours only"></asp:RegularExpressionValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBackupFrequencyFULL" ErrorMessage="Required"></asp:RequiredFieldValidator></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Last DIFF Backup:</td>
        <td><asp:Label ID="lblLastBackupDIFF" runat="server"></asp:Label>
            &nbsp;Frequency (hours, 0 = N/A): <asp:TextBox ID="txtBackupFrequencyDIFF" runat="server" Width="50px"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtBackupFrequencyDIFF" ValidationExpression="\d+" ErrorMessage="Whole hours only"></asp:RegularExpressionValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBackupFrequencyDIFF" ErrorMessage="Required"></asp:RequiredFieldValidator></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Last LOG Backup:</td>
        <td><asp:Label ID="lblLastBackupLOG" runat="server"></asp:Label>
            &nbsp;Frequency (hours, 0 = N/A): <asp:TextBox ID="txtBackupFrequencyLOG" runat="server" Width="50px"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtBackupFrequencyLOG" ValidationExpression="\d+" ErrorMessage="Whole hours only"></asp:RegularExpressionValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtBackupFrequencyLOG" ErrorMessage="Required"></asp:RequiredFieldValidator></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Recovery Model:</td>
        <td><asp:Label ID="lblRecoveryModel" runat="server"></asp:Label></td>
    </tr>
    <tr>
        <td bgcolor="#EBE7E7">Compatibility Level:</td>
        <td><asp:Label ID="lblCompatibilityLevel" runat="server"></asp:Label></td>
    </tr>
</table>
<table id="tblNotes" runat="server" cellpadding="5" cellspacing="0" width="100%">
    <tr><td bgcolor="#EBE7E7"><table style="width: 100%"><tr><td>Notes</td><td style="text-align: right"><asp:LinkButton ID="btnAddNote" runat="server" CausesValidation="False" OnClick="btnAddNote_Click">Add Note</asp:LinkButton></td></tr></table></td></tr>
    <tr>
        <td>
            <asp:SqlDataSource ID="DS" runat="server" ConnectionString="<%$ ConnectionStrings:Application_Data %>"
                SelectCommand="SELECT DatabaseNoteID,CreatedBy,convert(char(10),CreateDate,101) as CreateDate,Note FROM DatabaseNote Where InstanceName = @InstanceName and DatabaseName = @DatabaseName"
                DeleteCommand="DELETE FROM DatabaseNote Where DatabaseNoteID = @DatabaseNoteID">
                <SelectParameters>
                    <asp:QueryStringParameter Name="InstanceName" QueryStringField="InstanceName" Type="Object" />
                    <asp:QueryStringParameter Name="DatabaseName" QueryStringField="DatabaseName" Type="Object" />
                </SelectParameters>
                <DeleteParameters>
                    <asp:Parameter Name="DatabaseNoteID" Type="Int32" />
                </DeleteParameters>
            </asp:SqlDataSource>
            <asp:GridView ID="gv" runat="server" DataKeyNames="DatabaseNoteID" AutoGenerateColumns="False" CellPadding="4" DataSourceID="DS" ForeColor="#333333" GridLines="None" Width="100%">
                <Columns>
                    <asp:BoundField DataField="Note" HeaderText="Note"><ItemStyle HorizontalAlign="Left" Width="70%" /><HeaderStyle HorizontalAlign="Left" /></asp:BoundField>
                    <asp:BoundField DataField="CreatedBy" HeaderText="CreatedBy"><ItemStyle HorizontalAlign="Left" Width="10%" /><HeaderStyle HorizontalAlign="Left" /></asp:BoundField>
                    <asp:BoundField DataField="CreateDate" HeaderText="Date"><ItemStyle HorizontalAlign="Left" Width="10%" /><HeaderStyle HorizontalAlign="Left" /></asp:BoundField>
                    <asp:CommandField DeleteText="Delete" ShowDeleteButton="True"><ItemStyle HorizontalAlign="Right" Width="10%" /></asp:CommandField>
                </Columns>
                <RowStyle BackColor="#F7F6F3" ForeColor="#333333" />
                <HeaderStyle BackColor="#003366" Font-Bold="True" Font-Size="X-Small" ForeColor="White" HorizontalAlign="Left" />
                <AlternatingRowStyle BackColor="White" ForeColor="#284775" />
            </asp:GridView>
        </td>
    </tr>
</table>
<table id="tblDatabaseTrending" runat="server" cellpadding="5" cellspacing="0" width="100%">
    <tr><td bgcolor="#EBE7E7">Size Trends (MB)</td></tr>
    <tr><td>
        <asp:Chart ID="chtYear" runat="server" Width="800px" Height="300px">
            <Legends><asp:Legend Name="Legend1"></asp:Legend></Legends>
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
    <tr><td>
        <asp:Chart ID="chtMonth" runat="server" Width="800px" Height="300px">
            <Legends><asp:Legend Name="Legend1"></asp:Legend></Legends>
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
    <tr><td>
        <asp:Chart ID="chtDay" runat="server" Width="800px" Height="300px">
            <ChartAreas><asp:ChartArea Name="ChartArea1"></asp:ChartArea></ChartAreas>
        </asp:Chart>
    </td></tr>
</table>
</asp:Content>
