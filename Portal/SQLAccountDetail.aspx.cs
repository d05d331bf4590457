/*
 * Admin-only page that shows one row of the LOGIN_SQL table, chosen by the InstanceName and
 * LoginName query-string values, and lets the user unlock or un-expire that SQL Server login.
 * Page_Load checks the sAdministrator session flag and then refills the text boxes on every
 * request, so the click handlers read the instance and login name as loaded from that row. Both
 * action handlers open a direct connection to the named instance's master database and run a fixed
 * order of ALTER LOGIN statements. They then e-mail a notice stamped with four configured time
 * zones and delete the LOGIN_SQL row. The radio-list and checkbox handlers only change which
 * password options are shown or checked.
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
using System.Net.Mail;

public partial class SQLAccountDetail : System.Web.UI.Page
{
    /// <summary>
    /// Enterprise Library handle for the "Application_Data" database, which holds the LOGIN_SQL and
    /// Config tables; the target SQL instance is reached separately through SqlConnection.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToBoolean returns false for a null object, so a session without sAdministrator
        // is sent away the same as a false flag.
        if (!Convert.ToBoolean(Session["sAdministrator"]))
        {
            // The one-argument Redirect ends the response by throwing ThreadAbortException, so
            // BindData is not reached for non-administrators.
            Response.Redirect("~/AccessDenied.aspx");
        }
        // There is no IsPostBack check, so this runs on postbacks too, before any click handler.
        // It overwrites the posted instance and login text with the stored row. Boxes it does not
        // set, such as txtComments, txtEMailAddress and txtNewPassword, keep their posted values.
        BindData();
    }

    /// <summary>
    /// Loads the row matching both query-string keys and copies its columns into the read-only
    /// display. A missing query-string key makes ToString throw a NullReferenceException. A key
    /// pair with no row makes Rows[0] throw.
    /// </summary>
    private void BindData()
    {
        string SqlStmt;
        DataSet ds;
        DataRow dr;

        SqlStmt = "SELECT * FROM LOGIN_SQL WHERE InstanceName = @InstanceName AND LoginName = @LoginName";

        DbCommand selectCommand = db.GetSqlStringCommand(SqlStmt);
        db.AddInParameter(selectCommand, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        db.AddInParameter(selectCommand, "@LoginName", DbType.String, Request.QueryString["LoginName"].ToString());

        ds = db.ExecuteDataSet(selectCommand);
        // Only the first matching row is shown; any duplicate rows for the same instance and login
        // are ignored.
        dr = ds.Tables[0].Rows[0];

        txtInstanceName.Text = dr["InstanceName"].ToString();
        txtLoginName.Text = dr["LoginName"].ToString();
        txtIsExpired.Text = dr["isExpired"].ToString();
        txtIsLocked.Text = dr["isLocked"].ToString();
        txtLockoutTime.Text = dr["lockouttime"].ToString();
        txtIsPolicyChecked.Text = dr["is_policy_checked"].ToString();
        txtIsExpirationChecked.Text = dr["is_expiration_checked"].ToString();
        txtDefaultDatabase.Text = dr["default_database_name"].ToString();
        txtCreateDate.Text = dr["create_date"].ToString();
        txtModifyDate.Text = dr["modify_date"].ToString();

        // A bit column read into a DataSet becomes a Boolean, whose text is "True", so this
        // matches only a set flag.
        if (dr["isLocked"].ToString() == "True")
        {
            txtIsLocked.Font.Bold = true;
            txtIsLocked.ForeColor=System.Drawing.Color.Red;
        }

        // The column is named "isExpired" above but "IsExpired" here. The lookup still works
        // because DataRow column names match without regard to case when only one column fits.
        if (dr["IsExpired"].ToString() == "True")
        {
            txtIsExpired.Font.Bold = true;
            txtIsExpired.ForeColor = System.Drawing.Color.Red;
        }

        // The unlock and un-expire panels are shown only when their flag is set. A DBNull flag
        // makes Convert.ToBoolean throw.
        tblPasswordIsLocked.Visible = Convert.ToBoolean(dr["isLocked"]);
        tblIsExpired.Visible = Convert.ToBoolean(dr["isExpired"]);
    }

    /// <summary>
    /// Unlocks the login in one of three ways chosen by rdoUnlockType: "0" keeps the password, "1"
    /// sets the typed password, and "2" sets a generated password that must be changed at next
    /// login. It then mails a notice and removes the LOGIN_SQL row.
    /// </summary>
    protected void btnUnlockLogin_Click(object sender, EventArgs e)
    {
        string Time1DisplayName;
        string Time2DisplayName;
        string Time3DisplayName;
        string Time4DisplayName;
        string Time1TimeZoneID;
        string Time2TimeZoneID;
        string Time3TimeZoneID;
        string Time4TimeZoneID;
        DateTimeOffset Time1Val;
        DateTimeOffset Time2Val;
        DateTimeOffset Time3Val;
        DateTimeOffset Time4Val;
        // The time is captured once, so all four zone lines in the mail show the same instant.
        DateTimeOffset currentTime = DateTimeOffset.Now;

        // Each setting comes from one Config row. These reads sit outside the try, so a missing
        // row (null from ExecuteScalar) or an unknown zone ID below raises out of the handler
        // instead of reaching the catch.
        Time1DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        Time2DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        Time3DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        Time4DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();
        Time1TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        Time2TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        Time3TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        Time4TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // ConvertTime keeps the instant and changes only the offset. For example, 12:00 +00:00
        // converted to a +05:30 zone gives 17:30 +05:30, and .DateTime later prints 17:30 with no
        // offset.
        Time1Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time1TimeZoneID.ToString()));
        Time2Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time2TimeZoneID.ToString()));
        Time3Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time3TimeZoneID.ToString()));
        Time4Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time4TimeZoneID.ToString()));

        SqlConnection SqlConnect = null;
        try
        {
            //Open Connection To The SQL Instance
            string SqlConnectStr;
            // The server name is taken from the loaded row. Integrated Security connects as the
            // web process's Windows identity, which needs rights to ALTER LOGIN there. With
            // Pooling=False, each Close really ends the session.
            SqlConnectStr = "server=" + txtInstanceName.Text.ToString() +
                ";database=master;Integrated Security=SSPI;Pooling=False";
            SqlConnect = new SqlConnection(SqlConnectStr);

            SqlConnect.Open();
            SqlCommand SqlCmd = SqlConnect.CreateCommand();

            //If the User Chose to Unlock Without Changing The Password
            if (rdoUnlockType.SelectedItem.Value.ToString() == "0")
            {
                //Unlock The Account
                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_EXPIRATION=OFF";
                // Expiration checking is switched off together with policy checking, because SQL
                // Server rejects CHECK_EXPIRATION=ON while CHECK_POLICY is OFF.
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_POLICY=OFF";
                // In SQL Server, turning CHECK_POLICY off resets the login's lockout time, which
                // is what frees a locked account without touching its password.
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] Enable";
                // ENABLE also re-enables the login in case it was disabled, not just locked.
                SqlCmd.ExecuteNonQuery();

                // Policy is restored before expiration because SQL Server refuses
                // CHECK_EXPIRATION=ON while CHECK_POLICY is OFF. The UI only offers the expiration
                // box while the policy box is checked.
                if (chkEnforcePasswordPolicy.Checked)
                {
                    SqlCmd.CommandText = "ALTER LOGIN [" +
                        txtLoginName.Text.ToString().Replace("]", "]]") +
                        "] WITH CHECK_POLICY=ON";
                    SqlCmd.ExecuteNonQuery();
                }

                // The "Exiration" spelling is the control's actual ID and must stay as written.
                if (chkEnforcePasswordExiration.Checked)
                {
                    SqlCmd.CommandText = "ALTER LOGIN [" +
                        txtLoginName.Text.ToString().Replace("]", "]]") +
                        "] WITH CHECK_EXPIRATION=ON";
                    SqlCmd.ExecuteNonQuery();
                }

                //Setup Notification
                MailMessage message = new MailMessage();
                // The user-typed address is the main recipient. MailAddressCollection.Add throws
                // on an empty or malformed address, which sends control to the catch after the
                // ALTERs have already run.
                message.To.Add(txtEMailAddress.Text.ToString());
                // The value from Utility.DBANotificationEMailString is added as a copy recipient.
                message.CC.Add(Utility.DBANotificationEMailString());
                message.Subject = "DBA Alert: SQL Account Unlocked";
                // PadRight(13) lines the zone labels up with the fixed labels. For example, "UTC"
                // becomes "UTC" plus ten spaces, putting its colon in the same column as " SQL
                // Instance  :". Longer names are not cut, so they push the colon right.
                message.Body = "--------------------------" +
                    "---------------------------" +
                    " \r\n       Alert   : SQL Account Unlocked " +
                    "\r\n-----------------------------------------------------" +
                    " \r\n SQL Instance  : " + txtInstanceName.Text.ToString() +
                    " \r\n  SQL Account  : " + txtLoginName.Text.ToString() +
                    " \r\n SQL Password  : Not Applicable (use existing password)" +
                    " \r\n     Comments  : " + txtComments.Text.ToString() +
                    " \r\n  \r\n-----------------------------------------------------" +
                    " \r\n Actioned By   : " + Session["sFullUserName"].ToString() +
                    " \r\n-----------------------------------------------------" +
                    " \r\n " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1Val.DateTime.ToString() +
                    " \r\n " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2Val.DateTime.ToString() +
                    " \r\n " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3Val.DateTime.ToString() +
                    " \r\n " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4Val.DateTime.ToString() +
                    " \r\n-----------------------------------------------------" +
                    " \r\nEND OF MESSAGE \r\n";
                // The parameterless SmtpClient takes host and port from the application's mail
                // settings. Send blocks, and a failure lands in the catch with the login already
                // changed and the LOGIN_SQL row kept.
                SmtpClient smtp = new SmtpClient();
                smtp.Send(message);
            }

            // If the User Chose to Unlock with a New Password
            if (rdoUnlockType.SelectedItem.Value.ToString() == "1")
            {
                //Unlock the Login and Set New Password
                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_EXPIRATION=OFF";
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_POLICY=OFF";
                // The same policy-off step as option 0 clears any lockout state before the new
                // password is set.
                SqlCmd.ExecuteNonQuery();
                
                // Single quotes are doubled so the password stays one T-SQL string literal; for
                // example, ab'c becomes 'ab''c'. UNLOCK clears the lockout together with the
                // password change. This branch sends no ENABLE.
                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH PASSWORD = '" +
                    txtNewPassword.Text.ToString().Replace("'", "''") +
                    "' UNLOCK";
                SqlCmd.ExecuteNonQuery();

                // Policy goes back on before expiration, as in option 0. If the policy is now
                // checked, SQL Server tests the new password against it only on later changes, not
                // on this one.
                if (chkEnforcePasswordPolicy.Checked)
                {
                    SqlCmd.CommandText = "ALTER LOGIN [" +
                        txtLoginName.Text.ToString().Replace("]", "]]") +
                        "] WITH CHECK_POLICY=ON";
                    SqlCmd.ExecuteNonQuery();
                }

                if (chkEnforcePasswordExiration.Checked)
                {
                    SqlCmd.CommandText = "ALTER LOGIN [" +
                        txtLoginName.Text.ToString().Replace("]", "]]") +
                        "] WITH CHECK_EXPIRATION=ON";
                    SqlCmd.ExecuteNonQuery();
                }

                //Setup Notification
                MailMessage message = new MailMessage();
                message.To.Add(txtEMailAddress.Text.ToString());
                message.CC.Add(Utility.DBANotificationEMailString());
                message.Subject = "DBA Alert: SQL Account Unlocked";
                // The body includes the typed password as entered, so the recipient can pass it
                // on.
                message.Body = "----------------------------------------------------- " +
                    "\r\n       Alert   : SQL Account Unlocked " +
                    "\r\n----------------------------------------------------- " +
                    "\r\n SQL Instance  : " + txtInstanceName.Text.ToString() +
                    " \r\n  SQL Account  : " + txtLoginName.Text.ToString() +
                    " \r\n SQL Password  : " + txtNewPassword.Text.ToString() +
                    " \r\n     Comments  : " + txtComments.Text.ToString() +
                    " \r\n  \r\n----------------------------------------------------- " +
                    "\r\n Actioned By   : " + Session["sFullUserName"].ToString() +
                    " \r\n----------------------------------------------------- " +
                    "\r\n " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1Val.DateTime.ToString() +
                    " \r\n " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2Val.DateTime.ToString() +
                    " \r\n " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3Val.DateTime.ToString() +
                    " \r\n " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4Val.DateTime.ToString() +
                    " \r\n-----------------------------------------------------" +
                    " \r\nEND OF MESSAGE \r\n";
                SmtpClient smtp = new SmtpClient();
                smtp.Send(message);
            }

            // if the User Chose to Unlock with a Generically Assigned Password
            if (rdoUnlockType.SelectedItem.Value.ToString() == "2")
            {
                // Generates a 12-character password with at least 2 non-alphanumeric characters;
                // such a character can be a quote, which the doubling below keeps inside the
                // literal.
                string GenericPassword = Membership.GeneratePassword(12, 2);

                //Unlock the Login
                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_EXPIRATION=OFF";
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_POLICY=OFF";
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] Enable";
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_POLICY=ON";
                // Both checks are turned on regardless of the checkboxes because SQL Server only
                // accepts MUST_CHANGE when CHECK_POLICY and CHECK_EXPIRATION are both ON. That is
                // also why the radio handler hides and clears those boxes for this option.
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH CHECK_EXPIRATION=ON";
                SqlCmd.ExecuteNonQuery();

                // MUST_CHANGE forces the user to choose a new password at next login. Setting a
                // password also clears the earlier lockout.
                SqlCmd.CommandText = "ALTER LOGIN [" +
                    txtLoginName.Text.ToString().Replace("]", "]]") +
                    "] WITH PASSWORD = '" +
                    GenericPassword.Replace("'", "''") +
                    "' MUST_CHANGE";
                SqlCmd.ExecuteNonQuery();

                //Setup Notification
                MailMessage message = new MailMessage();
                message.To.Add(txtEMailAddress.Text.ToString());
                message.CC.Add(Utility.DBANotificationEMailString());
                message.Subject = "DBA Alert: SQL Account Unlocked";
                // The generated password exists only in this mail, so it is the only way the user
                // learns it.
                message.Body = "----------------------------------------------------- " +
                    "\r\n       Alert   : SQL Account Unlocked " +
                    "\r\n----------------------------------------------------- " +
                    "\r\n SQL Instance  : " + txtInstanceName.Text.ToString() +
                    " \r\n  SQL Account  : " + txtLoginName.Text.ToString() +
                    " \r\n SQL Password  : " + GenericPassword +
                    " \r\n     Comments  : " + txtComments.Text.ToString() +
                    " \r\n  \r\n----------------------------------------------------- " +
                    "\r\n Actioned By   : " + Session["sFullUserName"].ToString() +
                    " \r\n----------------------------------------------------- " +
                    "\r\n " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1Val.DateTime.ToString() +
                    " \r\n " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2Val.DateTime.ToString() +
                    " \r\n " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3Val.DateTime.ToString() +
                    " \r\n " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4Val.DateTime.ToString() +
                    " \r\n-----------------------------------------------------" +
                    " \r\nEND OF MESSAGE \r\n";
                SmtpClient smtp = new SmtpClient();
                smtp.Send(message);
            }
            
            //Close Connection to SQL Instance
            SqlConnect.Close();

            //Delete The Account From The LOGIN_SQL Table So It is no Longer a Defect
            DbCommand dbCommand = db.GetSqlStringCommand("DELETE FROM LOGIN_SQL WHERE InstanceName = @InstanceName and LoginName = @LoginName");
            // The row is deleted by the same key pair BindData loaded. If SelectedItem matched
            // none of "0", "1" or "2", no ALTER ran, yet this delete still happens.
            db.AddInParameter(dbCommand, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
            db.AddInParameter(dbCommand, "@LoginName", DbType.String, txtLoginName.Text.ToString());
            // This runs only after every ALTER and the mail have succeeded; any earlier exception
            // skips it and the row stays listed.
            db.ExecuteNonQuery(dbCommand);

            MessageBox.Show("SQLAccount Unlock: SUCCESSFUL");

            // Passing false stops Redirect from throwing ThreadAbortException inside the try,
            // which the catch(Exception) below would otherwise report as a failure.
            Response.Redirect("~/Dashboard.aspx", false);
        }

        catch (Exception ex)
        {
            // SqlConnect is null only if building the connection failed. Close is harmless on an
            // already closed connection. ALTER statements that ran before the failure are not
            // rolled back, since no transaction wraps them.
            if (SqlConnect != null)
            {
                SqlConnect.Close();
            }
            MessageBox.Show("SQLAccount Unlock: UNSUCCESSFUL - " + ex.Message.ToString());
        }
    }

    /// <summary>
    /// Changes which inputs are shown to fit the chosen unlock type; only the three values "0", "1"
    /// and "2" change anything.
    /// </summary>
    protected void rdoUnlockType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Options 0 and 1 show the policy box but leave the expiration box's visibility to
        // chkEnforcePasswordPolicy_CheckedChanged.
        if (rdoUnlockType.SelectedItem.Value.ToString() == "0")
        {
            txtNewPassword.Visible = false;
            lblNewPassword.Visible = false;
            chkEnforcePasswordPolicy.Visible = true;
        }

        if (rdoUnlockType.SelectedItem.Value.ToString() == "1")
        {
            txtNewPassword.Visible = true;
            lblNewPassword.Visible = true;
            chkEnforcePasswordPolicy.Visible = true;
        }

        if (rdoUnlockType.SelectedItem.Value.ToString() == "2")
        {
            txtNewPassword.Visible = false;
            lblNewPassword.Visible = false;
            // Both boxes are cleared as well as hidden, so values left checked from another option
            // cannot carry over; option 2 sets both checks itself.
            chkEnforcePasswordPolicy.Checked = false;
            chkEnforcePasswordExiration.Checked = false;
            chkEnforcePasswordPolicy.Visible = false;
            chkEnforcePasswordExiration.Visible = false;
        }
    }

    /// <summary>
    /// Offers the expiration box only while the policy box is checked, matching SQL Server's rule
    /// that expiration checking needs policy checking.
    /// </summary>
    protected void chkEnforcePasswordPolicy_CheckedChanged(object sender, EventArgs e)
    {
        if (chkEnforcePasswordPolicy.Checked)
        {
            chkEnforcePasswordExiration.Visible = true;
        }

        if (!chkEnforcePasswordPolicy.Checked)
        {
            // Clearing before hiding keeps a hidden, still-checked expiration box from causing
            // CHECK_EXPIRATION=ON after policy was left off.
            chkEnforcePasswordExiration.Checked = false;
            chkEnforcePasswordExiration.Visible = false;
        }
    }

    /// <summary>
    /// Runs the same ALTER sequence as the generated-password option but keeps the current
    /// password. It always turns both checks back on, ignoring the checkboxes, then mails the DBA
    /// address and removes the LOGIN_SQL row.
    /// </summary>
    protected void btnUnExpireAccount_Click(object sender, EventArgs e)
    {
        string Time1DisplayName;
        string Time2DisplayName;
        string Time3DisplayName;
        string Time4DisplayName;
        string Time1TimeZoneID;
        string Time2TimeZoneID;
        string Time3TimeZoneID;
        string Time4TimeZoneID;
        DateTimeOffset Time1Val;
        DateTimeOffset Time2Val;
        DateTimeOffset Time3Val;
        DateTimeOffset Time4Val;
        // One captured instant is shared by all four zone lines, as in the unlock handler.
        DateTimeOffset currentTime = DateTimeOffset.Now;

        // These Config and time-zone lookups are outside the try, as in the unlock handler, so
        // their failures skip the catch below.
        Time1DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        Time2DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        Time3DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        Time4DisplayName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();
        Time1TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        Time2TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        Time3TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        Time4TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        Time1Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time1TimeZoneID.ToString()));
        Time2Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time2TimeZoneID.ToString()));
        Time3Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time3TimeZoneID.ToString()));
        Time4Val = TimeZoneInfo.ConvertTime(currentTime, TimeZoneInfo.FindSystemTimeZoneById(Time4TimeZoneID.ToString()));

        SqlConnection SqlConnect = null;
        try
        {
            //Open Connection To The SQL Instance
            string SqlConnectStr;
            // The connection is built the same way as in the unlock handler, to master on the
            // instance from the loaded row, using the process identity.
            SqlConnectStr = "server=" + txtInstanceName.Text.ToString() +
                ";database=master;Integrated Security=SSPI;Pooling=False";
            SqlConnect = new SqlConnection(SqlConnectStr);

            SqlConnect.Open();
            SqlCommand SqlCmd = SqlConnect.CreateCommand();

            //Unlock The Account
            SqlCmd.CommandText = "ALTER LOGIN [" +
                txtLoginName.Text.ToString().Replace("]", "]]") +
                "] WITH CHECK_EXPIRATION=OFF";
            // Both checks go off first (expiration, then policy), which resets the login's policy
            // state before it is re-enabled.
            SqlCmd.ExecuteNonQuery();

            SqlCmd.CommandText = "ALTER LOGIN [" +
                txtLoginName.Text.ToString().Replace("]", "]]") +
                "] WITH CHECK_POLICY=OFF";
            SqlCmd.ExecuteNonQuery();

            SqlCmd.CommandText = "ALTER LOGIN [" +
                txtLoginName.Text.ToString().Replace("]", "]]") +
                "] Enable";
            SqlCmd.ExecuteNonQuery();

            // Checks are restored policy first, then expiration, because SQL Server rejects
            // CHECK_EXPIRATION=ON while CHECK_POLICY is OFF.
            SqlCmd.CommandText = "ALTER LOGIN [" +
                txtLoginName.Text.ToString().Replace("]", "]]") +
                "] WITH CHECK_POLICY=ON";
            SqlCmd.ExecuteNonQuery();

            SqlCmd.CommandText = "ALTER LOGIN [" +
                txtLoginName.Text.ToString().Replace("]", "]]") +
                "] WITH CHECK_EXPIRATION=ON";
            SqlCmd.ExecuteNonQuery();

            //Setup Notification
            MailMessage message = new MailMessage();
            // Unlike the unlock mail, this goes only to the DBA address as main recipient and
            // carries no password or comments.
            message.To.Add(Utility.DBANotificationEMailString());
            message.Subject = "DBA Alert: SQL Account Un-Expired";
            message.Body = "----------------------------------------------------- " +
                "\r\n       Alert   : SQL Account Un-Expired " +
                "\r\n----------------------------------------------------- " +
                "\r\n SQL Instance  : " + txtInstanceName.Text.ToString() +
                " \r\n  SQL Account  : " + txtLoginName.Text.ToString() +
                " \r\n  \r\n----------------------------------------------------- " +
                "\r\n Actioned By   : " + Session["sFullUserName"].ToString() +
                " \r\n----------------------------------------------------- " +
                "\r\n " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1Val.DateTime.ToString() +
                " \r\n " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2Val.DateTime.ToString() +
                " \r\n " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3Val.DateTime.ToString() +
                " \r\n " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4Val.DateTime.ToString() +
                " \r\n-----------------------------------------------------" +
                " \r\nEND OF MESSAGE \r\n";
            SmtpClient smtp = new SmtpClient();
            // A send failure jumps to the catch with the login already altered and the LOGIN_SQL
            // row still present.
            smtp.Send(message);

            //Close Connection to SQL Instance
            SqlConnect.Close();

            //Delete The Account From The LOGIN_SQL Table So It is no Longer a Defect
            DbCommand dbCommand = db.GetSqlStringCommand("DELETE FROM LOGIN_SQL WHERE InstanceName = @InstanceName and LoginName = @LoginName");
            // Deleting by the loaded key pair removes the row, so it no longer appears in the
            // listing once the account has been handled.
            db.AddInParameter(dbCommand, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
            db.AddInParameter(dbCommand, "@LoginName", DbType.String, txtLoginName.Text.ToString());
            db.ExecuteNonQuery(dbCommand);

            MessageBox.Show("SQLAccount UnExpire: SUCCESSFUL");

            // Passing false stops Redirect from throwing inside the try, where catch(Exception)
            // would report it as a failure.
            Response.Redirect("~/Dashboard.aspx", false);
        }

        catch (Exception ex)
        {
            // The connection is closed only if it was created. Statements already run stay
            // applied, since no transaction wraps them.
            if (SqlConnect != null)
            {
                SqlConnect.Close();
            }
            MessageBox.Show("SQLAccount UnExpire: UNSUCCESSFUL - " + ex.Message.ToString());
        }
    }
}
