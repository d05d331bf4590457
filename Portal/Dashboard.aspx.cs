/*
 * Drives a dashboard page that summarises monitored database instances from the Application_Data
 * database: waiting or blocked processes, failed scheduled tasks, overdue backups, low and high
 * free space, expired or locked logins, open alerts and bulletins. On the first request Page_Load
 * hides admin-only controls from non-administrators, shows the alert switch state read from
 * Config, calls Update to run every query and bind every grid, then calls HideAllDiv so all panels
 * start collapsed. Each View/Hide handler toggles one panel using its grid's Visible flag, which
 * view state carries between postbacks. The two Clear handlers delete one table's rows and call
 * Update again so counts and icons refresh.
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
using System.Data.SqlClient;
using System.Web.Profile;
using System.Security.Principal;

public partial class Dashboard : System.Web.UI.Page
{

    /// <summary>
    /// Built from the connection named Application_Data when the page object is created, and shared
    /// by every query and command in the page.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    /// <summary>
    /// Runs before any button handler on a postback, so the View/Hide captions set at the end of
    /// this method show the state restored from view state, and a click handler later in the
    /// request can overwrite them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Control visibility and text persist in view state, so the admin hiding, the alert link
        // setup and the first data load only need to happen once; later postbacks keep that state.
        if (!IsPostBack)
        {

            //If user is not an administrator, then hide all the Administrator level stuff from the web page.

            if (!Convert.ToBoolean(Session["sAdministrator"]))
            {

                // Convert.ToBoolean returns false for a missing session value, so a session
                // without sAdministrator is treated as a non-administrator and loses these
                // controls.
                lnkAlertStatus.Visible = false;
                btnClearFailedScheduledTasks.Visible = false;
                tblLockedOutAccounts.Visible = false;
                btnAddBulletin.Visible = false;


            }

            //Need to check to see if Alerting function is ON or OFF.  If OFF need to make the alarm bell "RED" to remind users to Enable it again

            if (db.ExecuteScalar(CommandType.Text, @"SELECT ConfigValue FROM Config Where ConfigName ='EnableAlerts'").ToString() == "True")
            {
                // Only the exact string "True" counts as enabled; any other stored value,
                // including "true" or an empty value, falls to the disabled branch.
                lnkAlertStatus.Text = "Alerts Enabled";
                lnkAlertStatus.ForeColor = System.Drawing.Color.Green;
                lnkAlertStatus.Font.Bold = false;
            }
            else
            {
                lnkAlertStatus.Text = "Alerts Disabled";
                lnkAlertStatus.ForeColor = System.Drawing.Color.Red;
                lnkAlertStatus.Font.Bold = true;
            }


            // Update binds every grid and sets each panel's visibility from its row count, then
            // HideAllDiv collapses the seven detail panels, so the page opens with summaries only;
            // divBulletin is not among them.
            Update();
            HideAllDiv();

        }

        // Unlike the other sections, the bulletin caption follows the grid's visibility rather
        // than its div's.
        if (gvBulletin.Visible == true)
        {

            btnViewBulletin.Text = "Hide";
        }
        else
        {
            btnViewBulletin.Text = "View";
        }


        // Each block below keeps a View/Hide caption matching whether its panel is currently
        // shown.
        if (divAlerts.Visible == true)
        {

            btnViewAlerts.Text = "Hide";
        }
        else
        {
            btnViewAlerts.Text = "View";
        }

        if (divBackupReport.Visible == true)
        {

            btnBackupReport.Text = "Hide";
        }
        else
        {
            btnBackupReport.Text = "View";
        }

        if (divWaitingOrBlockedProcesses.Visible == true)
        {

            btnViewWaitingOrBlockedProcesses.Text = "Hide";
        }
        else
        {
            btnViewWaitingOrBlockedProcesses.Text = "View";
        }

        if (divFailedJobs.Visible == true)
        {

            btnViewFailedScheduledTAsks.Text = "Hide";
        }
        else
        {
            btnViewFailedScheduledTAsks.Text = "View";
        }



        if (divLockedOutSQLAccounts.Visible == true)
        {

            btnViewLockedOutSqlAccounts.Text = "Hide";
        }
        else
        {
            btnViewLockedOutSqlAccounts.Text = "View";
        }


        if (divHighFreeSpace.Visible == true)
        {

            btnViewHighFreeSpace.Text = "Hide";
        }
        else
        {
            btnViewHighFreeSpace.Text = "View";
        }

        if (divLowFreeSpace.Visible == true)
        {

            btnViewLowFreeSpace.Text = "Hide";
        }
        else
        {
            btnViewLowFreeSpace.Text = "View";
        }
    }




    /// <summary>
    /// Queries every dashboard source, binds each grid, then sets each section's label, icon and
    /// View button from the bound row count: zero rows gives a black label and the green icon with
    /// the section hidden, any rows gives a bold red label with the count and the red icon. Called
    /// on the first load and after each Clear action.
    /// </summary>
    protected void Update()
    {
        // Instances with DashboardActive = 1 are counted as monitored and those with 0 as not
        // monitored; any other value is in neither count.
        lnkMonitoredInstanceCount.Text = db.ExecuteScalar(CommandType.Text,@"SELECT Count(InstanceName) FROM Instance Where DashboardActive = 1").ToString() + " (Monitored)";

        lnkNOTMonitoredInstanceCount.Text = db.ExecuteScalar(CommandType.Text, @"SELECT Count(InstanceName) FROM Instance Where DashboardActive = 0").ToString() + " (NOT Monitored)";

        // Waittime is in milliseconds and is formatted as hh:mm:ss. Example: 3,725,000 ms is 3725
        // s, giving hours 1 padded to "01", minutes 125/60 = 2 padded to "02", seconds 125 % 60 =
        // 5 padded to "05", so "01:02:05". Hours of 10 or more get no leading zero and are not
        // capped.
        string SQLStringBlocks = @"SELECT InstanceName as instance,spid,blocked,databasename,cmd,cpu,physical_io as io,memusage,CASE WHEN (waittime/1000)/3600<10 THEN '0' ELSE '' END + RTRIM((waittime/1000)/3600) + ':' + RIGHT('0'+RTRIM(((waittime/1000) % 3600) / 60),2) + ':' + RIGHT('0'+RTRIM(((waittime/1000) % 3600) % 60),2) AS 'waittime' FROM WaitingOrBlockedProcesses";
        DataSet dsBlocks = db.ExecuteDataSet(CommandType.Text, SQLStringBlocks);

        string SQLStringJobs = "SELECT * FROM FailedScheduledTasks";
        DataSet dsJobs = db.ExecuteDataSet(CommandType.Text, SQLStringJobs);

        string SQLStringLockedOut = "SELECT InstanceName, LoginName as login, isExpired,isLocked,LockoutTime FROM LOGIN_SQL WHERE isExpired = 1 or isLocked = 1 ORDER BY InstanceName,LoginName";
        DataSet dsLockedOut = db.ExecuteDataSet(CommandType.Text, SQLStringLockedOut);


        // Every alert not RESOLVED is listed, newest last occurrence first; this is the set whose
        // row count decides whether the alert section shows anything.
        string SQLStringAlerts = "SELECT AlertID,AlertPriority,AlertInstanceName,AlertName,AlertLastOccurance,AlertCount,AlertStatus FROM Alert WHERE AlertStatus <> 'RESOLVED' ORDER BY AlertLastOccurance DESC ";
        DataSet dsAlerts = db.ExecuteDataSet(CommandType.Text, SQLStringAlerts);

        // Lists a database when any backup type has a frequency of at least 1 hour and its last
        // backup is missing or older than that many hours. Example: BackupFrequencyFULL 24 and a
        // last full backup 30 hours ago gives 24 < 30, so the row appears with HrsSinceLastFULL
        // "30 (24)". A frequency of 0 shows 'N/A' for that type.
        string SQLStringBackUpReport5 = @"SELECT InstanceName,DatabaseName,CASE BackupFrequencyFULL WHEN 0 THEN 'N/A' WHEN NULL THEN 'N/A' ELSE CONVERT(VARCHAR(100),(DATEDIFF(HOUR,LastBackupFULL,getdate())))+' ('+CONVERT(VARCHAR(50),BackupFrequencyFULL)+')' END AS 'HrsSinceLastFULL',CASE BackupFrequencyDIFF WHEN 0 THEN 'N/A' WHEN NULL THEN 'N/A' ELSE CONVERT(VARCHAR(100),(DATEDIFF(HOUR,LastBackupDIFF,getdate())))+' ('+CONVERT(VARCHAR(50),BackupFrequencyDIFF)+')' END AS 'HrsSinceLastDIFF',CASE BackupFrequencyLOG	WHEN 0 THEN 'N/A' WHEN NULL THEN 'N/A' ELSE CONVERT(VARCHAR(100),(DATEDIFF(HOUR,LastBackupLOG,getdate())))+' ('+CONVERT(VARCHAR(50),BackupFrequencyLOG)+')' END AS 'HrsSinceLastLOG' FROM [DATABASE] d with (nolock) WHERE (BackupFrequencyFULL >=1 AND (LastBackupFULL IS NULL OR BackupFrequencyFULL<DATEDIFF(HOUR,LastBackupFULL,getdate()))) OR (BackupFrequencyDIFF >=1 AND (LastBackupDIFF IS NULL OR BackupFrequencyDIFF<DATEDIFF(HOUR,LastBackupDIFF,getdate()))) OR (BackupFrequencyLOG >=1 AND (LastBackupLOG IS NULL OR BackupFrequencyLOG<DATEDIFF(HOUR,LastBackupLOG,getdate())))";
        DataSet dsBackupReport = db.ExecuteDataSet(CommandType.Text, SQLStringBackUpReport5);

        string SQLStringBulletin = @"SELECT * FROM Bulletin";
        DataSet dsBulletin = db.ExecuteDataSet(CommandType.Text, SQLStringBulletin);

        gvBulletin.DataSource = dsBulletin;
        gvBulletin.DataBind();





        // High free space means more than 1000 MB and more than 50% free, skipping system
        // databases and rows with ExceptionHighSpace set, largest free MB first. Example: 5000 MB
        // free at 60% qualifies.
        string strsqlHigh = @"SELECT InstanceName, DatabaseName,dbo.FormatNumber(DataSizeMB,'3','i,',0) as SizeMB,dbo.FormatNumber(DataSpaceUsedMB,'3','i,',0) as UsedMB,dbo.FormatNumber(DataSpaceAvailableMB,'3','i,',0) as AvailableMB, DataSpaceAvailablePct as AvailablePct FROM [Database] WHERE DataSpaceAvailableMB is not null and DataSpaceAvailablePct is not null and DataSpaceAvailableMB > 1000 and DataSpaceAvailablePct > 50 and databasename not in('master','model','tempdb','msdb') AND ExceptionHighSpace = 0 ORDER BY DataSpaceAvailableMB DESC";
        DataSet dsHighFreeSpace = db.ExecuteDataSet(CommandType.Text, strsqlHigh);

        // Low free space means under 10000 MB and under 20% free, skipping system databases and
        // rows with ExceptionLowSpace set, lowest percentage first. Example: 500 MB free at 10%
        // qualifies; 500 MB at 25% does not.
        string strsqlLow = @"SELECT InstanceName, DatabaseName,dbo.FormatNumber(DataSizeMB,'3','i,',0) as SizeMB,dbo.FormatNumber(DataSpaceUsedMB,'3','i,',0) as UsedMB,dbo.FormatNumber(DataSpaceAvailableMB,'3','i,',0) as AvailableMB, DataSpaceAvailablePct as AvailablePct FROM [Database] WHERE DataSpaceAvailableMB is not null and DataSpaceAvailablePct is not null and DataSpaceAvailableMB < 10000 and DataSpaceAvailablePct < 20 and databasename not in('master','model','tempdb','msdb') AND ExceptionLowSpace = 0 ORDER BY DataSpaceAvailablePct";
        DataSet dsLowFreeSpace = db.ExecuteDataSet(CommandType.Text, strsqlLow);

        gvAlerts.DataSource = dsAlerts;
        gvAlerts.DataBind();

        // OPEN alerts are reported as un-acknowledged; every other status except RESOLVED is
        // reported as acknowledged.
        int iAlertCount = Convert.ToInt16(db.ExecuteScalar(CommandType.Text, @"SELECT Count(*) FROM Alert WHERE AlertStatus = 'OPEN'"));
        int iAlertNotifiedCount = Convert.ToInt16(db.ExecuteScalar(CommandType.Text, @"SELECT Count(*) FROM Alert WHERE AlertStatus NOT IN ('RESOLVED','OPEN')"));

        // The bulletin section has no summary label, so with no rows the grid, its panel and its
        // button are all hidden.
        if (gvBulletin.Rows.Count == 0) //No data
        {
            gvBulletin.Visible = false;
            divBulletin.Visible = false;
            btnViewBulletin.Visible = false;
        }
        else
        {
            btnViewBulletin.Text = "View";
            btnViewBulletin.Visible = true;
        }


        // gvAlerts holds every non-RESOLVED alert, so with no rows both counts above are zero and
        // the section shows the all-clear state.
        if (gvAlerts.Rows.Count == 0) //No data
        {
            gvAlerts.Visible = false;
            divAlerts.Visible = false;
            btnViewAlerts.Visible = false;

            lblAlerts.Font.Bold = false;
            lblAlerts.ForeColor = System.Drawing.Color.Black;
            imgAlerts.ImageUrl = @"~\Image\green1.gif";
            lblAlerts.Text = "No Open Alerts";
        }
        else
        {
            btnViewAlerts.Text = "View";
            btnViewAlerts.Visible = true;

            // At least one OPEN alert turns the section red and shows both counts.
            if (iAlertCount >= 1)
            {
                lblAlerts.Font.Bold = true;
                lblAlerts.ForeColor = System.Drawing.Color.Red;
                imgAlerts.ImageUrl = @"~\Image\red1.gif";
                lblAlerts.Text = "Un-Acknowledged Alerts: " + iAlertCount.ToString() + "  /  Acknowledged Alerts: " + iAlertNotifiedCount.ToString();
            }
            else
            {
                // Rows exist but none is OPEN, so every listed alert is acknowledged; the section
                // stays black with the server_issue icon instead of the green one.
                lblAlerts.Font.Bold = false;
                lblAlerts.ForeColor = System.Drawing.Color.Black;
                imgAlerts.ImageUrl = @"~\Image\server_issue.gif";
                lblAlerts.Text = "Acknowledged Open Alerts: " + iAlertNotifiedCount.ToString();

            }
        }

   //Blocked and Waiting Processes
        gvWaitingOrBlockedProcesses.DataSource = dsBlocks;
        gvWaitingOrBlockedProcesses.DataBind();

        if (gvWaitingOrBlockedProcesses.Rows.Count == 0) //No data
        {
            gvWaitingOrBlockedProcesses.Visible = false;
            divWaitingOrBlockedProcesses.Visible = false;
            btnViewWaitingOrBlockedProcesses.Visible = false;

            lblWaitingOrBlockedProcesses.Font.Bold = false;
            lblWaitingOrBlockedProcesses.ForeColor = System.Drawing.Color.Black;
            imgBlocks.ImageUrl = @"~\Image\green1.gif";
            lblWaitingOrBlockedProcesses.Text = "No Waiting or Blocked Processes";
        }
        else
        {
            btnViewWaitingOrBlockedProcesses.Text = "View";
            btnViewWaitingOrBlockedProcesses.Visible = true;
            // The clear button stays hidden when rows exist; it appears only once the panel is
            // opened through its View button.
            btnClearWaitingBlockedProcesses.Visible = false;

            lblWaitingOrBlockedProcesses.Font.Bold = true;
            lblWaitingOrBlockedProcesses.ForeColor = System.Drawing.Color.Red;
            imgBlocks.ImageUrl = @"~\Image\red1.gif";
            // The count shown is the bound grid's row count, not a separate COUNT query.
            lblWaitingOrBlockedProcesses.Text = "Waiting or Blocked Processes: " + gvWaitingOrBlockedProcesses.Rows.Count.ToString();
        }

//Failed Jobs
        gvFailedJobs.DataSource = dsJobs;
        gvFailedJobs.DataBind();

        if (gvFailedJobs.Rows.Count == 0) //No data
        {
            gvFailedJobs.Visible = false;
            divFailedJobs.Visible = false;
            btnViewFailedScheduledTAsks.Visible = false;

            lblFailedScheduledTasks.Font.Bold = false;
            lblFailedScheduledTasks.ForeColor = System.Drawing.Color.Black;
            imgFailedTasks.ImageUrl = @"~\Image\green1.gif";
            lblFailedScheduledTasks.Text = "No Scheduled Task Errors";
        }
        else
        {
            btnViewFailedScheduledTAsks.Text = "View";
            btnViewFailedScheduledTAsks.Visible = true;
            // Hidden here and shown only when the panel is opened, and then only to
            // administrators.
            btnClearFailedScheduledTasks.Visible = false;

            lblFailedScheduledTasks.Font.Bold = true;
            lblFailedScheduledTasks.ForeColor = System.Drawing.Color.Red;
            imgFailedTasks.ImageUrl = @"~\Image\red1.gif";
            lblFailedScheduledTasks.Text = "Failed Scheduled Task Count: " + gvFailedJobs.Rows.Count.ToString();
        }

//Backup Report
        gvBackupReport1.DataSource = dsBackupReport;
        gvBackupReport1.DataBind();

        if (gvBackupReport1.Rows.Count == 0) //No data
        {
            gvBackupReport1.Visible = false;
            divBackupReport.Visible = false;
            btnBackupReport.Visible = false;

            lblBackupReport.Font.Bold = false;
            lblBackupReport.ForeColor = System.Drawing.Color.Black;
            imgBackup.ImageUrl = @"~\Image\green1.gif";
            lblBackupReport.Text = "All Databases have been Backed Up within Defined Frequency";
        }
        else
        {
            btnBackupReport.Text = "View";
            btnBackupReport.Visible = true;

            lblBackupReport.Font.Bold = true;
            lblBackupReport.ForeColor = System.Drawing.Color.Red;
            imgBackup.ImageUrl = @"~\Image\red1.gif";
            // Counts databases, since the backup query returns one row per database that is
            // overdue on any backup type.
            lblBackupReport.Text = "Databases Not Backed Up within Defined Frequency: " + gvBackupReport1.Rows.Count.ToString();
        }

//Free Space 

        gvLowFreeSpace.DataSource = dsLowFreeSpace;
        gvLowFreeSpace.DataBind();

        if (gvLowFreeSpace.Rows.Count == 0) //No data
        {
            gvLowFreeSpace.Visible = false;
            divLowFreeSpace.Visible = false;
            btnViewLowFreeSpace.Visible = false;

            lblLowFreeSpace.Font.Bold = false;
            lblLowFreeSpace.ForeColor = System.Drawing.Color.Black;
            imgLowFreeSpace.ImageUrl = @"~\Image\green1.gif";
            lblLowFreeSpace.Text = "No Databases have Low Space Allocation";
        }
        else
        {
            btnViewLowFreeSpace.Text = "View";
            btnViewLowFreeSpace.Visible = true;

            lblLowFreeSpace.Font.Bold = true;
            lblLowFreeSpace.ForeColor = System.Drawing.Color.Red;
            imgLowFreeSpace.ImageUrl = @"~\Image\red1.gif";
            // The low and high free space queries use separate thresholds, so a database can
            // appear in at most one of the two lists.
            lblLowFreeSpace.Text = "Databases with Low Space Allocation: " + gvLowFreeSpace.Rows.Count.ToString();
        }

        gvHighFreeSpace.DataSource = dsHighFreeSpace;
        gvHighFreeSpace.DataBind();

        if (gvHighFreeSpace.Rows.Count == 0) //No data
        {
            gvHighFreeSpace.Visible = false;
            divHighFreeSpace.Visible = false;
            btnViewHighFreeSpace.Visible = false;

            lblHighFreeSpace.Font.Bold = false;
            lblHighFreeSpace.ForeColor = System.Drawing.Color.Black;
            imgHighFreeSpace.ImageUrl = @"~\Image\green1.gif";
            lblHighFreeSpace.Text = "No Databases have High Space Allocation";
        }
        else
        {
            btnViewHighFreeSpace.Text = "View";
            btnViewHighFreeSpace.Visible = true;

            lblHighFreeSpace.Font.Bold = true;
            lblHighFreeSpace.ForeColor = System.Drawing.Color.Red;
            imgHighFreeSpace.ImageUrl = @"~\Image\red1.gif";
            lblHighFreeSpace.Text = "Databases with High Space Allocation: " + gvHighFreeSpace.Rows.Count.ToString();
        }

//Lockouts


        gvLockedOutSQLAccounts.DataSource = dsLockedOut;
        gvLockedOutSQLAccounts.DataBind();

        if (gvLockedOutSQLAccounts.Rows.Count == 0) //No data
        {
            gvLockedOutSQLAccounts.Visible = false;
            divLockedOutSQLAccounts.Visible = false;
            btnViewLockedOutSqlAccounts.Visible = false;

            lblLockedOutSQLAccounts.Font.Bold = false;
            lblLockedOutSQLAccounts.ForeColor = System.Drawing.Color.Black;
            imgLockedOutAccounts.ImageUrl = @"~\Image\green1.gif";
            lblLockedOutSQLAccounts.Text = "No EXPIRED or LOCKED OUT SQL Logins";
        }
        else
        {
            btnViewLockedOutSqlAccounts.Text = "View";
            btnViewLockedOutSqlAccounts.Visible = true;

            lblLockedOutSQLAccounts.Font.Bold = true;
            lblLockedOutSQLAccounts.ForeColor = System.Drawing.Color.Red;
            imgLockedOutAccounts.ImageUrl = @"~\Image\red1.gif";
            // Each row is a login that is expired, locked, or both, so one login is counted once
            // even when both flags are set.
            lblLockedOutSQLAccounts.Text = "EXPIRED or LOCKED OUT SQL Logins: " + gvLockedOutSQLAccounts.Rows.Count.ToString();
        }



    }


    /// <summary>
    /// Toggles the failed-task panel. Unlike the other toggles it does not call HideAllDiv, so any
    /// other open panel stays open.
    /// </summary>
    protected void btnViewFailedScheduledTAsks_Click(object sender, EventArgs e)
    {
        // The grid's Visible flag, kept in view state, is what records whether the panel is open.
        if (gvFailedJobs.Visible)
        {
            divFailedJobs.Visible = false;

            gvFailedJobs.Visible = false;
            btnClearFailedScheduledTasks.Visible = false;
            btnViewFailedScheduledTAsks.Text = "View";
        }
        else
        {
            divFailedJobs.Visible = true;

            gvFailedJobs.Visible = true;
            // The clear button is shown only when the session marks the user as an administrator.
            btnClearFailedScheduledTasks.Visible = Convert.ToBoolean(Session["sAdministrator"]);
            btnViewFailedScheduledTAsks.Text = "Hide";
        }
    }


    /// <summary>
    /// Collapses every panel first, so opening this one closes whichever was open before.
    /// </summary>
    protected void btnViewWaitingOrBlockedProcesses_Click(object sender, EventArgs e)
    {

        if (gvWaitingOrBlockedProcesses.Visible)
        {
            HideAllDiv();
            gvWaitingOrBlockedProcesses.Visible = false;
            btnClearWaitingBlockedProcesses.Visible = false;
            btnViewWaitingOrBlockedProcesses.Text = "View";
        }
        else
        {
            HideAllDiv();
            divWaitingOrBlockedProcesses.Visible = true;

            gvWaitingOrBlockedProcesses.Visible = true;
            // Shown to any user here, unlike the failed-task clear button.
            btnClearWaitingBlockedProcesses.Visible = true;
            btnViewWaitingOrBlockedProcesses.Text = "Hide";
        }

    }

    /// <summary>
    /// The grid's Visible flag decides the direction; HideAllDiv runs in both branches so at most
    /// this panel is open afterwards.
    /// </summary>
    protected void btnBackupReport_Click(object sender, EventArgs e)
    {
        if (gvBackupReport1.Visible)
        {
            HideAllDiv();
            gvBackupReport1.Visible = false;
            btnBackupReport.Text = "View";
        }
        else
        {
            HideAllDiv();
            divBackupReport.Visible = true;
            gvBackupReport1.Visible = true;
            btnBackupReport.Text = "Hide";
        }
    }

    /// <summary>
    /// Same one-panel-at-a-time toggle as the other sections, keyed on the grid's visibility.
    /// </summary>
    protected void btnViewLockedOutSqlAccounts_Click(object sender, EventArgs e)
    {
        if (gvLockedOutSQLAccounts.Visible)
        {
            HideAllDiv();
            gvLockedOutSQLAccounts.Visible = false;
            btnViewLockedOutSqlAccounts.Text = "View";

        }
        else
        {
            HideAllDiv();
            divLockedOutSQLAccounts.Visible = true;
            gvLockedOutSQLAccounts.Visible = true;
            btnViewLockedOutSqlAccounts.Text = "Hide";
        }
    }
    /// <summary>
    /// Hides its own button before deleting so it is not shown again when the page re-renders.
    /// </summary>
    protected void btnClearWaitingBlockedProcesses_Click(object sender, EventArgs e)
    {

        btnClearWaitingBlockedProcesses.Visible = false;
        DbCommand cmdToClearBlocksTable;

        // Removes every row in the table, then Update re-queries; with no rows left the section
        // switches to its green all-clear state and its panel is hidden.
        cmdToClearBlocksTable = db.GetSqlStringCommand("DELETE FROM [WaitingOrBlockedProcesses]");
        db.ExecuteNonQuery(cmdToClearBlocksTable);
        Update();
    }
    protected void btnClearFailedScheduledTasks_Click(object sender, EventArgs e)
    {

        btnClearFailedScheduledTasks.Visible = false;
        DbCommand cmdToClearJobsTable;

        // Empties the whole failed-task table, after which Update re-binds and the section shows
        // no errors.
        cmdToClearJobsTable = db.GetSqlStringCommand("DELETE FROM [FailedScheduledTasks]");
        db.ExecuteNonQuery(cmdToClearJobsTable);
        Update();
    }

    /// <summary>
    /// Flips the EnableAlerts config value. The current state is taken from the link text, set from
    /// Config on first load or by the previous click, rather than read again from Config.
    /// </summary>
    protected void lnkAlertStatus_Click(object sender, EventArgs e)
    {
        if (lnkAlertStatus.Text == "Alerts Enabled")
        {       //Update DML to OFF status

            DbCommand cmdToUpdateAlertStatus;
            // Stores the literal 'False', which Page_Load reads back as disabled because only
            // "True" means enabled.
            string DMLUpdate = "UPDATE Config SET configValue = 'False' WHERE ConfigName = 'EnableAlerts'";

            cmdToUpdateAlertStatus = db.GetSqlStringCommand(DMLUpdate);
            db.ExecuteNonQuery(cmdToUpdateAlertStatus);

            lnkAlertStatus.Text = "Alerts Disabled";
            lnkAlertStatus.ForeColor = System.Drawing.Color.Red;
            lnkAlertStatus.Font.Bold = true;

        }
        else
        {
            //Update DML to ON status

            DbCommand cmdToUpdateAlertStatus;
            // Stores exactly 'True', the only value Page_Load treats as enabled.
            string DMLUpdate = "UPDATE Config SET configValue = 'True' WHERE ConfigName = 'EnableAlerts'";

            cmdToUpdateAlertStatus = db.GetSqlStringCommand(DMLUpdate);
            db.ExecuteNonQuery(cmdToUpdateAlertStatus);

            lnkAlertStatus.Text = "Alerts Enabled";
            lnkAlertStatus.ForeColor = System.Drawing.Color.Green;
            lnkAlertStatus.Font.Bold = false;
        }
    }

    /// <summary>
    /// Collapses the seven detail panels and hides both clear buttons. It does not touch
    /// divBulletin or any grid's Visible flag, so the toggles still see their grids as visible.
    /// </summary>
    protected void HideAllDiv()
    {
        divWaitingOrBlockedProcesses.Visible = false;
        divBackupReport.Visible = false;
        divFailedJobs.Visible = false;
        divLockedOutSQLAccounts.Visible = false;
        divAlerts.Visible = false;
        divHighFreeSpace.Visible = false;
        divLowFreeSpace.Visible = false;

        // The clear buttons sit inside panels that are now hidden, so they are reset here and
        // shown again only by the matching View handler.
        btnClearWaitingBlockedProcesses.Visible = false;
        btnClearFailedScheduledTasks.Visible = false;





    }

    /// <summary>
    /// Opens or closes the alert panel, closing all other detail panels first.
    /// </summary>
    protected void btnViewAlerts_Click(object sender, EventArgs e)
    {
        if (gvAlerts.Visible)
        {
            HideAllDiv();

            gvAlerts.Visible = false;
            btnViewAlerts.Text = "View";
        }
        else
        {
            HideAllDiv();

            divAlerts.Visible = true;

            gvAlerts.Visible = true;
            btnViewAlerts.Text = "Hide";
        }
    }
    /// <summary>
    /// Only data rows are decorated; header and footer rows have no DataItem. Every alert row links
    /// to AlertDetail.aspx with its AlertId and differs only in hover colour.
    /// </summary>
    protected void gvAlerts_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            object alertStatus = DataBinder.Eval(e.Row.DataItem, "AlertStatus");
            // OPEN alerts highlight red on hover; any other status highlights yellow.
            if (alertStatus.ToString() != "OPEN")
            {

                e.Row.Attributes["onmouseover"] = "this.style.cursor='hand';this.style.backgroundColor='yellow';";
                e.Row.Attributes["onmouseout"] = "this.style.backgroundColor='';";
                // The alert id is placed straight into the query string of the page opened on
                // click.
                e.Row.Attributes["onClick"] = "location.href='AlertDetail.aspx?AlertID=" + DataBinder.Eval(e.Row.DataItem, "AlertId") + "'";
            }
            else
            {
                e.Row.Attributes["onmouseover"] = "this.style.cursor='hand';this.style.backgroundColor='red';";
                e.Row.Attributes["onmouseout"] = "this.style.backgroundColor='';";
                e.Row.Attributes["onClick"] = "location.href='AlertDetail.aspx?AlertID=" + DataBinder.Eval(e.Row.DataItem, "AlertId") + "'";

            }
        }

    }
    protected void btnAddBulletin_Click(object sender, EventArgs e)
    {


            // Response.Redirect ends the current request and sends the browser to the bulletin
            // entry page.
            Response.Redirect(@"~/AddBulletin.aspx");

     

    }
    /// <summary>
    /// Opens or closes the low free space panel, closing all other detail panels first.
    /// </summary>
    protected void btnViewLowFreeSpace_Click(object sender, EventArgs e)
    {
        if (gvLowFreeSpace.Visible)
        {
            HideAllDiv();

            gvLowFreeSpace.Visible = false;
            btnViewLowFreeSpace.Text = "View";
        }
        else
        {
            HideAllDiv();

            divLowFreeSpace.Visible = true;

            gvLowFreeSpace.Visible = true;
            btnViewLowFreeSpace.Text = "Hide";
        }
    }
    /// <summary>
    /// Opens or closes the high free space panel, closing all other detail panels first.
    /// </summary>
    protected void btnViewHighFreeSpace_Click(object sender, EventArgs e)
    {
        if (gvHighFreeSpace.Visible)
        {
            HideAllDiv();

            gvHighFreeSpace.Visible = false;
            btnViewHighFreeSpace.Text = "View";
        }
        else
        {
            HideAllDiv();

            divHighFreeSpace.Visible = true;

            gvHighFreeSpace.Visible = true;
            btnViewHighFreeSpace.Text = "Hide";
        }
    }
    /// <summary>
    /// HideAllDiv does not hide divBulletin, so the bulletin panel can stay open alongside another
    /// panel, and closing it here hides only the grid.
    /// </summary>
    protected void btnViewBulletin_Click(object sender, EventArgs e)
    {

        if (gvBulletin.Visible)
        {
            HideAllDiv();

            gvBulletin.Visible = false;
            btnViewBulletin.Text = "View";
        }
        else
        {
            HideAllDiv();

            divBulletin.Visible = true;

            gvBulletin.Visible = true;
            btnViewBulletin.Text = "Hide";
        }
    }
    protected void gvBackupReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
}
