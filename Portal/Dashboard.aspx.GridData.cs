/*
 * Loads dashboard monitoring data from SQL Server views into GridView controls and hides columns
 * the current login may not see. Each Bind method calls its matching Get method, binds the
 * returned DataSet to a grid, then calls HideColumnIfNeeded once per column. HideColumnIfNeeded
 * asks sp_get_dashboard_cell_navigate about each cell. All of these share the strConn connection
 * string and open a new connection per query. LoadHeaderData stores the login's access level in
 * Session and alert settings in Application, and AlertsClick shows or hides the alerts panel.
 */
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
        /// <summary>
        /// Every query method here builds a new SqlConnection from this string, so it must be set
        /// before any Get, Bind or HideColumnIfNeeded call.
        /// </summary>
        private string strConn;
        String strAccessLevel;

        /// <summary>
        /// The button's own text holds the toggle state: "View" fetches, shows and relabels the
        /// panel, and any other text hides it.
        /// </summary>
        private void AlertsClick()
        {
            if (btnViewAlerts.Text == "View")
            {
                // Alerts are queried again each time the panel opens, so a reopened panel shows
                // current rows rather than the earlier bind.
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
        /// Hides a column's cells in the rendered header and data rows when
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
            // to the column count and nothing is hidden.
            foreach (DataControlField field in tgview.Columns)
            {
                if ((field.HeaderText.Trim().ToUpper() == tcol.Trim().ToUpper()) ||
                    (field.HeaderText.Replace(" ", "").Trim().ToUpper() == tcol.Trim().ToUpper()))
                    break;
                intCol++;
            }

            // One connection and stored procedure call is made per column check, so
            // BindWaitingOrBlockedProcessesData makes eight round trips after its own query.
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();

            SqlCommand cmd = new SqlCommand("sp_get_dashboard_cell_navigate", conn);

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = SqlHelper.DEFAULT_CMD_TIMEOUT;

            // The login comes from the authenticated request identity; every caller in this class
            // passes an empty string for @DashBoardDB.
            cmd.Parameters.Add(new SqlParameter("@login", Context.User.Identity.Name));
            cmd.Parameters.Add(new SqlParameter("@column", tcol));
            cmd.Parameters.Add(new SqlParameter("@DashBoardDB", tdb));

            SqlDataReader dr = cmd.ExecuteReader();
            // Only the first column of the first row is read. No row, or any value other than
            // "None", leaves the column visible.
            if (dr.HasRows == true)
            {
                dr.Read();
                string strURL = dr[0].ToString();

                // The index check covers the no-match case, where intCol equals Columns.Count and
                // indexing would fail.
                if (strURL == "None" && intCol < tgview.Columns.Count)
                {
                    // The header cell and the cell at the same index in every data row are hidden
                    // together so headings stay over their values; hidden cells keep their index.
                    tgview.HeaderRow.Cells[intCol].Visible = false;
                    // Rows holds the grid's rendered data rows, so the check has to run after
                    // DataBind to reach them.
                    foreach (GridViewRow row in tgview.Rows)
                    {
                        row.Cells[intCol].Visible = false;
                    }
                }
            }
            conn.Close();
        }

        /// <summary>
        /// Reads one row from sp_get_dashboard_header for the current login. Errors are logged
        /// through Common.LogError and swallowed, leaving earlier Session and Application values in
        /// place.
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
                // If the procedure returns no row, reading a column throws, and control goes to
                // the catch block, which logs it.
                dr.Read();

                strAccessLevel = (string)dr["sAccessLevel"];

                // The first access level read in a session is kept, and later calls do not
                // overwrite it.
                if (Session["sAccessLevel"] == null)
                    Session["sAccessLevel"] = strAccessLevel;

                // Application state is shared by all users, so the default logo path is set only
                // when no value exists yet.
                if (Application["ClientLogoPath"] == null)
                    Application["ClientLogoPath"] = "/DBADash/Images/DBADashboardBanner.jpg";

                // Unlike the logo path, this value is replaced on every call with the latest row's
                // value as a string.
                Application["AlertsEnabled"] = dr["Alerts_Enabled"].ToString();

                conn.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(this.Page.GetType().Name + ": LoadHeaderData()", ex);
            }
        }

