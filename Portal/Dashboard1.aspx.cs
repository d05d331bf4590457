using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Win32;
using System.Web.UI.DataVisualization.Charting;

public partial class Dashboard : System.Web.UI.Page
    {
        private string strConn;
        String strAccessLevel;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Ticks elapsed since 1970-01-01, in 100-nanosecond units, not milliseconds or
            // seconds. One second after that instant gives 10,000,000. It is refreshed on every
            // request, postbacks included.
            hdClientUTC.Value = (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1).Ticks).ToString();
            strConn = Common.GetConnectionString();
            if (!IsPostBack)
            {
                // These three values are cleared on the first request so that LoadHeaderData's
                // "set only if null" checks store fresh values for this visit instead of keeping
                // earlier ones.
                Application["ClientLogoPath"] = null;
                Session["sAccessLevel"] = null;
                Session["UpdateError"] = null;

                // This must run before line 460. It is the only place shown that fills
                // Session["sAccessLevel"].
                LoadHeaderData();
                GetClientLogo();
                
                // The trailing "return false" cancels the LinkButton's postback, so
                // lnkAlertStatus_Click is not reached from this link. The browser goes straight to
                // the alert list.
                lnkAlertStatus.Attributes.Add("OnClick", "javascript:window.location.href='CriticalAlertList.aspx'; return false;");
            }

            // On postbacks this reads the value stored during the first request. It still needs
            // that session entry to be present.
            strAccessLevel = Session["sAccessLevel"].ToString();
        }

        /// <summary>
        /// Closes the bulletin panel and hides this button itself. The View handler is what shows
        /// it again.
        /// </summary>
        protected void btnAddBulletin_Click(object sender, EventArgs e)
        {
            divBulletin.Visible = false;
            btnViewBulletin.Text = "View";
            btnAddBulletin.Visible = false;
        }

        /// <summary>
        /// The button's own text ("View" or "Hide"), kept in view state, records whether the panel
        /// is open. Changing these literals here without matching the markup breaks the toggle. The
        /// other View handlers use the same pattern.
        /// </summary>
        protected void btnViewBulletin_Click(object sender, EventArgs e)
        {
            if (btnViewBulletin.Text == "View")
            {
                btnViewBulletin.Text = "Hide";
                BindAlertsData();
                divBulletin.Visible = true;
                btnAddBulletin.Visible = true;
            }
            else
            {
                btnViewBulletin.Text = "View";
                divBulletin.Visible = false;
                btnAddBulletin.Visible = true;
            }
        }

        protected void btnViewAlerts_Click(object sender, EventArgs e)
        {
            AlertsClick();
        }

        private void AlertsClick()
        {
            if (btnViewAlerts.Text == "View")
            {
                BindAlertsData();
                divAlerts.Visible = true;
                btnViewAlerts.Text = "Hide";
            }
            else
            {
                divAlerts.Visible = false;
                btnViewAlerts.Text = "View";
            }
        }


        /// <summary>
        /// Opening the panel binds fresh data before the grid is shown, and the Clear button is
        /// only offered while the list is visible.
        /// </summary>
        protected void btnViewFailedScheduledTAsks_Click(object sender, EventArgs e)
        {
            if (btnViewFailedScheduledTAsks.Text == "View")
            {
                BindFailedJobsData();

                gvFailedJobs.Visible = true;
                btnClearFailedScheduledTasks.Visible = true;
                btnViewFailedScheduledTAsks.Text = "Hide";
            }
            else
            {
                gvFailedJobs.Visible = false;
                btnClearFailedScheduledTasks.Visible = false;
                btnViewFailedScheduledTAsks.Text = "View";
            }
        }

        /// <summary>
        /// Runs the hide procedure, rebinds the failed-jobs grid and then collapses it. The next
        /// View reloads fresh rows. Finally the panel count is re-read from the dashboard summary.
        /// </summary>
        protected void btnClearFailedScheduledTasks_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(Common.GetConnectionString());
            string strSQL = "exec dbadash_JobFailedHide";

            SqlCommand cmd = new SqlCommand(strSQL, conn);
            cmd.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            try
            {
                conn.Open();
                cmd.ExecuteScalar();
                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": btnClearFailedScheduledTasks_Click()", ex);
            }

            // This runs even when the clear above failed, because the catch only logs the error.
            BindFailedJobsData();
            gvFailedJobs.Visible = false;
            btnClearFailedScheduledTasks.Visible = false;
            btnViewFailedScheduledTAsks.Text = "View";

            // The connection closed above is reopened for this second command. If the clear threw
            // before Close, the connection is still open and Open fails. That failure is logged by
            // the catch below.
            SqlCommand cmd2 = new SqlCommand("sp_bind_dashboard_data", conn);
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            cmd2.Parameters.Add(new SqlParameter("@login", Context.User.Identity.Name));

            try
            {
                conn.Open();
                SqlDataReader dr2 = cmd2.ExecuteReader();

                // If several rows come back, the label keeps the last row's count. If no rows come
                // back, the label keeps its previous text.
                while (dr2.Read())
                {
                    int JobFailedCount = (int)dr2["JobFailedCount"];
                    lblFailedScheduledTasks.Text = "&nbsp;Scheduled Tasks that have Failed: " + JobFailedCount.ToString();
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": btnClearFailedScheduledTasks_Click()", ex);
            }
        }

        /// <summary>
        /// Same toggle as the failed-jobs panel. The grid and its Clear All button are shown and
        /// hidden together.
        /// </summary>
        protected void btnViewWaitingOrBlockedProcesses_Click(object sender, EventArgs e)
        {
            if (btnViewWaitingOrBlockedProcesses.Text == "View")
            {
                BindWaitingOrBlockedProcessesData();

                gvWaitingOrBlockedProcesses.Visible = true;
                btnClearWaitingBlockedProcesses.Visible = true;
                btnViewWaitingOrBlockedProcesses.Text = "Hide";
            }
            else
            {
                gvWaitingOrBlockedProcesses.Visible = false;
                btnClearWaitingBlockedProcesses.Visible = false;
                btnViewWaitingOrBlockedProcesses.Text = "View";
            }
        }

        /// <summary>
        /// Mirrors the failed-jobs clear. It clears, rebinds, collapses the grid, and then
        /// refreshes the label count from sp_bind_dashboard_data on the same reopened connection.
        /// </summary>
        protected void btnClearWaitingBlockedProcesses_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(Common.GetConnectionString());
            string strSQL = "exec dbadash_ClearBlocksBlockedOrWaiting";

            SqlCommand cmd = new SqlCommand(strSQL, conn);
            cmd.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            try
            {
                conn.Open();
                cmd.ExecuteScalar();
                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": btnClearWaitingBlockedProcesses_Click()", ex);
            }

            BindWaitingOrBlockedProcessesData();

            gvWaitingOrBlockedProcesses.Visible = false;
            btnClearWaitingBlockedProcesses.Visible = false;
            btnViewWaitingOrBlockedProcesses.Text = "View";

            SqlCommand cmd2 = new SqlCommand("sp_bind_dashboard_data", conn);
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            cmd2.Parameters.Add(new SqlParameter("@login", Context.User.Identity.Name));

            try
            {
                conn.Open();
                SqlDataReader dr2 = cmd2.ExecuteReader();

                // The label ends up with the last row's BlockCount. It is left unchanged when no
                // row is returned.
                while (dr2.Read())
                {
                    int BlockCount = (int)dr2["BlockCount"];
                    lblWaitingOrBlockedProcesses.Text = "Processes that are Waiting or Blocked: " + BlockCount.ToString();
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": btnClearWaitingBlockedProcesses_Click()", ex);
            }
        }

        protected void btnViewLowFreeSpace_Click(object sender, EventArgs e)
        {
            if (btnViewLowFreeSpace.Text == "View")
            {
                BindLowFreeSpaceData();
                gvLowFreeSpace.Visible = true;
                btnViewLowFreeSpace.Text = "Hide";
            }
            else
            {
                gvLowFreeSpace.Visible = false;
                btnViewLowFreeSpace.Text = "View";
            }
        }

        protected void btnViewHighFreeSpace_Click(object sender, EventArgs e)
        {
            if (btnViewHighFreeSpace.Text == "View")
            {
                BindHighFreeSpaceData();
                gvHighFreeSpace.Visible = true;
                btnViewHighFreeSpace.Text = "Hide";
            }
            else
            {
                gvHighFreeSpace.Visible = false;
                btnViewHighFreeSpace.Text = "View";
            }
        }

        protected void btnBackupReport_Click(object sender, EventArgs e)
        {
            if (btnBackupReport.Text == "View")
            {
                BindBackupReportData();
                gvBackupReport1.Visible = true;
                btnBackupReport.Text = "Hide";
            }
            else
            {
                gvBackupReport1.Visible = false;
                btnBackupReport.Text = "View";
            }
        }

        protected void btnViewLockedOutSqlAccounts_Click(object sender, EventArgs e)
        {
            if (btnViewLockedOutSqlAccounts.Text == "View")
            {
                BindLockedAccountsData();
                gvLockedOutSQLAccounts.Visible = true;
                btnViewLockedOutSqlAccounts.Text = "Hide";
            }
            else
            {
                gvLockedOutSQLAccounts.Visible = false;
                btnViewLockedOutSqlAccounts.Text = "View";
            }
        }

        /// <summary>
        /// Every data row gets hover colouring and a click that opens the critical alert list. The
        /// header and other row types are left plain.
        /// </summary>
        protected void gvAlerts_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                    e.Row.Attributes.Add("OnMouseOver", "javascript:this.style.cursor='hand';this.style.backgroundColor='#E2DED6'");
                    e.Row.Attributes.Add("OnMouseOut", "javascript:this.style.backgroundColor='#FFFFFF'");
                    e.Row.Attributes.Add("OnClick", "javascript:window.location.href='CriticalAlertList.aspx'");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The same cell indexes are hidden in the header and in each data row so that columns stay
        /// aligned. Footer and pager rows are left unchanged.
        /// </summary>
        protected void gvBackupReport_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            switch (e.Row.RowType)
            {
                case DataControlRowType.DataRow:
                case DataControlRowType.Header:
                    e.Row.Cells[2].Visible = false;
                    e.Row.Cells[5].Visible = false;
                    e.Row.Cells[8].Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes a column's cells from the rendered header and data rows when
        /// sp_get_dashboard_cell_navigate returns "None" for this login and column. The grid must
        /// already be data-bound, because HeaderRow and Rows only exist after DataBind. The column
        /// definition is left alone, so every later bind shows the column again, and the check has
        /// to run after each bind.
        /// </summary>
        private void HideColumnIfNeeded(GridView tgview, string tcol, string tdb)
        {
            int intCol = 0;
            // Header text is compared without regard to case, both as written and with its spaces
            // removed. For example, "WaitTime" matches the header "Wait Time", and
            // "LastRunOutcome" matches "Last Run Outcome". When nothing matches, intCol ends equal
            // to the column count.
            foreach (DataControlField field in tgview.Columns)
            {
                if ((field.HeaderText.Trim().ToUpper() == tcol.Trim().ToUpper()) ||
                    (field.HeaderText.Replace(" ", "").Trim().ToUpper() == tcol.Trim().ToUpper()))
                    break;
                intCol++;
            }

            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();

            SqlCommand cmd = new SqlCommand("sp_get_dashboard_cell_navigate", conn);

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            cmd.Parameters.Add(new SqlParameter("@login", Context.User.Identity.Name));
            cmd.Parameters.Add(new SqlParameter("@column", tcol));
            cmd.Parameters.Add(new SqlParameter("@DashBoardDB", tdb));

            SqlDataReader dr = cmd.ExecuteReader();
            // Only the first row's first field is used. An empty result, or any value other than
            // "None", leaves the column shown.
            if (dr.HasRows == true)
            {
                dr.Read();
                string strURL = dr[0].ToString();
                conn.Close();

                if (strURL == "None")
                {
                    // The header cell and the cell at the same index in every data row are removed
                    // together so headings stay over their values.
                    tgview.HeaderRow.Cells.RemoveAt(intCol);
                    foreach (GridViewRow row in tgview.Rows)
                    {
                        row.Cells.RemoveAt(intCol);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a single row of header settings for the current login. Later rows are ignored.
        /// </summary>
        private void LoadHeaderData()
        {
            string strAccessLevel;

            SqlConnection conn = new SqlConnection(strConn);

            SqlCommand cmd = new SqlCommand("sp_get_dashboard_header", conn);

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            cmd.Parameters.Add(new SqlParameter("@login", Context.User.Identity.Name));
            try
            {
                conn.Open();
                SqlDataReader dr = cmd.ExecuteReader();
                dr.Read();

                strAccessLevel = (string)dr["sAccessLevel"];

                // Because the value is written only when empty, the Session["sAccessLevel"] = null
                // on line 451 is what lets a new first request replace it.
                if (Session["sAccessLevel"] == null)
                    Session["sAccessLevel"] = strAccessLevel;

                // The logo path is application-wide. It is shared by every user and set only once
                // until something clears it again.
                if (Application["ClientLogoPath"] == null)
                    Application["ClientLogoPath"] = "/DBADash/Images/DBADashboardBanner.jpg";

                // This is stored in Application state, so whichever login loads the page last sets
                // the value for all users.
                Application["AlertsEnabled"] = dr["Alerts_Enabled"].ToString();

                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": LoadHeaderData()", ex);
            }
        }

protected DataSet GetWaitingOrBlockedProcesses() {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
                        
            // Rows are limited to the connected database's own name, except when connected to
            // CentralManagementServer, where every row is returned. The other dashboard queries
            // use the same rule.
            SqlDataAdapter da = new SqlDataAdapter("SELECT wbp.* FROM DBADashboard_WaitingOrBlockedProcesses_CTE as wbp WHERE (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }
/// <summary>
/// A null path gives the default "~/" image path. An empty string also keeps that default. Any
/// other stored text is returned as is.
/// </summary>
private string GetClientLogo()
        {
            string ClientLogo = "~/Images/DBADashboardBanner.jpg";

            if (Application["ClientLogoPath"] == null)
                return ClientLogo;

            if (Application["ClientLogoPath"].ToString() != String.Empty)
                ClientLogo = Application["ClientLogoPath"].ToString();

            return ClientLogo;
        }

        protected void BindFailedJobsData()
        {
            DataSet ds = GetFailedJobsData();
            gvFailedJobs.DataSource = ds;
            gvFailedJobs.DataBind();

            HideColumnIfNeeded(this.gvFailedJobs, "Details", "");
            HideColumnIfNeeded(this.gvFailedJobs, "InstanceName", "");
            HideColumnIfNeeded(this.gvFailedJobs, "JobName", "");
            HideColumnIfNeeded(this.gvFailedJobs, "LastRunOutcome", "");
            HideColumnIfNeeded(this.gvFailedJobs, "LastRunDate", "");
        }

        private DataSet GetFailedJobsData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT j.* FROM DBADashboard_JobsFailed_CTE as j WHERE (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
            return ds;
        }

        protected void BindWaitingOrBlockedProcessesData()
        {
            DataSet ds = GetWaitingOrBlockedProcesses();
            gvWaitingOrBlockedProcesses.DataSource = ds;
            gvWaitingOrBlockedProcesses.DataBind();

            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "Instance", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "Spid", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "Blocked", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "Database", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "CMD", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "CPU", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "Memory", "");
            HideColumnIfNeeded(this.gvWaitingOrBlockedProcesses, "WaitTime", "");
        }

        protected void BindBackupReportData()
        {
            DataSet ds1 = GetBackupReportData();
            gvBackupReport1.DataSource = ds1;
            gvBackupReport1.DataBind();

            HideColumnIfNeeded(this.gvBackupReport1, "InstanceName", "");
            HideColumnIfNeeded(this.gvBackupReport1, "DatabaseName", "");
            HideColumnIfNeeded(this.gvBackupReport1, "HrsSinceLastFullBackup", "");
            HideColumnIfNeeded(this.gvBackupReport1, "HrsSinceLastDiff", "");
            HideColumnIfNeeded(this.gvBackupReport1, "HrsSinceLastLog", "");
        }

        private DataSet GetLowFreeSpaceData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            // Sorted ascending so that the databases with the smallest available percentage come
            // first.
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_LowFreeSpace_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer') ORDER BY AvailablePct", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        protected void BindLowFreeSpaceData()
        {
            DataSet ds = GetLowFreeSpaceData();
            gvLowFreeSpace.DataSource = ds;
            gvLowFreeSpace.DataBind();

            HideColumnIfNeeded(this.gvLowFreeSpace, "InstanceName", "");
            HideColumnIfNeeded(this.gvLowFreeSpace, "DatabaseName", "");
            HideColumnIfNeeded(this.gvLowFreeSpace, "SizeMB", "");
            HideColumnIfNeeded(this.gvLowFreeSpace, "UsedMB", "");
            HideColumnIfNeeded(this.gvLowFreeSpace, "AvailableMB", "");
            HideColumnIfNeeded(this.gvLowFreeSpace, "AvailablePct", "");
        }

        private DataSet GetHighFreeSpaceData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            // Sorted descending so that the databases with the largest available percentage come
            // first.
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_HighFreeSpace_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer') ORDER BY AvailablePct DESC", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        protected void BindHighFreeSpaceData()
        {
            DataSet ds = GetHighFreeSpaceData();
            gvHighFreeSpace.DataSource = ds;
            gvHighFreeSpace.DataBind();

            HideColumnIfNeeded(this.gvHighFreeSpace, "InstanceName", "");
            HideColumnIfNeeded(this.gvHighFreeSpace, "DatabaseName", "");
            HideColumnIfNeeded(this.gvHighFreeSpace, "SizeMB", "");
            HideColumnIfNeeded(this.gvHighFreeSpace, "UsedMB", "");
            HideColumnIfNeeded(this.gvHighFreeSpace, "AvailableMB", "");
            HideColumnIfNeeded(this.gvHighFreeSpace, "AvailablePct", "");
        }

        private DataSet GetBackupReportData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_BackupReport_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        protected void BindLockedAccountsData()
        {
            DataSet ds = GetLockedAccountsData();
            gvLockedOutSQLAccounts.DataSource = ds;
            gvLockedOutSQLAccounts.DataBind();

            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "isExpired", "");
            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "isLocked", "");
            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "LockOutTime", "");
        }

        private DataSet GetAlertsData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            // An instance row is kept when AvailName is NULL, or when AvailName equals
            // AlertInstanceName.
            SqlDataAdapter da = new SqlDataAdapter("SELECT a.*,lastoccurance as AlertLastOccurance FROM DBADashboard_Alerts_CTE a WHERE AlertInstanceName = ISNULL(AvailName, AlertInstanceName) AND (AlertDBName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);

            DataSet ds = new DataSet();
            da.Fill(ds);

            return ds;
        }
        
        /// <summary>
        /// The one alerts result is bound to both the bulletin grid and the alerts grid. The View
        /// buttons for both panels therefore show data from the same query.
        /// </summary>
        protected void BindAlertsData()
        {
            DataSet ds = GetAlertsData();
            gvBulletin.DataSource = ds;
            gvBulletin.DataBind();

            gvAlerts.DataSource = ds;
            gvAlerts.DataBind();
        }

        private DataSet GetLockedAccountsData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_LockedAccounts_CTE WHERE (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }
}
