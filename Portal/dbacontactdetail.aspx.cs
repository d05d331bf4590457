/*
 * Edits, deletes or test-mails one DBA contact, chosen by the DBAContactID query value that each
 * handler reads again. First load fills the form from the row via BindData. Update writes every
 * field back and delete removes the row, and both then redirect to site administration. The two
 * test buttons send a fixed message to the contact and on-call addresses as currently typed in the
 * form.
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
using System.Net.Mail;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class DBAContactDetail : System.Web.UI.Page
{
    /// <summary>
    /// Built per page instance from the Application_Data configuration; all of this page's commands
    /// run through it.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ////Add Delete Javascript Popup
            btnDelete.Attributes.Add("OnCLick", "return confirm('Are you sure you want to delete this contact from the repository?');");

            // Binding only on first load keeps the user's edits on postback; rebinding would
            // overwrite them before btnUpdate_Click reads the boxes.
            BindData();
        }
    }

    private void BindData()
    {
        // Get DBA contact using DBAContactID
        DbCommand dbCommand = db.GetSqlStringCommand("SELECT * FROM [DBAContact] Where DBAContactID = @DBAContactID");
        db.AddInParameter(dbCommand, "@DBAContactID", DbType.String, Request.QueryString["DBAContactID"].ToString());
        DataSet ds = db.ExecuteDataSet(dbCommand);
        // Assumes the ID matches a row; with no match, Rows[0] throws.
        DataRow dr = ds.Tables[0].Rows[0];

        txtDBAContactName.Text = dr["DBAContactName"].ToString();
        txtDBAOfficePhone.Text = dr["DBAOfficePhone"].ToString();
        txtDBAMobilePhone.Text = dr["DBAMobilePhone"].ToString();
        txtDBAHomePhone.Text = dr["DBAHomePhone"].ToString();
        txtDBAContactEmail.Text = dr["DBAContactEMail"].ToString();
        txtDBAOnCallContactEmail.Text = dr["DBAOnCallContactEMail"].ToString();
        // Flag values must parse as Boolean text such as True or False; a DBNull becomes an empty
        // string, which Convert.ToBoolean rejects.
        chkboxDBANotificationFlag.Checked = Convert.ToBoolean(dr["DBANotificationFlag"].ToString());
        chkboxDBAOnCallFlag.Checked = Convert.ToBoolean(dr["DBAOnCallFlag"].ToString());

    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        DbCommand dbCommand = db.GetSqlStringCommand("UPDATE DBAContact " +
                                                     "SET DBAContactName = @DBAContactName, " +
                                                     " DBAOfficePhone = @DBAOfficePhone, " +
                                                     " DBAMobilePhone = @DBAMobilePhone, " +
                                                     " DBAHomePhone = @DBAHomePhone, " +
                                                     " DBAContactEMail = @DBAContactEMail, " +
                                                     " DBAOnCallContactEMail = @DBAOnCallContactEMail, " +
                                                     " DBANotificationFlag = @DBANotificationFlag, " +
                                                     " DBAOnCallFlag = @DBAOnCallFlag " +
                                                     "WHERE DBAContactID = @DBAContactID");
        db.AddInParameter(dbCommand, "@DBAContactName", DbType.String, txtDBAContactName.Text);
        db.AddInParameter(dbCommand, "@DBAOfficePhone", DbType.String, txtDBAOfficePhone.Text);
        db.AddInParameter(dbCommand, "@DBAMobilePhone", DbType.String, txtDBAMobilePhone.Text);
        db.AddInParameter(dbCommand, "@DBAHomePhone", DbType.String, txtDBAHomePhone.Text);
        db.AddInParameter(dbCommand, "@DBAContactEMail", DbType.String, txtDBAContactEmail.Text);
        db.AddInParameter(dbCommand, "@DBAOnCallContactEMail", DbType.String, txtDBAOnCallContactEmail.Text);
        // Checkbox states go as the strings True or False, the same form BindData parses back.
        db.AddInParameter(dbCommand, "@DBANotificationFlag", DbType.String, chkboxDBANotificationFlag.Checked.ToString());
        db.AddInParameter(dbCommand, "@DBAOnCallFlag", DbType.String, chkboxDBAOnCallFlag.Checked.ToString());
        // The key comes from the URL, so the row changed is the one the page was opened for.
        db.AddInParameter(dbCommand, "@DBAContactID", DbType.String, Request.QueryString["DBAContactID"].ToString());
        // The affected row count is ignored; an update matching no row still redirects.
        db.ExecuteNonQuery(dbCommand);

        // Redirect to Site Administration
        Response.Redirect("~/siteadministration.aspx");

    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        DbCommand dbCommand = db.GetSqlStringCommand("DELETE FROM DBAContact WHERE DBAContactID = @DBAContactID");
        db.AddInParameter(dbCommand, "@DBAContactID", DbType.String, Request.QueryString["DBAContactID"].ToString());
        // As with update, a delete matching no row still redirects.
        db.ExecuteNonQuery(dbCommand);

        // Redirect to Site Administration
        Response.Redirect("~/siteadministration.aspx");

    }

    /// <summary>
    /// Sends to the address currently in the contact email box, whether saved or not; exceptions
    /// from Add or Send propagate out of the handler.
    /// </summary>
    protected void btnTestNotificationEMail_Click(object sender, EventArgs e)
    {
        // Create mail message
        MailMessage myMail = new MailMessage();

        // Set email message header Info
        myMail.To.Add(txtDBAContactEmail.Text.ToString());
        myMail.Subject = "DBA Alert: TEST MESSAGE";
        // Only the DBA Alert line distinguishes this body from the alert test.
        myMail.Body = "---------------------------------------------------------  " + "\r\n" +
                      "DBA Alert      : TEST NOTIFICATION MESSAGE " + "\r\n" +
                      "---------------------------------------------------------  " + "\r\n" +
                      "TEST MESSAGE " + "\r\n" +
                      "---------------------------------------------------------  " + "\r\n" +
                      "END OF ALERT";

        //Send Email
        SmtpClient emailClient = new SmtpClient();
        emailClient.Send(myMail);
        MessageBox.Show("TEST NOTIFICATION MESSAGE SENT SUCCESSFULLY");
    }
    /// <summary>
    /// Sends the same layout to the address in the on-call box, labelled as an alert test.
    /// </summary>
    protected void btnTestAlertEM_Click(object sender, EventArgs e)
    {
        // Create mail message
        MailMessage myMail = new MailMessage();

        // Set email message header Info
        myMail.To.Add(txtDBAOnCallContactEmail.Text.ToString());
        myMail.Subject = "DBA Alert: TEST MESSAGE";
        myMail.Body = "---------------------------------------------------------  " + "\r\n" +
                      "DBA Alert      : TEST ALERT MESSAGE " + "\r\n" +
                      "---------------------------------------------------------  " + "\r\n" +
                      "TEST MESSAGE " + "\r\n" +
                      "---------------------------------------------------------  " + "\r\n" +
                      "END OF ALERT";

        //Send Email
        SmtpClient emailClient = new SmtpClient();
        // Like the notification test, relies on the configured mail settings for host and sender.
        emailClient.Send(myMail);
        MessageBox.Show("TEST ALERT MESSAGE SENT SUCCESSFULLY");
    }
}
