/*
 * Shows the live processes and locks of the SQL Server instance named by the InstanceName query
 * string value in two grids. On the first load both grids are filled, and each refresh button
 * re-queries only its own grid. LoadGrid and LoadGridLocks each open their own connection to that
 * instance's master database through GetConnectionString and close it in a finally block.
 * GetProcessInfo and GetLocks fill the same grids from the configured Application_Data database
 * through the Enterprise Library instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class InstanceSysProcesses : System.Web.UI.Page
{
    /// <summary>
    /// Created with each page instance. In this file only GetProcessInfo and GetLocks use it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the reload, so a button click re-queries only the grid its handler loads.
        if (!IsPostBack)
        {
            LoadGrid();
            LoadGridLocks();
        }
    }

    private string GetConnectionString()
    {
        System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
        // Without an InstanceName value, QueryString gives null and ToString throws a
        // NullReferenceException before any connection is made.
        builder.DataSource = Request.QueryString["InstanceName"].ToString();
        builder.InitialCatalog = "master";
        // Integrated security logs in as the Windows identity running the request, so what the
        // grids can read depends on that account's rights on the instance.
        builder.IntegratedSecurity = true;
        // With pooling off, Close really ends the session on the server, so no idle connection
        // stays behind for each instance visited.
        builder.Pooling = false;
        return builder.ConnectionString;
    }
    
    protected void LoadGrid()
    {
        //Fill grid with sysprocesses
        System.Data.SqlClient.SqlConnection con;
        con = new System.Data.SqlClient.SqlConnection(GetConnectionString());
        // Open is outside the try: if it fails there is nothing to close, and if Fill fails the
        // finally closes the connection.
        con.Open();
        System.Data.SqlClient.SqlDataAdapter da;
        // The inner join drops processes whose dbid has no sysdatabases row. The blocked column
        // holds the spid of the blocking process, or 0 when the process is not blocked.
        da = new System.Data.SqlClient.SqlDataAdapter("select p.spid,p.blocked,d.name as databasename,p.cpu,p.physical_io,p.memusage,p.waittime,REPLACE(p.hostname,':','-') as hostname,p.loginame from master.dbo.sysprocesses p INNER JOIN master.dbo.sysdatabases d on p.dbid = d.dbid", con);
        DataSet ds = new DataSet();
        try
        {
            // The rows go into a table named data. The grid is bound to the whole DataSet and
            // shows that first table.
            da.Fill(ds,"data");
            //bind the DataGrid
            gv.DataSource = ds;
            gv.DataBind();
        }
        finally
        {
            con.Close();
        }
    }
    
    protected void LoadGridLocks()
    {
        //Fill grid with lock information
        System.Data.SqlClient.SqlConnection con;
        con = new System.Data.SqlClient.SqlConnection(GetConnectionString());
        con.Open();
        System.Data.SqlClient.SqlDataAdapter da;
        // Lock mode codes map to names through the first CASE, so a req_mode of 5 shows as 'X
        // (Exclusive)'. A code of 0 or one outside 1 to 21 gives NULL. The rsc_type codes map the
        // same way through the second CASE. Each row also carries the server's current time as
        // asOfDate.
        da = new System.Data.SqlClient.SqlDataAdapter("select getdate() 'asOfDate'," +
            "req_spid as 'spid'," +
            "\tdb_name(rsc_dbid) as 'database'," +
            "object_name(rsc_objid) as 'object'," +
            "case req_mode " +
            "when 0 then NULL " +
            "when 1 then 'Sch-S (Schema stability)' " +
            "when 2 then 'Sch-M (Schema modification)' " +
            "when 3 then 'S (Shared)' " +
            "when 4 then 'U (Update)' " +
            "when 5 then 'X (Exclusive)'" +
            "when 6 then 'IS (Intent Shared)' " +
            "when 7 then 'IU (Intent Update)' " +
            "when 8 then 'IX (Intent Exclusive)' " +
            "when 9 then  'SIU (Shared Intent Update)' " +
            "when 10 then  'SIX (Shared Intent Exclusive)' " +
            "when 11 then  'UIX (Update Intent Exclusive)' " +
            "when 12 then  'BU. Used by bulk operations.' " +
            "when 13 then  'RangeS_S (Shared Key-Range and Shared Resource lock)' " +
            "when 14 then  'RangeS_U (Shared Key-Range and Update Resource lock)'" +
            "when 15 then  'RangeI_N (Insert Key-Range and Null Resource lock)' " +
            "when 16 then  'RangeI_S' " +
            "when 17 then  'RangeI_U' " +
            "when 18 then  'RangeI_X' " +
            "when 19 then  'RangeX_S' " +
            "when 20 then  'RangeX_U' " +
            "when 21 then  'RangeX_X' " +
            "end as 'lockType', " +
            "case rsc_type " +
            "when 1 then 'Resource (not used)' " +
            "when 2 then 'Database' " +
            "when 3 then 'File' " +
            "when 4 then 'Index' " +
            "when 5 then 'Table'\t" +
            "when 6 then 'Page' " +
            "when 7 then 'Key' " +
            "when 8 then 'Extent' " +
            "when 9 then 'RID (Row ID)' " +
            "when 10 then 'Application' " +
            "end as 'resourceType' " +
            "from master..syslockinfo",con);
        DataSet ds = new DataSet();
        try
        {
            da.Fill(ds,"data");
            //bind the DataGrid
            gvLocks.DataSource = ds;
            gvLocks.DataBind();
        }
        finally
        {
            con.Close();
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
    /// <summary>
    /// Only the process grid is re-queried; the locks grid keeps what it showed before.
    /// </summary>
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        LoadGrid();
    }
    
    /// <summary>
    /// Only the locks grid is re-queried; the process grid keeps what it showed before.
    /// </summary>
    protected void btnRefreshLocks_Click(object sender, EventArgs e)
    {
        LoadGridLocks();
    }
}
