/*
 * Shows one monitored SQL Server instance, named by the InstanceName query-string value, and lets
 * administrators edit, reload or delete it. On first load, Page_Load locks the controls for
 * non-administrators, fills the criticality list and then calls BindData. BindData reads the
 * Instance row, drive space and database sizes from the repository through the shared db field. It
 * then connects straight to the instance's msdb to list SQL Agent jobs. The four View/Hide buttons
 * use their own text as state, so only one detail section is open at a time.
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
using System.Net.Mail;
using System.Data.SqlClient;

public partial class InstanceDetail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Repository database built from the "Application_Data" connection name; every handler except
    /// lnkUpdate_Click reads and writes through it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request; postbacks keep the bound values and visibility
        // that were set here.
        if (!Page.IsPostBack)
        {
            // If an Administrator is logged in then allow delete and data load features
            // for everyone they will have Read only view
            btnDelete.Attributes.Add("OnCLick", "return confirm('Are you sure you want to delete this Instance and all associated databases from the repository?');");
            lnkUpdate.Attributes.Add("OnCLick", "return confirm('Are you sure you want to Update this Instance?');");

            // Configure the system processes navigation URL
            lnkViewSystemProcesses.NavigateUrl = "~/InstanceSysProcesses.aspx?InstanceName=" + Request.QueryString["InstanceName"].ToString();
            lnkAddNote.NavigateUrl = "~/AddInstanceNote.aspx?InstanceName=" + Request.QueryString["InstanceName"].ToString();
            
            // Convert.ToBoolean of a missing session value gives false, so a session without the
            // flag gets the read-only view.
            if(!Convert.ToBoolean(Session["sAdministrator"]))
            {
                btnDelete.Visible = false;
                btnLoadRepository.Visible = false;
                btnLoadRepository.Visible = false;
                lnkUpdate.Visible = false;
                lnkAddNote.Visible = false;
                lnkSendEMail.Visible = false;
                GridView1.Enabled = false;
                ddlBusinessCriticalLevel.Enabled = false;
                txtBusinessCriticalReason.Enabled = false;
                chkboxBusinessCritical.Enabled = false;
                chkboxDashBoardMonitored.Enabled = false;
                chkboxLoadIntoRepository.Enabled = false;
                txtPrimaryContactEMail.Enabled = false;
                txtBusinessCriticalReason.Enabled = false;
                txtPrimaryContactEMail.Enabled = false;
                txtShortDescription.Enabled = false;
            }

            // The list is bound before BindData because BindData selects the stored level from
            // these items.
            DbCommand dbCommandBusinessCriticalLevel = db.GetSqlStringCommand("SELECT BusinessCriticalLevel, BusinessCriticalResponse FROM InstanceBusinessCriticalLevel");
            DataSet datasetBusinessCriticalLevel = db.ExecuteDataSet(dbCommandBusinessCriticalLevel);
            ddlBusinessCriticalLevel.DataSource = datasetBusinessCriticalLevel;
            ddlBusinessCriticalLevel.DataTextField = "BusinessCriticalResponse";
            ddlBusinessCriticalLevel.DataValueField = "BusinessCriticalLevel";
            ddlBusinessCriticalLevel.DataBind();

            BindData();

            // Built after BindData because it reads the contact address and instance name that
            // BindData puts in the textboxes.
            lnkSendEMail.NavigateUrl = "~/SendEMail.aspx?" + "TO=" 
                + txtPrimaryContactEMail.Text.ToString() + "&" + "TYPE=INSTANCE&" 
                + "Instance=" + txtInstanceName.Text.ToString() + "&" + "Database=NULL";

            // All four detail sections start collapsed, with every toggle button reading "View".
            this.HideAllDiv();
        }
    }
    protected void BindData()
    { 
        string strSqlBase = "SELECT * FROM Instance "
               + "WHERE InstanceName = @InstanceName";

        DbCommand dbCommandIBase = db.GetSqlStringCommand(strSqlBase);
        // Every repository query on this page is keyed by the query-string name, which must be
        // present, or ToString throws.
        db.AddInParameter(dbCommandIBase, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        DataSet dsIBase = db.ExecuteDataSet(dbCommandIBase);
        // select the top one record from the Instance
        DataRow drBase = dsIBase.Tables[0].Rows[0];

        // Rows[0] needs an Instance row with this name; an empty result throws here.
        txtInstanceName.Text = drBase["InstanceName"].ToString();
        txtShortDescription.Text = drBase["InstanceShortDescription"].ToString();
        txtPrimaryContactEMail.Text = drBase["PrimaryContactEMail"].ToString();
        // Bit columns come back as bool, whose text "True"/"False" Convert.ToBoolean parses back.
        chkboxDashBoardMonitored.Checked = Convert.ToBoolean(drBase["DashboardActive"].ToString());
        chkboxLoadIntoRepository.Checked = Convert.ToBoolean(drBase["LoadRepository"].ToString());
        chkboxBusinessCritical.Checked = Convert.ToBoolean(drBase["BusinessCritical"].ToString());
        txtBusinessCriticalReason.Text = drBase["BusinessCriticalReason"].ToString();

        // The reason and level controls are shown only for critical instances, matching
        // chkboxBusinessCritical_CheckedChanged.
        if (chkboxBusinessCritical.Checked == true)
        {
            txtBusinessCriticalReason.Visible=true;
            lblBusinessCriticalReason.Visible=true;
            lblBusinsessCriticalLevel.Visible = true;
            ddlBusinessCriticalLevel.Visible = true;
        }
        else
        {
            txtBusinessCriticalReason.Visible = false;
            lblBusinessCriticalReason.Visible = false;
            lblBusinsessCriticalLevel.Visible = false;
            ddlBusinessCriticalLevel.Visible = false;
        }
        

        if (chkboxBusinessCritical.Checked == true)
        {
            // Marks the list item whose value equals the stored level; this works because
            // Page_Load bound the list before calling BindData.
            ddlBusinessCriticalLevel.Items.FindByValue(drBase["BusinessCriticalLevel"].ToString()).Selected = true;
        }

        // Get Config Data 
        DbCommand dbCommandInstanceConfig = db.GetSqlStringCommand("SELECT * FROM Instance with (nolock)  " 
            + "WHERE InstanceName = @InstanceName");
        db.AddInParameter(dbCommandInstanceConfig, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        DataSet dsInstanceConfig = db.ExecuteDataSet(dbCommandInstanceConfig);
        // Reads the same Instance row again under NOLOCK to fill the read-only configuration
        // labels, which lnkUpdate_Click never writes back.
        DataRow drInstanceConfig = dsInstanceConfig.Tables[0].Rows[0];

        lblInstanceDomainName.Text = drInstanceConfig["InstanceDomainName"].ToString();
        lblPortNumber.Text = drInstanceConfig["InstancePortNumber"].ToString();
        lblEdition.Text = drInstanceConfig["InstanceEdition"].ToString();
        lblVersion.Text = drInstanceConfig["InstanceVersion"].ToString();
        lblProductLevel.Text = drInstanceConfig["InstanceServicePack"].ToString();
        lblCollation.Text = drInstanceConfig["InstanceCollation"].ToString();
        lblSQLLoginMode.Text = drInstanceConfig["InstanceLoginMode"].ToString();
        lblOSVersion.Text = drInstanceConfig["InstanceOSVersion"].ToString();
        lblArchitecture.Text = drInstanceConfig["InstanceProcessorArchitecture"].ToString();
        lblMemory.Text = drInstanceConfig["InstanceMemory"].ToString();
        lblMinMemory.Text = drInstanceConfig["InstanceMinMemory"].ToString();
        lblMaxMemory.Text = drInstanceConfig["InstanceMaxMemory"].ToString();
        lblTraceFlags.Text = drInstanceConfig["TraceFlags"].ToString();
        lblSQLServerServiceAccount.Text = drInstanceConfig["SQLServerServiceAccount"].ToString ();
        lblSQLAgentServiceAccount.Text = drInstanceConfig["SQLAgentServiceAccount"].ToString ();


        // Compared to bool text; a NULL becomes an empty string and falls through to "Unknown".
        if (drInstanceConfig["InstanceIsClustered"].ToString() == "True")
        {
            lblIsClustered.Text = "True, This instance is clustered";
        }
        else if (drInstanceConfig["InstanceIsClustered"].ToString() == "False")
        {
            lblIsClustered.Text = "False, This instance is not clustered";
        }
        else
        {
            lblIsClustered.Text = "Unknown";
        }

        // This column is compared to the digit text "1"/"0", not "True"/"False"; anything else,
        // NULL included, shows "Unknown".
        if (drInstanceConfig["isVirtual"].ToString() == "1")
        {
            lblIsVirtual.Text = "True, This instance is virtualized";
        }
        else if (drInstanceConfig["isVirtual"].ToString() == "0")
        {
            lblIsVirtual.Text = "False, This instance is physical";
        }
        else
        {
            lblIsVirtual.Text = "Unknown";
        }

        // Drive space usage
        string dsdbsql;
        dsdbsql = "SELECT DriveName,DriveSizeGB,DriveFreeSpaceGB,DriveFreeSpacePct FROM DriveSpaceUsage " +
             "Where InstanceName = @InstanceName";
        DbCommand dbCommandDrive = db.GetSqlStringCommand(dsdbsql);
        db.AddInParameter(dbCommandDrive, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        DataSet ds = db.ExecuteDataSet(dbCommandDrive);
        // The grid binds to the first table of the DataSet, the drive rows for this instance.
        gvDriveSpaceUsage.DataSource = ds;
        gvDriveSpaceUsage.DataBind();

        // Database storage 
        DbCommand dbCommandBase = db.GetSqlStringCommand("SELECT InstanceName,DatabaseName,TotalSizeMB,DataSizeMB,LogSizeMB,"
            + "DataSpaceUsedMB,DataSpaceAvailableMB,DataSpaceAvailablePct,LastBackupFULL,LastBackupDIFF,LastBackupLOG,DatabaseStatus,"
            + "CreateDate FROM [Database] "
            + "Where InstanceName = @InstanceName");
        db.AddInParameter(dbCommandBase, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        DataSet dsBase = db.ExecuteDataSet(dbCommandBase);
        // Per-database sizes and last-backup columns for this instance.
        gv.DataSource = dsBase;
        gv.DataBind();

        // SQL Agent Jobs 
        try
        {
            // Connects to the monitored instance itself, using its name as the server and the
            // process's Windows identity. Pooling is off, so the physical connection closes with
            // the using block.
            using (SqlConnection BuildConnection = new SqlConnection("server=" + txtInstanceName.Text.ToString() + ";database=msdb;Integrated Security=SSPI;Pooling=False"))
            {
                BuildConnection.Open();

                // Every row carries the instance name as its first column. last_run_date is
                // reordered from yyyymmdd into mm/dd/yyyy, and last_run_time and last_run_duration
                // are left-padded to six digits and split into hh:mm:ss. For example, 93005
                // becomes "093005" and then "09:30:05". Outcome codes 0–5 become words. The LEFT
                // JOIN keeps jobs with no sysjobservers row, whose last-run columns come out NULL.
                SqlDataAdapter daJobs = new SqlDataAdapter("SELECT @InstanceName as 'InstanceName', j.job_id,j.[name] as jobname, CASE [enabled] WHEN 1 THEN 'enabled' ELSE 'disabled' END AS 'enabled',"
                    + "SUBSTRING(CAST(last_run_date AS CHAR(8)),5,2) + '/' + RIGHT(CAST(last_run_date AS CHAR(8)),2) + '/' + LEFT(CAST(last_run_date AS CHAR(8)),4)+' '+"
                    + "LEFT(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),3,2) + ':' + "
                    + "RIGHT(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),2) AS 'lastrun',CASE last_run_outcome When 0 THEN 'Failed' WHEN 1 THEN 'Succeeded' When 2 THEN 'Retry' "
                    + "WHEN 3 THEN 'Canceled' WHEN 4 THEN 'In-Progress' WHEN 5 THEN 'Unknown' END AS 'status', "
                    + "LEFT(RIGHT('000000' + CAST(last_run_duration AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(last_run_duration AS VARCHAR(10)),6),3,2) + ':' + "
                    + "RIGHT(RIGHT('000000' + CAST(last_run_duration AS VARCHAR(10)),6),2) AS 'duration' "
                    + "FROM msdb..sysjobs j LEFT JOIN sysjobservers s on j.job_id = s.job_id " +
                    "ORDER BY j.[name]", BuildConnection);
                daJobs.SelectCommand.Parameters.AddWithValue("@InstanceName", txtInstanceName.Text.ToString());

                DataSet myDataSet = new DataSet();

                // The connection is already open, so Fill leaves it open; the using block closes
                // it.
                daJobs.Fill(myDataSet, "data");

                gvJobs.DataSource = myDataSet;
                gvJobs.DataBind();

                BuildConnection.Close();
            }
        }
        catch
        {
            divJobs.Visible = false;
            MessageBox.Show("Unable to connect to " + txtInstanceName.Text.ToString() + ".  Verify that the instance is running.");
        }
    }
    /// <summary>
    /// Colours a job row red when its translated status is "Failed"; header and footer rows are
    /// skipped.
    /// </summary>
    protected void gvJobs_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Retrieve the state value for the current row
            String state = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "status"));

            if (state == "Failed")
            {
                e.Row.BackColor = System.Drawing.Color.Red;
            }
        }

    }
    /// <summary>
    /// Saves the editable fields to the Instance row named in the query string, then calls BindData
    /// so the page shows the stored values. BindData also re-runs the msdb job query.
    /// </summary>
    protected void lnkUpdate_Click(Object sender, EventArgs e)
    {
        // A local Database from the same connection name shadows the field inside this handler.
        Database db = DatabaseFactory.CreateDatabase("Application_Data");
        string strBusinessCrLevel;
        string strBusinessCritReason;

        // When the instance is not critical, the level and reason are stored as empty strings,
        // whatever the hidden controls still hold.
        if (chkboxBusinessCritical.Checked == true)
        {
            strBusinessCrLevel = ddlBusinessCriticalLevel.SelectedItem.Value.ToString();
            strBusinessCritReason = txtBusinessCriticalReason.Text.ToString();
        }
        else
        {
            strBusinessCrLevel = "";
            strBusinessCritReason = "";
        }

        DbCommand dbCommand = db.GetSqlStringCommand("UPDATE Instance "
            + "SET InstanceShortDescription = @InstanceShortDescription"
            + ",  LoadRepository = @LoadRepository"
            + ",  DashboardActive = @DashboardActive"
            + ",  BusinessCritical = @BusinessCritical"
            + ",  BusinessCriticalReason = @BusinessCriticalReason"
            + ",  BusinessCriticalLevel = @BusinessCriticalLevel"
            + ",  PrimaryContactEMail = @PrimaryContactEMail"
            + ",  LastUpdated = @LastUpdated"
            + " WHERE InstanceName = @InstanceName");
        db.AddInParameter(dbCommand, "@InstanceShortDescription", DbType.String, txtShortDescription.Text);
        db.AddInParameter(dbCommand, "@LoadRepository", DbType.Boolean, chkboxLoadIntoRepository.Checked);
        db.AddInParameter(dbCommand, "@DashboardActive", DbType.Boolean, chkboxDashBoardMonitored.Checked);
        db.AddInParameter(dbCommand, "@BusinessCritical", DbType.Boolean, chkboxBusinessCritical.Checked);
        db.AddInParameter(dbCommand, "@BusinessCriticalReason", DbType.String, strBusinessCritReason.ToString());
        db.AddInParameter(dbCommand, "@BusinessCriticalLevel", DbType.String, strBusinessCrLevel.ToString());
        db.AddInParameter(dbCommand, "@PrimaryContactEMail", DbType.String, txtPrimaryContactEMail.Text.ToString());
        // LastUpdated is the web server's local time.
        db.AddInParameter(dbCommand, "@LastUpdated", DbType.DateTime, DateTime.Now);
        db.AddInParameter(dbCommand, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        db.ExecuteNonQuery(dbCommand);

        this.BindData();
    }
    protected void btnLoadRepository_Click(object sender, EventArgs e)
    {
        // Calls the two Utility routines in this order for the displayed instance, then rebinds
        // the page from the repository.
        Utility.LoadRepository(txtInstanceName.Text.ToString());
        Utility.LoadInstanceStatus(txtInstanceName.Text.ToString());
        this.BindData();

    }
    /// <summary>
    /// Removes the instance and its related rows from the repository, mails the DBA list and
    /// returns to the dashboard. All eight Config values and the four time-zone lookups run before
    /// any delete. A missing Config row (ExecuteScalar null) or an unknown zone id therefore throws
    /// while nothing has been removed yet.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Get global time zone configurations 
        string time1DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string time2DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string time3DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string time4DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string time1TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string time2TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string time3TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string time4TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // Convert the current time to the configured time zones
        DateTimeOffset currentTime = DateTimeOffset.Now;
        // Each configured zone gives the moment of deletion as that zone's local clock time for
        // the mail.
        DateTimeOffset time1 = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(time1TimeZoneID.ToString()));
        DateTimeOffset time2 = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(time2TimeZoneID.ToString()));
        DateTimeOffset time3 = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(time3TimeZoneID.ToString()));
        DateTimeOffset time4 = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(time4TimeZoneID.ToString()));

        // Delete Database
        DbCommand cmdDelDB = db.GetSqlStringCommand("DELETE FROM [Database] WHERE InstanceName = @InstanceName");
        db.AddInParameter(cmdDelDB, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelDB);

        // Delete Database files
        DbCommand cmdDelFile = db.GetSqlStringCommand("DELETE FROM [DatabaseFile] WHERE InstanceName = @InstanceName");
        db.AddInParameter(cmdDelFile, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelFile);

        // Delete logins
        DbCommand cmdDelLogin = db.GetSqlStringCommand("DELETE FROM [LOGIN_SQL] WHERE InstanceName = @InstanceName");
        db.AddInParameter(cmdDelLogin, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelLogin);

        // Delete Instance
        DbCommand cmdDelInstance = db.GetSqlStringCommand("DELETE FROM [Instance] WHERE InstanceName = @InstanceName");
        db.AddInParameter(cmdDelInstance, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelInstance);

        // Delete Instance Notes
        DbCommand cmdDelInstanceNote = db.GetSqlStringCommand("DELETE FROM [InstanceNote] WHERE InstanceName = @InstanceName");
        db.AddInParameter(cmdDelInstanceNote, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelInstanceNote);

        // Delete Alerts
        DbCommand cmdDelAlerts = db.GetSqlStringCommand("DELETE FROM [Alert] WHERE AlertInstanceName = @InstanceName");
        db.AddInParameter(cmdDelAlerts, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        db.ExecuteNonQuery(cmdDelAlerts);


        try
        {
            // send a message
            System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();

            // Recipients come from Utility.DBANotificationEMailString.
            msg.To.Add(Utility.DBANotificationEMailString());
            msg.Subject = "DBA Alert: " + txtInstanceName.Text.ToString() + " Instance Deleted";
            // PadRight(13) aligns the four zone labels into a column; time.DateTime prints the
            // local clock time without its offset. A missing sFullUserName session value throws
            // here and goes to the catch.
            msg.Body = "----------------------------------------------------- \r\n       Alert   : Instance Deleted \r\n" + "-----------------------------------------------------" + " \r\n SQL Instance  : " + txtInstanceName.Text.ToString() + " \r\n  " + "\r\n----------------------------------------------------- \r\n Actioned By   : " + Session["sFullUserName"].ToString() + " \r\n" + "----------------------------------------------------- \r\n " + time1DisplayName.ToString().PadRight(13) + " : " + time1.DateTime.ToString() + " \r\n " + time2DisplayName.ToString().PadRight(13) + " : " + time2.DateTime.ToString() + " \r\n " + time3DisplayName.ToString().PadRight(13) + " : " + time3.DateTime.ToString() + " \r\n " + time4DisplayName.ToString().PadRight(13) + " : " + time4.DateTime.ToString() + " \r\n" + "-----------------------------------------------------" + " \r\nEND OF MESSAGE \r\n";


            // The parameterless SmtpClient takes host and sender settings from the application's
            // mail configuration.
            SmtpClient client = new SmtpClient();
            client.Send(msg);
        }
        catch
        {
            Response.Redirect("~/Dashboard.aspx");
        }
        Response.Redirect("~/Dashboard.aspx", true);
    }

    /// <summary>
    /// Collapses every section and resets all toggle texts to "View"; it is the shared starting
    /// state for the toggles below.
    /// </summary>
    protected void HideAllDiv()
    {
        divJobs.Visible = false;
        DivDriveUsage.Visible = false;
        DivDatabases.Visible = false;
        DivConfiguration.Visible = false;

        btnViewJobs.Text = "View";
        btnViewConfiguration.Text = "View";
        btnDriveUsage.Text = "View";
        btnViewDatabases.Text = "View";
    }
    /// <summary>
    /// "Hide" on this button means its section is open, so a click closes every section. Otherwise
    /// the click opens this section, closes the other three and sets their buttons back to "View".
    /// The other three toggle handlers follow the same pattern for their own sections.
    /// </summary>
    protected void btnViewConfiguration_Click(object sender, EventArgs e)
    {
        if (btnViewConfiguration.Text == "Hide")
        {
            btnViewConfiguration.Text = "View";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivDatabases.Visible = false;
            DivConfiguration.Visible = false;
        }
        else
        {
            DivConfiguration.Visible = true;
            btnViewConfiguration.Visible = true;
            btnViewConfiguration.Text = "Hide";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivDatabases.Visible = false;

            btnViewJobs.Text = "View";
            btnDriveUsage.Text = "View";
            btnViewDatabases.Text = "View";
        }
    }
    /// <summary>
    /// Same toggle pattern for the drive-usage section.
    /// </summary>
    protected void btnDriveUsage_Click(object sender, EventArgs e)
    {
        if (btnDriveUsage.Text == "Hide")
        {
            btnDriveUsage.Text = "View";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivDatabases.Visible = false;
            DivConfiguration.Visible = false;
        }
        else
        {
            DivDriveUsage.Visible = true;
            btnDriveUsage.Visible = true;
            btnDriveUsage.Text = "Hide";
            divJobs.Visible = false;
            DivDatabases.Visible = false;
            DivConfiguration.Visible = false;

            btnViewJobs.Text = "View";
            btnViewConfiguration.Text = "View";
            btnViewDatabases.Text = "View";
        }
    }
    /// <summary>
    /// Same toggle pattern for the databases section.
    /// </summary>
    protected void btnViewDatabases_Click(object sender, EventArgs e)
    {
        if (btnViewDatabases.Text == "Hide")
        {
            btnViewDatabases.Text = "View";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivDatabases.Visible = false;
            DivConfiguration.Visible = false;
        }
        else
        {
            DivDatabases.Visible = true;
            btnViewDatabases.Visible = true;
            btnViewDatabases.Text = "Hide";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivConfiguration.Visible = false;

            btnViewJobs.Text = "View";
            btnViewConfiguration.Text = "View";
            btnDriveUsage.Text = "View";
        }
    }
    /// <summary>
    /// Shows or hides the reason and level controls the same way BindData does from the stored
    /// flag.
    /// </summary>
    protected void chkboxBusinessCritical_CheckedChanged(object sender, EventArgs e)
    {
        if (chkboxBusinessCritical.Checked == true)
        {
            lblBusinessCriticalReason.Visible = true;
            txtBusinessCriticalReason.Visible = true;
            lblBusinsessCriticalLevel.Visible = true;
            ddlBusinessCriticalLevel.Visible = true;
        }
        else
        {
            txtBusinessCriticalReason.Visible = false;
            lblBusinessCriticalReason.Visible = false;
            lblBusinsessCriticalLevel.Visible = false;
            ddlBusinessCriticalLevel.Visible = false;
        }
    }
    /// <summary>
    /// Same toggle pattern for the SQL Agent jobs section, which its catch may already have hidden.
    /// </summary>
    protected void btnViewJobs_Click(object sender, EventArgs e)
    {
        if (btnViewJobs.Text == "Hide")
        {
            btnViewJobs.Text = "View";
            divJobs.Visible = false;
            DivDriveUsage.Visible = false;
            DivDatabases.Visible = false;
            DivConfiguration.Visible = false;
        }
        else
        {
            divJobs.Visible = true;
            btnViewJobs.Visible = true;
            btnViewJobs.Text = "Hide";
            DivDriveUsage.Visible = false;
            DivConfiguration.Visible = false;
            DivDatabases.Visible = false;

            btnViewConfiguration.Text = "View";
            btnDriveUsage.Text = "View";
            btnViewDatabases.Text = "View";
        }
    }
}
