public partial class DatabaseDetail
{
    protected global::System.Web.UI.WebControls.LinkButton btnUpdate;
    protected global::System.Web.UI.WebControls.LinkButton btnDelete;
    protected global::System.Web.UI.WebControls.Label lblInstanceName;
    protected global::System.Web.UI.WebControls.Label lblDatabaseName;
    protected global::System.Web.UI.WebControls.CheckBox chkIsAudited;
    protected global::System.Web.UI.WebControls.CheckBox chkIsSensitive;
    protected global::System.Web.UI.WebControls.TextBox txtPrimaryContactEMail;
    protected global::System.Web.UI.WebControls.HyperLink lnkSendEMail;
    protected global::System.Web.UI.WebControls.Label lblTotalSizeMB;
    protected global::System.Web.UI.WebControls.Label lblDataSizeMB;
    protected global::System.Web.UI.WebControls.Label lblLogSizeMB;
    protected global::System.Web.UI.WebControls.Label lblLastBackupFULL;
    protected global::System.Web.UI.WebControls.TextBox txtBackupFrequencyFULL;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected global::System.Web.UI.WebControls.Label lblLastBackupDIFF;
    protected global::System.Web.UI.WebControls.TextBox txtBackupFrequencyDIFF;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected global::System.Web.UI.WebControls.Label lblLastBackupLOG;
    protected global::System.Web.UI.WebControls.TextBox txtBackupFrequencyLOG;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected global::System.Web.UI.WebControls.Label lblRecoveryModel;
    protected global::System.Web.UI.WebControls.Label lblCompatibilityLevel;
    protected global::System.Web.UI.DataVisualization.Charting.Chart chtDay;
    protected global::System.Web.UI.DataVisualization.Charting.Chart chtMonth;
    protected global::System.Web.UI.DataVisualization.Charting.Chart chtYear;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblDatabaseTrending;
    protected global::System.Web.UI.WebControls.LinkButton btnAddNote;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblNotes;
    protected global::System.Web.UI.WebControls.SqlDataSource DS;
    protected global::System.Web.UI.WebControls.GridView gv;
}
