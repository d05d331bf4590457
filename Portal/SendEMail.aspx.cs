/*
 * Composes and sends a single email through SMTP. On first load the query string fills the
 * recipient, and the TYPE value picks one of three subject and body templates: INSTANCE, DATABASE
 * or DatabaseVerification. Any other TYPE leaves the subject and body empty. The send handler
 * reads back whatever the user left in the boxes, and the checkbox handler can replace the
 * recipient with the contacts of the instance named in the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

public partial class SendEMail : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            div1.Visible = true;
            div2.Visible = false;

            //Hide DatabaaseContacts - default
            chkAllDatabaseContacts.Visible = false;

            // TO and TYPE must be present in the query string, since ToString on a missing key
            // throws; the same holds for Instance and Database in the branches that read them.
            txtTo.Text = Request.QueryString["TO"].ToString();

            // Populate Subject and Message
            if (Request.QueryString["TYPE"].ToString() == "INSTANCE")
            {
                // Only instance mail shows the option to address every database contact of that
                // instance.
                chkAllDatabaseContacts.Visible = true;

                txtSubject.Text = "DBA Instance EMail - " + Request.QueryString["Instance"].ToString();
                txtMessage.Text = "----------------------------------------------------- " + "\r\n" +
                    "Instance    : " + Request.QueryString["Instance"].ToString() + " " + "\r\n" +
                    "----------------------------------------------------- " + "\r\n" + "\r\n" +
                    "----------------------------------------------------- " + "\r\n" +
                    "END OF MESSAGE " + "\r\n";
            }

            // Populate Subject and Message
            if (Request.QueryString["TYPE"].ToString() == "DATABASE")
            {
                txtSubject.Text = "DBA Database EMail - " + Request.QueryString["Database"].ToString();
                txtMessage.Text = "----------------------------------------------------- " + "\r\n" +
                    "Instance    : " + Request.QueryString["Instance"].ToString() + " " + "\r\n" +
                    "Database    : " + Request.QueryString["Database"].ToString() + " " + "\r\n" +
                    "----------------------------------------------------- " + "\r\n" + "\r\n" +
                    "----------------------------------------------------- " + "\r\n" +
                    "END OF MESSAGE " + "\r\n";
            }

            // Populate Subject and Message for Database Verification
            if (Request.QueryString["TYPE"].ToString() == "DatabaseVerification")
            {
                txtSubject.Text = "Database Verification Request";
                // The link joins the site path kept in session sHTTP_PATH with the recipient
                // address as PrimaryContactEMail, so the session value must be set and end with a
                // slash.
                txtMessage.Text = "You are receiving this email because you are the designated contact for a database that has not been verified within the last 6 months. " + "\r\n" + " " + "\r\n" +
                    "Please click the following link to verify designated databases. " + "\r\n"  + " " + "\r\n" + 
                    Session["sHTTP_PATH"].ToString() + "DatabaseVerification.aspx?PrimaryContactEMail=" + Request.QueryString["TO"].ToString() + " " + "\r\n" +
                    " " + "\r\n" +
                    "To ensure accurate contact information databases require verification every 6 months. " + "\r\n" +
                    "----------------------------------------------------- " + "\r\n" +
                    "END OF MESSAGE " + "\r\n";
            }




        }
    }

    // Send email message using SMTP
    protected void btnSend_Click(object sender, EventArgs e)
    {
        // Any exception, such as a malformed address in txtTo or an SMTP failure, is caught and
        // its message shown instead of the success notice.
        try
        {
            // Create mail message
            MailMessage myMail = new MailMessage();


            // Set email message header Info
            myMail.To.Add(txtTo.Text.ToString());
            myMail.Subject = txtSubject.Text.ToString();
            myMail.Body = txtMessage.Text.ToString();
            
            //Send Email
            SmtpClient emailClient = new SmtpClient();
            // The parameterless SmtpClient and a MailMessage without From take host and sender
            // from the application's mail settings configuration.
            emailClient.Send(myMail);
            MessageBox.Show("EMail sent successfully.");
        }
        catch (Exception x)
        {
            MessageBox.Show("There was a problem sending your EMail message. " + "ERROR: " + x.Message.ToString());
        }
    }

    protected void chkAllDatabaseContacts_CheckedChanged(object sender, EventArgs e)
    {
        // CheckedChanged fires on checking and unchecking alike, and both replace the To box with
        // the instance's contact list from Utility.
        txtTo.Text = Utility.DatabaseContactEMailByInstanceString(Request.QueryString["Instance"].ToString()).ToString();
    }
}
