using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class InstanceSysProcesses : System.Web.UI.Page
{
    /// <summary>
    /// Both grids query the server behind the "Application_Data" connection entry.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");
    protected void Page_Load(object sender, EventArgs e)
    {
        // After the first load, each grid reloads only from its own link; the other keeps what it
        // last rendered.
        if (!IsPostBack)
        {
            GetProcessInfo();
            GetLocks();
        }
    }

    protected void GetProcessInfo()
    {
        // The grid has fixed bound columns, so sp_who2 must keep returning spid, blocked,
        // databasename and the rest by those names.
        DataSet ds = db.ExecuteDataSet(CommandType.Text, "exec sp_who2");
        gv.DataSource = ds;
        gv.DataBind();
    }
    protected void GetLocks()
    {
        // This grid generates its columns, so whatever syslockinfo returns is shown as is.
        DataSet ds = db.ExecuteDataSet(CommandType.Text, "select * from master.dbo.syslockinfo");
        gvLocks.DataSource = ds;
        gvLocks.DataBind();
    }
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        GetProcessInfo();
    }
    protected void btnRefreshLocks_Click(object sender, EventArgs e)
    {
       GetLocks();
    }
}
