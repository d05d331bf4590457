/*
 * Shows two summary grids of SQL Server instances: one counts instances per version and service
 * pack, the other counts them per operating system version. Page_Load fills both grids only on the
 * first request, so on a postback the grids are shown again from view state.
 */
using System;
using System.Web;
using System.Web.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Schema;
using ASP;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Profile;
using System.Web.Security;

public class rptServicePack : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Resolved from the Application_Data connection setting each time a page object is created.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected System.Web.UI.WebControls.GridView gv;
    protected System.Web.UI.WebControls.GridView gv2;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Load the grid when the page first loads
        if (!IsPostBack)
        {
            Update();
        }
    }

    /// <summary>
    /// Runs both queries before binding either grid, so if either query throws, neither grid is
    /// bound.
    /// </summary>
    protected void Update()
    {


        Database myDB = DatabaseFactory.CreateDatabase("Application_Data");


        // LEFT(InstanceVersion,4) keys on the first four characters. For example, '10.50.1600'
        // gives '10.5', which maps to SQL Server 2008 R2, while '10.00.1600' gives '10.0', which
        // maps to 2008. Any other prefix shows as Unknown. Grouping is by the full version string,
        // so different builds of one release appear as separate rows.
        string strSqlStatement = "SELECT " +
        "CASE LEFT(InstanceVersion,4) " +
        "WHEN '7.00' THEN 'SQL Server 7.0' " +
        "WHEN '8.00' THEN 'SQL Server 2000' " +
        "WHEN '9.00' THEN 'SQL Server 2005' " +
        "WHEN '10.0' THEN 'SQL Server 2008' " +
        "WHEN '10.5' THEN 'SQL Server 2008 R2' " +
        "WHEN '11.0' THEN 'SQL Server 2012' " +
        "ELSE 'Unknown' " +
        "END AS 'InstanceVersion', InstanceServicePack, InstanceVersion AS InstanceBuild, Count(*) AS Total " +
        "FROM Instance i with (nolock) " +
        "GROUP BY i.InstanceVersion,InstanceServicePack " +
        "ORDER BY InstanceBuild DESC";

        // WITH (NOLOCK) reads without waiting on locks, so the counts may include uncommitted
        // changes.
        string strSqlStatement2 = "SELECT InstanceOSVersion, Count(*) AS Total " +
        "FROM Instance i with (nolock) " +
        "GROUP BY InstanceOSVersion " +
        "ORDER BY InstanceOSVersion DESC";

        DataSet ds = myDB.ExecuteDataSet(CommandType.Text, strSqlStatement);
        DataSet ds2 = myDB.ExecuteDataSet(CommandType.Text, strSqlStatement2);
        gv.DataSource = ds;
        gv.DataBind();

        gv2.DataSource = ds2;
        gv2.DataBind();
    }
}
