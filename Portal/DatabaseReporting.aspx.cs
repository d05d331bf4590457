/*
 * Lets a user search a catalog of server instances or of databases joined to their instances,
 * picking which columns to show and which filters to apply. On the first request, Page_Load fills
 * the column pickers with fixed column names and the filter dropdowns with the distinct values now
 * in the Instance and [Database] tables. On every request it then shows each filter's inputs only
 * when that filter's checkbox is checked. btnSearch_Click builds a SELECT from the chosen columns
 * and checked filters, runs it through ExecuteStatement with named string parameters, and binds
 * the result to one of two grids. optSearchType_SelectedIndexChanged1 picks which search panel and
 * grid are visible.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Configuration;
using System.Text;
using System.Collections.Generic;
using System.Linq;


public partial class DatabaseReporting : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Created with each page object, so each request gets its own handle, built from the
    /// configured connection named "Application_Data"; every query on the page goes through it.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("Application_Data");

    /// <summary>
    /// Fills the lists once, then sets filter visibility on every request; it runs before
    /// btnSearch_Click, so the click sees visibility already matched to the checkboxes.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //Build select list
            SelectListInstance.Items.Add(new ListItem("BusinessCritical", "BusinessCritical"));
            // Each item's value is pasted verbatim into the instance SELECT list, so it must be a
            // column of the Instance table.
            SelectListInstance.Items.Add(new ListItem("BusinessCriticalLevel", "BusinessCriticalLevel"));
            SelectListInstance.Items.Add(new ListItem("InstanceDomainName", "InstanceDomainName"));
            SelectListInstance.Items.Add(new ListItem("InstanceShortDescription", "InstanceShortDescription"));
            SelectListInstance.Items.Add(new ListItem("InstanceCollation", "InstanceCollation"));
            SelectListInstance.Items.Add(new ListItem("InstanceOSVersion", "InstanceOSVersion"));
            SelectListInstance.Items.Add(new ListItem("InstanceEdition", "InstanceEdition"));
            SelectListInstance.Items.Add(new ListItem("InstanceVersion", "InstanceVersion"));
            SelectListInstance.Items.Add(new ListItem("InstanceServicePack", "InstanceServicePack"));
            SelectListInstance.Items.Add(new ListItem("InstanceMemory", "InstanceMemory"));
            SelectListInstance.Items.Add(new ListItem("InstanceProcessorArchitecture", "InstanceProcessorArchitecture"));
            SelectListInstance.Items.Add(new ListItem("InstanceProcessorName", "InstanceProcessorName"));
            SelectListInstance.Items.Add(new ListItem("InstanceCoreCount", "InstanceCoreCount"));
            SelectListInstance.Items.Add(new ListItem("InstanceIsClustered", "InstanceIsClustered"));
            SelectListInstance.Items.Add(new ListItem("IsVirtual", "IsVirtual"));
            SelectListInstance.Items.Add(new ListItem("InstanceLoginMode", "InstanceLoginMode"));
            SelectListInstance.Items.Add(new ListItem("InstanceMinMemory", "InstanceMinMemory"));
            SelectListInstance.Items.Add(new ListItem("InstanceMaxMemory", "InstanceMaxMemory"));
            SelectListInstance.Items.Add(new ListItem("DashboardActive", "DashboardActive"));
            SelectListInstance.Items.Add(new ListItem("LoadRepository", "LoadRepository"));
            SelectListInstance.Items.Add(new ListItem("InstancePortNumber", "InstancePortNumber"));
            SelectListInstance.Items.Add(new ListItem("LastSQLServerRestart", "LastSQLServerRestart"));
            SelectListInstance.Items.Add(new ListItem("PrimaryContactEmail", "PrimaryContactEmail"));
            SelectListInstance.Items.Add(new ListItem("TraceFlags", "TraceFlags"));
            SelectListInstance.Items.Add(new ListItem("SQLServerServiceAccount", "SQLServerServiceAccount"));
            SelectListInstance.Items.Add(new ListItem("SQLAgentServiceAccount", "SQLAgentServiceAccount"));

            // These two columns are preselected on the first load; InstanceName is not listed here
            // because btnSearch_Click always selects it.
            SelectListInstance.Items.FindByText("InstanceShortDescription").Selected = true;
            SelectListInstance.Items.FindByText("InstanceVersion").Selected = true;
            
            //Build select list
            SelectList.Items.Add(new ListItem("Total Size", "TotalSizeMB"));
            SelectList.Items.Add(new ListItem("DataSizeMB", "DataSizeMB"));
            SelectList.Items.Add(new ListItem("LogSizeMB", "LogSizeMB"));
            SelectList.Items.Add(new ListItem("DataSpaceUsedMB", "DataSpaceUsedMB"));
            SelectList.Items.Add(new ListItem("DataSpaceAvailableMB", "DataSpaceAvailableMB"));
            SelectList.Items.Add(new ListItem("DataSpaceAvailablePct", "DataSpaceAvailablePct"));
            SelectList.Items.Add(new ListItem("LogSpaceUsedMB", "LogSpaceUsedMB"));
            SelectList.Items.Add(new ListItem("LogSpaceAvailableMB", "LogSpaceAvailableMB"));
            SelectList.Items.Add(new ListItem("LogSpaceAvailablePct", "LogSpaceAvailablePct"));
            SelectList.Items.Add(new ListItem("IndexSpaceReservedMB", "IndexSpaceReservedMB"));
            SelectList.Items.Add(new ListItem("IndexSpaceUsedMB", "IndexSpaceUsedMB"));
            SelectList.Items.Add(new ListItem("LastBackupFULL", "LastBackupFULL"));
            SelectList.Items.Add(new ListItem("LastBackupDIFF", "LastBackupDIFF"));
            SelectList.Items.Add(new ListItem("LastBackupLOG", "LastBackupLOG"));
            SelectList.Items.Add(new ListItem("DatabaseStatus", "DatabaseStatus"));
            SelectList.Items.Add(new ListItem("IsReadOnly", "IsReadOnly"));
            SelectList.Items.Add(new ListItem("RecoveryModel", "RecoveryModel"));
            SelectList.Items.Add(new ListItem("AutoShrink", "AutoShrink"));
            SelectList.Items.Add(new ListItem("AutoUpdateStatistics", "AutoUpdateStatistics"));
            SelectList.Items.Add(new ListItem("AutoCreateStatistics", "AutoCreateStatistics"));
            SelectList.Items.Add(new ListItem("AutoClose", "AutoClose"));
            SelectList.Items.Add(new ListItem("Trustworthy", "Trustworthy"));
            SelectList.Items.Add(new ListItem("Collation", "Collation"));
            SelectList.Items.Add(new ListItem("CompatibilityLevel", "CompatibilityLevel"));
            SelectList.Items.Add(new ListItem("PageVerify", "PageVerify"));
            SelectList.Items.Add(new ListItem("IsSensitive", "IsSensitive"));
            SelectList.Items.Add(new ListItem("IsAudited", "IsAudited"));
            // Prefixed with d. because the database query joins [Instance], which also has a
            // PrimaryContactEmail column; the prefix picks the database's contact rather than the
            // instance's.
            SelectList.Items.Add(new ListItem("PrimaryContactEmail", "d.PrimaryContactEmail"));

                
            // Each filter dropdown lists only values already present in the table, one item per
            // distinct value. This runs only on the first request, so values added later appear
            // after a fresh page load.
            ddlInstanceDomainName.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(InstanceDomainName) FROM Instance");
            ddlInstanceDomainName.DataTextField = "InstanceDomainName";
            ddlInstanceDomainName.DataValueField = "InstanceDomainName";
            ddlInstanceDomainName.DataBind();

            ddlInstanceCollation.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(InstanceCollation) FROM Instance");
            ddlInstanceCollation.DataTextField = "InstanceCollation";
            ddlInstanceCollation.DataValueField = "InstanceCollation";
            ddlInstanceCollation.DataBind();

            ddlInstanceOSVersion.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(InstanceOSVersion) FROM Instance");
            ddlInstanceOSVersion.DataTextField = "InstanceOSVersion";
            ddlInstanceOSVersion.DataValueField = "InstanceOSVersion";
            ddlInstanceOSVersion.DataBind();

            ddlInstanceSQLVersion.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(InstanceVersion) FROM Instance");
            ddlInstanceSQLVersion.DataTextField = "InstanceVersion";
            ddlInstanceSQLVersion.DataValueField = "InstanceVersion";
            ddlInstanceSQLVersion.DataBind();

            ddlRecoveryModel.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(RecoveryModel)  FROM [Database]");
            ddlRecoveryModel.DataTextField = "RecoveryModel";
            ddlRecoveryModel.DataValueField = "RecoveryModel";
            ddlRecoveryModel.DataBind();

            ddlTrustworthy.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(Trustworthy) FROM [Database]");
            ddlTrustworthy.DataTextField = "Trustworthy";
            ddlTrustworthy.DataValueField = "Trustworthy";
            ddlTrustworthy.DataBind();

            ddlDatabaseCollation.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(Collation) FROM [Database]");
            ddlDatabaseCollation.DataTextField = "Collation";
            ddlDatabaseCollation.DataValueField = "Collation";
            ddlDatabaseCollation.DataBind();

            ddlDatabaseCompatibilityLevel.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(CompatibilityLevel) FROM [Database]");
            ddlDatabaseCompatibilityLevel.DataTextField = "CompatibilityLevel";
            ddlDatabaseCompatibilityLevel.DataValueField = "CompatibilityLevel";
            ddlDatabaseCompatibilityLevel.DataBind();

            ddlDatabasePageVerify.DataSource = db.ExecuteDataSet(CommandType.Text, "SELECT DISTINCT(PageVerify) FROM [Database]");
            ddlDatabasePageVerify.DataTextField = "PageVerify";
            ddlDatabasePageVerify.DataValueField = "PageVerify";
            ddlDatabasePageVerify.DataBind();

            // Matches the state optSearchType_SelectedIndexChanged1 sets when its first option is
            // selected, so the page opens on the instance search.
            tblSearchInstance.Visible = true;
            tblSearchDatabase.Visible = false;


        }
        // Cleared on every request so an earlier count does not stay on screen; btnSearch_Click,
        // which runs after this, writes the new count.
        lblResults.Text = "";

        // Each filter's label and input follow its Where checkbox, so unchecked filters are hidden
        // and btnSearch_Click also ignores their values.
        txtInstanceName1.Visible=WhereInstanceName1.Checked;
        lblInstanceNameLike.Visible=WhereInstanceName1.Checked;
        lbInstanceDomainNameEqual.Visible=WhereInstanceDomain.Checked;
        lblInstanceCollationEqual.Visible=WhereInstanceCollation.Checked;
        ddlInstanceCollation.Visible=WhereInstanceCollation.Checked;
        lblInstanceOSVersionEqual.Visible=WhereInstanceOSVersion.Checked;
        ddlInstanceOSVersion.Visible=WhereInstanceOSVersion.Checked;
        lblInstanceSQLVersionEqual.Visible=WhereInstanceSQLVersion.Checked;
        ddlInstanceSQLVersion.Visible=WhereInstanceSQLVersion.Checked;
        lblInstanceIsClusteredEqual.Visible=WhereInstanceIsClustered.Checked;
        rdoInstanceIsClustered.Visible=WhereInstanceIsClustered.Checked;
        lblInstanceIsVirtual.Visible=WhereInstanceIsVirtual.Checked;
        rdoInstanceIsVirtual.Visible=WhereInstanceIsVirtual.Checked;

        // The second block covers the database search panel; WhereAuto controls both the column
        // picker ddlAuto and the value picker rdoAuto.
        lblDatabaseInstanceNameLike.Visible=WhereInstanceName2.Checked;
        txtInstanceName2.Visible=WhereInstanceName2.Checked;
        ddlInstanceDomainName.Visible=WhereInstanceDomain.Checked;
        lblDatabaseNameLike.Visible=WhereDatabaseName.Checked;
        txtDatabaseName.Visible=WhereDatabaseName.Checked;
        ddlDatabaseSizeMB.Visible=WhereSizeMB.Checked;
        lblDatabaseSizeIs.Visible=WhereSizeMB.Checked;
        lblDatabaseRevoveryModelEqual.Visible=WhereRecoveryModel.Checked;
        ddlRecoveryModel.Visible=WhereRecoveryModel.Checked;
        lblDatabaseTrustworthyEqual.Visible=WhereTrustworthy.Checked;
        ddlTrustworthy.Visible=WhereTrustworthy.Checked;
        lblDatabaseCollationEqual.Visible=WhereDatabaseCollation.Checked;
        ddlDatabaseCollation.Visible=WhereDatabaseCollation.Checked;
        lblDatabaseCompatibiliyLevelEqual.Visible=WhereDatabaseCompatibilityLevel.Checked;
        ddlDatabaseCompatibilityLevel.Visible=WhereDatabaseCompatibilityLevel.Checked;
        lblDatabasePageVerify.Visible=WhereDatabasePageVerify.Checked;
        ddlDatabasePageVerify.Visible=WhereDatabasePageVerify.Checked;        
        lblAutoEqual.Visible=WhereAuto.Checked;
        ddlAuto.Visible=WhereAuto.Checked;
        rdoAuto.Visible=WhereAuto.Checked;
        ddlDatabaseSpaceAvailablePct.Visible=WhereFreeSpace.Checked;
        lblDatabaseSpaceAvailablePct.Visible=WhereFreeSpace.Checked;
        lblIsAudited.Visible=WhereDatabaseIsAudited.Checked;
        rdoIsAudited.Visible=WhereDatabaseIsAudited.Checked;
        lblIsSensitive.Visible=WhereDatabaseIsSensitive.Checked;
        rdoIsSensitive.Visible=WhereDatabaseIsSensitive.Checked;
        lblInstanceIsBusinessCritical.Visible = WhereInstanceIsBusinessCritical.Checked;
        rdoInstanceIsBusinessCritical.Visible = WhereInstanceIsBusinessCritical.Checked;
    }
    
    /// <summary>
    /// Runs for every created row, header and footer included, so each such row must have at least
    /// four cells. Hiding cells 2 and 3 keeps those columns in the bound data but leaves them out
    /// of the rendered grid.
    /// </summary>
    protected void gvResults_RowCreated(object sender, GridViewRowEventArgs e)
    {
        e.Row.Cells[2].Visible = false;
        e.Row.Cells[3].Visible = false;
    }
    /// <summary>
    /// Same approach for the instance grid: the second cell of every row, header included, is
    /// hidden, so every row needs at least two cells.
    /// </summary>
    protected void gvResultsInstanceSearch_RowCreated(object sender, GridViewRowEventArgs e)
    {
        e.Row.Cells[1].Visible = false;
    }

    /// <summary>
    /// Turns the statement into a text command and adds each dictionary entry as a string input
    /// parameter whose name is the key. Keys must match the placeholders written into the
    /// statement. With an empty dictionary the statement runs unchanged. All values are sent as
    /// strings, so comparisons with numeric or bit columns rely on the database converting them.
    /// </summary>
    private DataSet ExecuteStatement(string statement, Dictionary<string, string> parameters)
    {
        DbCommand command = db.GetSqlStringCommand(statement);
        foreach (KeyValuePair<string, string> parameter in parameters)
        {
            db.AddInParameter(command, parameter.Key, DbType.String, parameter.Value);
        }
        return db.ExecuteDataSet(command);
    }

    /// <summary>
    /// Builds one parameterized query from the chosen columns and checked filters, runs it, binds
    /// the grid for the current search type and shows the row count.
    /// </summary>
    protected void btnSearch_Click(object sender, ImageClickEventArgs e)
    {
        // Index 0 means instance search; any other index, including -1 when nothing is selected,
        // falls through to the database search.
        if (optSearchType.SelectedIndex == 0) //Instance Query
        {
            StringBuilder statement = new StringBuilder("SELECT InstanceName ");
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            
            foreach (System.Web.UI.WebControls.ListItem item in SelectListInstance.Items)
            {
                if(item.Selected)
                {
                    // The builder already holds "SELECT InstanceName ", so this test always passes
                    // and every chosen column gets a leading comma. With the two default columns
                    // the list reads "SELECT InstanceName , InstanceShortDescription,
                    // InstanceVersion".
                    if (statement.Length > 0)
                    {
                        statement.Append(", ");
                    }
                    statement.Append(item.Value);
                
                }
                
            }
            // "WHERE 1 = 1" lets every filter below begin with " AND" without tracking whether it
            // is the first condition. WITH(NOLOCK) reads without taking shared locks, so rows
            // being changed at that moment can show up.
            statement.Append(" FROM [Instance] WITH(NOLOCK) WHERE 1 = 1");
            
            if (WhereInstanceName1.Checked)
            {
                statement.Append(" AND [InstanceName] like @InstanceName");
                // Wrapping the text in % turns the LIKE into a contains match: "web" becomes
                // "%web%". Empty text gives "%%", which matches every non-null name.
                parameters.Add("@InstanceName", "%" + txtInstanceName1.Text.ToString() + "%");
            }
            if (WhereInstanceIsBusinessCritical.Checked)
            {
                statement.Append(" AND [BusinessCritical] = @BusinessCritical");
                // The selected value of each radio list is sent as a string; if none is selected
                // it is an empty string.
                parameters.Add("@BusinessCritical", rdoInstanceIsBusinessCritical.SelectedValue);
            }
            if (WhereInstanceCollation.Checked)
            {
                statement.Append(" AND [InstanceCollation] = @InstanceCollation");
                parameters.Add("@InstanceCollation", ddlInstanceCollation.SelectedValue.ToString());
            }
            if (WhereInstanceOSVersion.Checked)
            {
                statement.Append(" AND [InstanceOSVersion] = @InstanceOSVersion");
                parameters.Add("@InstanceOSVersion", ddlInstanceOSVersion.SelectedValue.ToString());
            }
            if (WhereInstanceSQLVersion.Checked)
            {
                statement.Append(" AND [InstanceVersion] = @InstanceVersion");
                parameters.Add("@InstanceVersion", ddlInstanceSQLVersion.SelectedValue.ToString());
            }
            if (WhereInstanceIsClustered.Checked)
            {
                statement.Append(" AND [InstanceIsClustered] = @InstanceIsClustered");
                parameters.Add("@InstanceIsClustered", rdoInstanceIsClustered.SelectedValue);
            }
            if (WhereInstanceIsVirtual.Checked)
            {
                statement.Append(" AND [IsVirtual] = @IsVirtual");
                parameters.Add("@IsVirtual", rdoInstanceIsVirtual.SelectedValue.ToString());
            }

            // The instance results are kept in session under "dsInstanceList", and the grid is
            // bound from that session entry rather than from the local variable.
            DataSet ds = ExecuteStatement(statement.ToString(), parameters);
            Session["dsInstanceList"] = ds;
            gvResultsInstanceSearch.DataSource = Session["dsInstanceList"];
            gvResultsInstanceSearch.DataBind();
            // GridView.Rows holds only the rows rendered on the current page, so with paging on
            // this counts one page rather than all matches.
            lblResults.Text = "Results Found: " + gvResultsInstanceSearch.Rows.Count.ToString();
            
        }


        else //Database Query
        {
            // Instance and database names are always returned; chosen columns are appended after
            // them the same way as in the instance branch.
            StringBuilder statement = new StringBuilder("SELECT i.InstanceName, DatabaseName ");
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (System.Web.UI.WebControls.ListItem item in SelectList.Items)
            {
                if(item.Selected)
                {
                    if (statement.Length > 0)
                    {
                        statement.Append(", ");
                    }
                    statement.Append(item.Value);
                }
            }


            // Each database row is matched to its instance by name. A database whose InstanceName
            // has no row in [Instance] is left out by the inner join.
            statement.Append(" FROM [Database] d with(nolock) INNER JOIN [Instance] i with(nolock) on i.Instancename = d.InstanceName WHERE 1 = 1 ");
            if (WhereInstanceName2.Checked)
            {
                statement.Append(" AND i.InstanceName like @InstanceName");
                // Same contains match as the instance search; the key "@InstanceName" can repeat
                // because only one branch runs per click.
                parameters.Add("@InstanceName", "%" + txtInstanceName2.Text.ToString() + "%");
            }
            if (WhereDatabaseName.Checked)
            {
                statement.Append(" AND [DatabaseName] like @DatabaseName");
                parameters.Add("@DatabaseName", "%" + txtDatabaseName.Text.ToString() + "%");
            }
            if (WhereSizeMB.Checked)
            {
                // The selected value is added straight to the statement text rather than as a
                // parameter, so each option's value must be a complete comparison to follow
                // [TotalSizeMB].
                statement.Append(" AND [TotalSizeMB] " + ddlDatabaseSizeMB.SelectedValue.ToString());
            }
            if (WhereRecoveryModel.Checked)
            {
                statement.Append(" AND RecoveryModel = @RecoveryModel");
                parameters.Add("@RecoveryModel", ddlRecoveryModel.SelectedValue.ToString());
            }
            if (WhereTrustworthy.Checked)
            {
                statement.Append(" AND Trustworthy = @Trustworthy");
                parameters.Add("@Trustworthy", ddlTrustworthy.SelectedValue.ToString());
            }
            if (WhereDatabaseCollation.Checked)
            {
                statement.Append(" AND Collation = @Collation");
                parameters.Add("@Collation", ddlDatabaseCollation.SelectedValue.ToString());
            }
            if (WhereDatabaseCompatibilityLevel.Checked)
            {
                statement.Append(" AND CompatibilityLevel = @CompatibilityLevel");
                parameters.Add("@CompatibilityLevel", ddlDatabaseCompatibilityLevel.SelectedValue.ToString());
            }
            if (WhereDatabasePageVerify.Checked)
            {
                statement.Append(" AND PageVerify = @PageVerify");
                parameters.Add("@PageVerify", ddlDatabasePageVerify.SelectedValue.ToString());
            }
            if (WhereAuto.Checked)
            {
                // Here the selected value becomes the column name in the statement text, and only
                // the value compared against it goes in as a parameter.
                statement.Append(" AND " + ddlAuto.SelectedValue.ToString() + " = @AutoValue");
                parameters.Add("@AutoValue", rdoAuto.SelectedValue.ToString());
            }
            if (WhereFreeSpace.Checked)
            {
                // Keeps databases whose free data space is at or below the chosen percentage: with
                // 10 selected, a database at 8 is kept and one at 12 is dropped.
                statement.Append(" AND DataSpaceAvailablePct <= @DataSpaceAvailablePct");
                parameters.Add("@DataSpaceAvailablePct", ddlDatabaseSpaceAvailablePct.SelectedValue.ToString());
            }
            if (WhereDatabaseIsSensitive.Checked)
            {
                statement.Append(" AND IsSensitive = @IsSensitive");
                parameters.Add("@IsSensitive", rdoIsSensitive.SelectedValue.ToString());
            }
            if (WhereDatabaseIsAudited.Checked)
            {
                statement.Append(" AND IsAudited = @IsAudited");
                parameters.Add("@IsAudited", rdoIsAudited.SelectedValue.ToString());
            }

            DataSet ds = ExecuteStatement(statement.ToString(), parameters);

            // Unlike the instance results, these are bound directly and not kept in session.
            gvResults.DataSource = ds;
            gvResults.DataBind();
            lblResults.Text = "Results Found: " + gvResults.Rows.Count.ToString();
        }
    }
 
    /// <summary>
    /// Item 0 stands for instance search and item 1 for database search, so the list needs at least
    /// two items. Each panel and its results grid are shown or hidden together.
    /// </summary>
    protected void optSearchType_SelectedIndexChanged1(object sender, EventArgs e)
    {
        tblSearchInstance.Visible = optSearchType.Items[0].Selected;
        tblSearchDatabase.Visible = optSearchType.Items[1].Selected;
        gvResultsInstanceSearch.Visible = optSearchType.Items[0].Selected;
        gvResults.Visible = optSearchType.Items[1].Selected;
    }
}