/// <summary>
/// Each query keeps rows whose DatabaseName equals the connected database, or returns all rows when
/// the connected database is CentralManagementServer.
/// </summary>
protected DataSet GetWaitingOrBlockedProcesses() {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
                        
            SqlDataAdapter da = new SqlDataAdapter("SELECT wbp.* FROM DBADashboard_WaitingOrBlockedProcesses_CTE as wbp WHERE (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
            return ds;
        }
/// <summary>
/// Returns the app-relative default when the Application value is null or empty. Otherwise the
/// stored value is returned unchanged, for example the root-relative path LoadHeaderData sets.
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

        /// <summary>
        /// DataBind must run before the column checks, because HideColumnIfNeeded works on rendered
        /// header and data cells.
        /// </summary>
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

        /// <summary>
        /// Uses the same database filter as the other Get methods, with no ORDER BY, so row order
        /// is left to the server.
        /// </summary>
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

        /// <summary>
        /// Column names such as "WaitTime" match spaced headers like "Wait Time" through the
        /// space-removing comparison.
        /// </summary>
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

        /// <summary>
        /// Only gvBackupReport1 is bound here, with five column checks after the bind.
        /// </summary>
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

        /// <summary>
        /// Sorted by AvailablePct ascending, so the database with the least free space comes first.
        /// </summary>
        private DataSet GetLowFreeSpaceData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_LowFreeSpace_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer') ORDER BY AvailablePct", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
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

        /// <summary>
        /// The same shape as GetLowFreeSpaceData but sorted descending, so the most free space
        /// comes first.
        /// </summary>
        private DataSet GetHighFreeSpaceData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_HighFreeSpace_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer') ORDER BY AvailablePct DESC", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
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

        /// <summary>
        /// Returns every backup report row for the connected database, or for all databases on
        /// CentralManagementServer.
        /// </summary>
        private DataSet GetBackupReportData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_BackupReport_CTE WHERE  (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
            return ds;
        }

        /// <summary>
        /// The header text is compared without regard to case, so "isExpired" and "IsExpired" both
        /// match.
        /// </summary>
        protected void BindLockedAccountsData()
        {
            DataSet ds = GetLockedAccountsData();
            gvLockedOutSQLAccounts.DataSource = ds;
            gvLockedOutSQLAccounts.DataBind();

            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "isExpired", "");
            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "isLocked", "");
            HideColumnIfNeeded(this.gvLockedOutSQLAccounts, "LockOutTime", "");
        }

        /// <summary>
        /// ISNULL(AvailName, AlertInstanceName) makes a null AvailName match every instance.
        /// Otherwise only rows whose AlertInstanceName equals AvailName are kept. lastoccurance is
        /// also returned as AlertLastOccurance.
        /// </summary>
        private DataSet GetAlertsData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT a.*,lastoccurance as AlertLastOccurance FROM DBADashboard_Alerts_CTE a WHERE AlertInstanceName = ISNULL(AvailName, AlertInstanceName) AND (AlertDBName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);

            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();

            return ds;
        }
        
        /// <summary>
        /// One DataSet feeds both gvBulletin and gvAlerts, so the two grids show the same rows. No
        /// column checks run here.
        /// </summary>
        protected void BindAlertsData()
        {
            DataSet ds = GetAlertsData();
            gvBulletin.DataSource = ds;
            gvBulletin.DataBind();

            gvAlerts.DataSource = ds;
            gvAlerts.DataBind();
        }

        /// <summary>
        /// Follows the same open, fill and close pattern, returning locked account rows under the
        /// shared database filter.
        /// </summary>
        private DataSet GetLockedAccountsData()
        {
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM DBADashboard_LockedAccounts_CTE WHERE (DatabaseName = DB_NAME() OR DB_NAME() = 'CentralManagementServer')", conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            conn.Close();
            return ds;
        }
}
