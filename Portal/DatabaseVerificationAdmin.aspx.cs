/*
 * On first load, the page counts the non-system databases for each primary contact email and shows
 * the counts in the grid gv; postbacks skip the query and the rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class DatabaseVerificationAdmin : System.Web.UI.Page
{
    /// <summary>
    /// Each page instance creates its database object from the "Application_Data" entry.
    /// </summary>
    private Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The NOT IN list leaves out SQL Server's system databases, so only user databases are
            // counted.
            DataSet dsVerification = db.ExecuteDataSet(CommandType.Text, "SELECT LOWER(PrimaryContactEmail) AS PrimaryContactEmail,Count(DatabaseName) AS DatabaseCount FROM [Database] WHERE DatabaseNAme NOT IN ('master', 'model','msdb','tempdb') GROUP BY PrimaryContactEMail Order By PrimaryContactEmail");
            gv.DataSource = dsVerification;
            gv.DataBind();
        }
    }
}
