/*
 * Shows one SQL Server Agent job from the msdb database of the instance named in the query string,
 * and lists its steps and run history. It also lets the user start the job at a chosen step,
 * delete its history, or just mark its last outcome as success. BindData runs only on the first
 * request and fills labels that the click handlers later read back from view state, so those
 * handlers take the job ID, job name and instance from the labels. Each of the three changing
 * actions sets sysjobservers.last_run_outcome to 1, deletes the matching FailedScheduledTasks rows
 * in the application database, then redirects to the dashboard.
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
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Mail;


public partial class JobDetail : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Application database from the "Application_Data" connection setting, created per page
    /// instance; it serves the Config lookups and the FailedScheduledTasks deletes, while msdb work
    /// uses separate SqlConnections.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request matters: rebinding on a postback would reset ddlStep's
        // selection before btnStartJob_Click reads it, and would put btnFilter back to "View
        // Steps".
        if (!IsPostBack)
        {
            // A missing session value converts to false, so an unset session gets the same
            // restricted buttons as a non-administrator; these Enabled/Visible settings then
            // persist through view state on postbacks.
            if (!Convert.ToBoolean(Session["sAdministrator"]))
            {
                btnStartJob.Enabled = false;
                btnClearHistory.Visible = false;
                BtnMSDB_OK.Visible = false;
            }
            BindData();
        }
    }

    /// <summary>
    /// Builds an msdb connection string for the given instance using the process's Windows
    /// identity, with pooling off so each Close ends the physical connection. For "HOST\INST" it
    /// yields "Data Source=HOST\INST;Initial Catalog=msdb;Integrated Security=True;Pooling=False".
    /// </summary>
    private static string MsdbConnectionString(string instanceName)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
        builder.DataSource = instanceName;
        builder.InitialCatalog = "msdb";
        builder.IntegratedSecurity = true;
        builder.Pooling = false;
        return builder.ConnectionString;
    }

    /// <summary>
    /// Runs three queries on one open msdb connection: the job header into the labels, the job's
    /// steps into ddlStep, and job-level history into gv.
    /// </summary>
    private void BindData()
    {
        SqlConnection conn = new SqlConnection(MsdbConnectionString(Request.QueryString["InstanceName"].ToString()));
        conn.Open();

        // The LEFT JOIN keeps a job that has no sysjobservers row, in which case
        // last_outcome_message is DBNull and shows as an empty label.
        SqlDataAdapter da = new SqlDataAdapter("SELECT j.job_id,j.[name] as jobname,s.last_outcome_message,j.enabled, j.[description] as jobdescription, j.date_created, j.date_modified FROM msdb..sysjobs j LEFT JOIN sysjobservers s on j.job_id = s.job_id WHERE j.job_id = @JobID", conn);
        da.SelectCommand.Parameters.AddWithValue("@JobID", Request.QueryString["JobID"].ToString());
        DataSet ds = new DataSet();
        da.Fill(ds, "data1");
        // If the JobID matches no job, the table is empty and indexing row 0 throws, so the page
        // fails rather than showing blanks.
        DataRow theRow = ds.Tables[0].Rows[0];

        // The link text stores the instance name; btnStartJob_Click and every FailedScheduledTasks
        // delete read it back from here.
        lnkInstanceDetail.Text = Request.QueryString["InstanceName"].ToString();
        lnkInstanceDetail.NavigateUrl = "~/InstanceDetail.aspx?InstanceName=" + Request.QueryString["InstanceName"].ToString();
        lblJobName.Text = theRow["jobname"].ToString();
        // The job_id GUID is kept as text; later handlers send it as a string parameter, which SQL
        // Server converts back when comparing to job_id.
        lblJobID.Text = theRow["job_id"].ToString();
        lblJobEnabled.Text = theRow["enabled"].ToString();
        lblJobCreated.Text = theRow["date_created"].ToString();
        lblJobModified.Text = theRow["date_modified"].ToString();
        lblJobDescription.Text = theRow["jobdescription"].ToString();
        lblLastRunStatus.Text = theRow["last_outcome_message"].ToString();

        SqlDataAdapter da2;
        // The display text joins number and name, so step 2 named "Load" shows as "2 - Load",
        // while the value is the bare step name that sp_start_job's @step_name expects.
        da2 = new SqlDataAdapter("SELECT CONVERT(VARCHAR(25),step_id)+' - '+step_name as 'step_id', step_name FROM sysjobsteps WHERE job_id = @JobID ORDER BY step_id", conn);
        da2.SelectCommand.Parameters.AddWithValue("@JobID", theRow["job_id"].ToString());
        DataSet ds2 = new DataSet();
        da2.Fill(ds2, "data2");
        ddlStep.DataSource = ds2;
        ddlStep.DataTextField = "step_id";
        ddlStep.DataValueField = "step_name";
        ddlStep.DataBind();


        SqlDataAdapter da3;
        // Rows with step_id 0 are the job-outcome entries, listed newest first. run_date, an
        // eight-digit yyyymmdd integer, is reordered to mm/dd/yyyy. run_time and run_duration are
        // left-padded to six digits and split as hh:mm:ss, so a run_time of 93005 becomes "093005"
        // and then "09:30:05", and a duration of 125 becomes "00:01:25".
        da3 = new SqlDataAdapter("SELECT step_name,CASE run_status When 0 THEN 'Failed' WHEN 1 THEN 'Succeeded' When 2 THEN 'Retry' WHEN 3 THEN 'Canceled' WHEN 4 THEN 'In-Progress' WHEN 5 THEN 'Unknown' END AS 'run_status',SUBSTRING(CAST(run_date AS CHAR(8)),5,2) + '/' + RIGHT(CAST(run_date AS CHAR(8)),2) + '/' + LEFT(CAST(run_date AS CHAR(8)),4)+' '+LEFT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) AS 'LastRunDate', LEFT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) AS 'duration' FROM sysjobhistory sjh WHERE job_id = @JobID and step_id = 0 ORDER BY run_date DESC, run_time DESC", conn);
        da3.SelectCommand.Parameters.AddWithValue("@JobID", theRow["job_id"].ToString());
        DataSet ds3 = new DataSet();
        da3.Fill(ds3, "data");
        gv.DataSource = ds3;
        gv.DataBind();

        conn.Close();
        // The button caption doubles as the grid's toggle state; "View Steps" means the grid holds
        // job-outcome rows only, which btnFilter_Click checks.
        btnFilter.Text = "View Steps";
    }

    /// <summary>
    /// Every Config value is read before msdb is touched. A missing row makes ExecuteScalar return
    /// null and ToString throw, and an unknown zone ID makes FindSystemTimeZoneById throw, so bad
    /// configuration stops the handler before the job is reset or started.
    /// </summary>
    protected void btnStartJob_Click(object sender, EventArgs e)
    {
        string time1DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string time2DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string time3DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string time4DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string Time1Zone = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string Time2Zone = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string Time3Zone = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string Time4Zone = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // One captured instant is converted into all four zones, so the e-mail's four clock lines
        // describe the same moment.
        DateTimeOffset nowTime = DateTimeOffset.Now;

        DateTimeOffset ConvertedZone1 = TimeZoneInfo.ConvertTime(nowTime, TimeZoneInfo.FindSystemTimeZoneById(Time1Zone.ToString()));
        DateTimeOffset ConvertedZone2 = TimeZoneInfo.ConvertTime(nowTime, TimeZoneInfo.FindSystemTimeZoneById(Time2Zone.ToString()));
        DateTimeOffset ConvertedZone3 = TimeZoneInfo.ConvertTime(nowTime, TimeZoneInfo.FindSystemTimeZoneById(Time3Zone.ToString()));
        DateTimeOffset ConvertedZone4 = TimeZoneInfo.ConvertTime(nowTime, TimeZoneInfo.FindSystemTimeZoneById(Time4Zone.ToString()));

        SqlConnection conn = new SqlConnection(MsdbConnectionString(lnkInstanceDetail.Text.ToString()));
        conn.Open();

        // The last outcome is marked as success before the start request, so the job no longer
        // reads as failed while the new run is pending.
        SqlCommand cmdReset = conn.CreateCommand();
        cmdReset.CommandText = "UPDATE sysjobservers SET last_run_outcome = 1 WHERE job_id = @JobID";
        cmdReset.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
        cmdReset.CommandTimeout = 150;
        cmdReset.ExecuteNonQuery();

        SqlCommand cmd = conn.CreateCommand();
        // The procedure name is unqualified and resolves because the connection's catalog is msdb.
        // sp_start_job returns once the job is queued, not when it finishes, and it starts at the
        // step whose name ddlStep holds.
        cmd.CommandText = "sp_start_job @job_name=@JobName, @step_name=@StepName";
        cmd.Parameters.AddWithValue("@JobName", lblJobName.Text.ToString());
        cmd.Parameters.AddWithValue("@StepName", ddlStep.SelectedValue.ToString());
        cmd.CommandTimeout = 150;
        cmd.ExecuteNonQuery();

        // MailAddressCollection.Add accepts a comma-separated string, so one returned value can
        // hold several recipients.
        string strTo = Utility.DBANotificationEMailString();

        MailMessage mmsg = new MailMessage();
        mmsg.To.Add(strTo);
        mmsg.Subject = "DBA Alert: SQL Job Re-Started";

        // A missing "sFullUserName" session entry throws here, after the job has already been
        // started. PadRight(13) lines the labels up in a fixed-width font but does not cut longer
        // names, and .DateTime drops the offset, so each line prints only that zone's wall-clock
        // time.
        mmsg.Body = "----------------------------------------------------- \r\n" +
         "       Alert : SQL Job Re-Started \r\n" + 
         "----------------------------------------------------- \r\n" +
         " SQL Instance: " + lnkInstanceDetail.Text.ToString() + " \r\n" +
         "      SQL Job: " + lblJobName.Text.ToString() + " \r\n" +
         " SQL Job Step: " + ddlStep.SelectedValue.ToString() + " \r\n" +
         "  \r\n" +
         "  Actioned By: " + Session["sFullUserName"].ToString() + " \r\n" +
         "  \r\n" +
         "---------------------------------------------------------  \r\n" +
         " " + time1DisplayName.ToString().PadRight(13) + " : " + ConvertedZone1.DateTime + " \r\n" +
         " " + time2DisplayName.ToString().PadRight(13) + " : " + ConvertedZone2.DateTime + " \r\n" +
         " " + time3DisplayName.ToString().PadRight(13) + " : " + ConvertedZone3.DateTime + " \r\n" +
         " " + time4DisplayName.ToString().PadRight(13) + " : " + ConvertedZone4.DateTime + " \r\n" +
         "---------------------------------------------------------  \r\n" +         
         "END OF ALERT";

        // The parameterless SmtpClient takes its host, port and credentials from the
        // system.net/mailSettings configuration section.
        SmtpClient client = new SmtpClient();
        client.Send(mmsg);

        // If the send throws, the job has been started but the FailedScheduledTasks rows are left
        // and no redirect happens.
        conn.Close();

        // Deletes every FailedScheduledTasks row for this instance and job name, whichever step
        // failed.
        DbCommand dbCommandWrapper = db.GetSqlStringCommand("DELETE FROM FailedScheduledTasks WHERE InstanceName = @InstanceName AND JobName = @JobName");
        db.AddInParameter(dbCommandWrapper, "@InstanceName", DbType.String, lnkInstanceDetail.Text.ToString());
        db.AddInParameter(dbCommandWrapper, "@JobName", DbType.String, lblJobName.Text.ToString());
        db.ExecuteNonQuery(dbCommandWrapper);

        Response.Redirect("~/Dashboard.aspx");
    }

    protected void gv_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows carry a DataItem; header, footer and pager rows skip the check.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The comparison depends on the exact text produced by the SQL CASE in the history
            // queries; any change to that wording there stops the highlighting.
            string Status = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "run_status"));

            // Highlighting rows with Status Failed in red
            if (Status == "Failed")
            {
                e.Row.BackColor = System.Drawing.Color.Red;
            }
        }
    }
    
    /// <summary>
    /// Rebinds gv from the caption state. "Hide Steps" reverts to job-outcome rows only; otherwise
    /// every history row, including individual steps, is loaded. Neither query has an ORDER BY, so
    /// row order is left to the server.
    /// </summary>
    protected void btnFilter_Click(object sender, EventArgs e)
    {
        SqlConnection conn;
        SqlDataAdapter da;

        // The instance comes from the query string here, which a postback keeps, while
        // btnStartJob_Click reads the same name from the link text.
        conn = new SqlConnection(MsdbConnectionString(Request.QueryString["InstanceName"].ToString()));
        conn.Open();

        if (btnFilter.Text == "Hide Steps")
        {
            da = new SqlDataAdapter("SELECT step_name,CASE run_status When 0 THEN 'Failed' WHEN 1 THEN 'Succeeded' When 2 THEN 'Retry' WHEN 3 THEN 'Canceled' WHEN 4 THEN 'In-Progress' WHEN 5 THEN 'Unknown' END AS 'run_status',SUBSTRING(CAST(run_date AS CHAR(8)),5,2) + '/' + RIGHT(CAST(run_date AS CHAR(8)),2) + '/' + LEFT(CAST(run_date AS CHAR(8)),4)+' '+LEFT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) AS 'LastRunDate', LEFT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) AS 'duration' FROM sysjobhistory sjh WHERE job_id = @JobID and step_id = 0", conn);
            da.SelectCommand.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
            DataSet ds = new DataSet();
            da.Fill(ds, "data");
            gv.DataSource = ds;
            gv.DataBind();
            btnFilter.Text = "View Steps";
        }
        else
        {
            da = new SqlDataAdapter("SELECT step_name,CASE run_status When 0 THEN 'Failed' WHEN 1 THEN 'Succeeded' When 2 THEN 'Retry' WHEN 3 THEN 'Canceled' WHEN 4 THEN 'In-Progress' WHEN 5 THEN 'Unknown' END AS 'run_status',SUBSTRING(CAST(run_date AS CHAR(8)),5,2) + '/' + RIGHT(CAST(run_date AS CHAR(8)),2) + '/' + LEFT(CAST(run_date AS CHAR(8)),4)+' '+LEFT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_time AS VARCHAR(10)),6),2) AS 'LastRunDate', LEFT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(run_duration AS VARCHAR(10)),6),2) AS 'duration' FROM sysjobhistory sjh WHERE job_id = @JobID", conn);
            da.SelectCommand.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
            DataSet ds = new DataSet();
            da.Fill(ds, "data");
            gv.DataSource = ds;
            gv.DataBind();
            btnFilter.Text = "Hide Steps";
    }
        conn.Close();
    }

    /// <summary>
    /// Deletes every sysjobhistory row for the job, then marks the last outcome as success, and
    /// finally clears the application's failure records. Once the history is gone, BindData's grid
    /// for this job is empty.
    /// </summary>
    protected void btnClearHistory_Click(object sender, EventArgs e)
    {
        SqlConnection conn = new SqlConnection(MsdbConnectionString(Request.QueryString["InstanceName"].ToString()));
        conn.Open();

        SqlCommand cmd = conn.CreateCommand();
        cmd.CommandText = "DELETE FROM sysjobhistory WHERE job_id = @JobID";
        cmd.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
        cmd.CommandTimeout = 150;
        cmd.ExecuteNonQuery();

        SqlCommand cmdReset = conn.CreateCommand();
        cmdReset.CommandText = "UPDATE sysjobservers SET last_run_outcome = 1 WHERE job_id = @JobID";
        cmdReset.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
        cmdReset.CommandTimeout = 150;
        cmdReset.ExecuteNonQuery();

        conn.Close();

        DbCommand dbCommandWrapper = db.GetSqlStringCommand("DELETE FROM FailedScheduledTasks WHERE InstanceName = @InstanceName AND JobName = @JobName");
        db.AddInParameter(dbCommandWrapper, "@InstanceName", DbType.String, lnkInstanceDetail.Text.ToString());
        db.AddInParameter(dbCommandWrapper, "@JobName", DbType.String, lblJobName.Text.ToString());
        db.ExecuteNonQuery(dbCommandWrapper);

        Response.Redirect("~/Dashboard.aspx");
    }

    /// <summary>
    /// Acknowledges a failure without running anything or deleting history: it only marks the last
    /// outcome as success and removes the matching FailedScheduledTasks rows.
    /// </summary>
    protected void BtnMSDB_OK_Click(object sender, EventArgs e)
    {
        SqlConnection conn = new SqlConnection(MsdbConnectionString(Request.QueryString["InstanceName"].ToString()));
        conn.Open();

        SqlCommand cmdReset = conn.CreateCommand();
        cmdReset.CommandText = "UPDATE sysjobservers SET last_run_outcome = 1 WHERE job_id = @JobID";
        cmdReset.Parameters.AddWithValue("@JobID", lblJobID.Text.ToString());
        cmdReset.CommandTimeout = 150;
        cmdReset.ExecuteNonQuery();

        conn.Close();

        DbCommand dbCommandWrapper = db.GetSqlStringCommand("DELETE FROM FailedScheduledTasks WHERE InstanceName = @InstanceName AND JobName = @JobName");
        db.AddInParameter(dbCommandWrapper, "@InstanceName", DbType.String, lnkInstanceDetail.Text.ToString());
        db.AddInParameter(dbCommandWrapper, "@JobName", DbType.String, lblJobName.Text.ToString());
        db.ExecuteNonQuery(dbCommandWrapper);

        // Response.Redirect with one argument ends the response, so no code after it would run.
        Response.Redirect("~/Dashboard.aspx");
    }
}
