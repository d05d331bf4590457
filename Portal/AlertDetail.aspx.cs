/*
 * Shows one alert row and lets an administrator mark it acknowledged or resolved. The AlertID
 * query string value keys both the SELECT in BindData and the UPDATE run by each button handler.
 * Each handler reads four display names and four time zone IDs from Config and converts the
 * current instant into each zone. It then saves the status and resolution text, emails a notice
 * built from the labels BindData filled, and redirects to the dashboard. Acknowledge sends its
 * email unconditionally, while Resolve emails only when some DBAContact row has an on-call or
 * notification flag set.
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
using System.Web.DynamicData;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class AlertDetail : System.Web.UI.Page
{
    /// <summary>
    /// One Database instance per page object, resolved from the "Application_Data" connection entry
    /// and shared by BindData and both click handlers within the request.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToBoolean returns false for a null object, so a session with no sAdministrator
        // entry is treated as non-administrator and redirected.
        if (Convert.ToBoolean(Session["sAdministrator"]) == false)
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        // Binding only on the first request keeps the user's edits on postback; rebinding in
        // Page_Load would overwrite txtResolution before the click handler reads it.
        if (!IsPostBack)
        {
                BindData();
          

        }
    }

    private void BindData()
    {
        string sql = "SELECT * FROM Alert " +
		             "WHERE AlertID = @AlertID";

        DbCommand cmd = db.GetSqlStringCommand(sql);
        // The id is passed as a string parameter exactly as given; a request without AlertID makes
        // ToString throw a NullReferenceException here.
        db.AddInParameter(cmd, "@AlertID", DbType.String, Request.QueryString["AlertID"].ToString());

        DataSet ds = new DataSet();

        ds = db.ExecuteDataSet(cmd);

        // The query is expected to match one row; if none matches, Rows[0] throws and no controls
        // are filled.
        DataRow dr1 = ds.Tables[0].Rows[0];
        // The instance name is both the link target key and the link text, and the handlers later
        // read lnkInstance.Text back for the email body.
        lnkInstance.NavigateUrl = "~/InstanceDetail.aspx?InstanceName=" + dr1["AlertInstanceName"].ToString();
        lnkInstance.Text = dr1["AlertInstanceName"].ToString();
        lblAlertPriority.Text = dr1["AlertPriority"].ToString();
        lblAlert.Text = dr1["AlertName"].ToString();
        lblAlertLastOccurance.Text = dr1["AlertLastOccurance"].ToString();
        // The stored resolution goes into an editable box, so the handlers save whatever text the
        // user leaves there, including the unchanged original.
        txtResolution.Text = dr1["AlertResolution"].ToString();
        lblAlertStatus.Text = dr1["AlertStatus"].ToString();
        lblCount.Text = dr1["AlertCount"].ToString();
    }

    protected void btnAcknowledge_Click(object sender, EventArgs e)
    {
        // Each setting is a separate scalar query; a missing Config row makes ExecuteScalar return
        // null and the ToString call throw before anything is updated.
        string Time1DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string Time2DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string Time3DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string Time4DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();
        string Time1TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString(); 
        string Time2TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString(); 
        string Time3TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString(); 
        string Time4TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString(); 
        // Capturing one instant and converting it four times makes the four email lines show the
        // same moment, e.g. 12:00 UTC becomes 21:00 for the zone ID "Tokyo Standard Time".
        DateTimeOffset dt = System.DateTimeOffset.Now;
        // FindSystemTimeZoneById throws for an ID unknown to the server, which also aborts the
        // handler before the UPDATE runs.
        DateTimeOffset Time1 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time1TimeZoneID.ToString()));
        DateTimeOffset Time2 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time2TimeZoneID.ToString()));
        DateTimeOffset Time3 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time3TimeZoneID.ToString()));
        DateTimeOffset Time4 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time4TimeZoneID.ToString()));

        // Only a fully empty box is replaced, so a single space is kept as the resolution; the
        // replacement text is both stored and emailed.
        if (txtResolution.Text.Length <=0)
        {
            txtResolution.Text = "Actioned By: " + Session["sFullUserName"].ToString();
        }


        // The status is a fixed literal and only the resolution text and id come from parameters.
        string sql = "UPDATE Alert SET AlertStatus = 'ACKNOWLEDGED', AlertResolution=@AlertResolution " + 
                     "WHERE AlertID = @AlertID";
        DbCommand cmd = db.GetSqlStringCommand(sql);
        db.AddInParameter(cmd, "@AlertResolution", DbType.String, txtResolution.Text.ToString());
        db.AddInParameter(cmd, "@AlertID", DbType.String, Request.QueryString["AlertID"].ToString());
        // The update is committed here, before the email is built, so a later mail failure leaves
        // the alert already acknowledged.
        db.ExecuteNonQuery(cmd);



        System.Net.Mail.MailMessage MyMailMsg;
        MyMailMsg = new System.Net.Mail.MailMessage();
        MyMailMsg.To.Add(Utility.DBANotificationEMailString());
        MyMailMsg.Subject = "DBA Alert: Alert Acknowledgement";

        // PadRight(13) aligns the time labels for names up to 13 characters; longer names are not
        // cut. Time.DateTime drops the offset and prints with the server culture's format.
        MyMailMsg.Body = "----------------------------------------------------- " + "\r\n" +
                         "       Alert   : SQL Alert Acknowledgement "          + "\r\n" +	
                         "----------------------------------------------------- "  + "\r\n" +
                         " SQL Instance  : " + lnkInstance.Text.ToString()    + " " + "\r\n" +
                         "    SQL Alert  : " + lblAlert.Text.ToString()       + " " + "\r\n" +
                         "     Comments  : " + txtResolution.Text.ToString()  + " " + "\r\n" +
                         "  "                                                        + "\r\n" +
                         "----------------------------------------------------- "    + "\r\n" +
                         " Actioned By   : " + Session["sFullUserName"].ToString()    + " "  + "\r\n" +
                         "----------------------------------------------------- "    + "\r\n" +
                         " " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1.DateTime.ToString() + " " + "\r\n" +
                         " " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2.DateTime.ToString() + " " + "\r\n" +
                         " " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3.DateTime.ToString() + " " + "\r\n" +
                         " " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4.DateTime.ToString() + " " + "\r\n" +
                         "----------------------------------------------------- " + "\r\n" +
                         "END OF MESSAGE " + "\r\n";

        System.Net.Mail.SmtpClient myMailClient;
        // The parameterless SmtpClient takes its host and credentials from the application's
        // system.net mailSettings configuration.
        myMailClient = new System.Net.Mail.SmtpClient();

        myMailClient.Send(MyMailMsg);

        // The redirect is reached only if Send returns normally; an exception from Send ends the
        // request with the row already updated.
        Response.Redirect("~/Dashboard.aspx");
    }

    protected void btnResolve_Click(object sender, EventArgs e)
    {
        // Same eight Config reads and four zone conversions as in btnAcknowledge_Click, so both
        // emails format their times identically.
        string Time1DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string Time2DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string Time3DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string Time4DisplayName  = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();
        string Time1TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string Time2TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString(); 
        string Time3TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString(); 
        string Time4TimeZoneID   = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString(); 
        DateTimeOffset dt = System.DateTimeOffset.Now;
        DateTimeOffset Time1 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time1TimeZoneID.ToString()));
        DateTimeOffset Time2 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time2TimeZoneID.ToString()));
        DateTimeOffset Time3 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time3TimeZoneID.ToString()));
        DateTimeOffset Time4 = TimeZoneInfo.ConvertTime(dt,TimeZoneInfo.FindSystemTimeZoneById(Time4TimeZoneID.ToString()));

        // Same empty-box default as acknowledging, but signed "Resolved By:" so the stored text
        // shows which action filled it.
        if (txtResolution.Text.Length <=0)
        {
            txtResolution.Text = "Resolved By: " + Session["sFullUserName"].ToString();
        }

        string sql = "UPDATE Alert SET AlertStatus = 'RESOLVED', AlertResolution=@AlertResolution " +
                     "WHERE AlertID = @AlertID";
        DbCommand cmd = db.GetSqlStringCommand(sql);
        db.AddInParameter(cmd, "@AlertResolution", DbType.String, txtResolution.Text.ToString());
        db.AddInParameter(cmd, "@AlertID", DbType.String, Request.QueryString["AlertID"].ToString());

        // The RESOLVED status is saved before the contact check, so the update stands whether or
        // not an email follows.
        db.ExecuteNonQuery(cmd);

        // Counts contacts with either flag set; the result is compared as text, so only an exact
        // "0" skips the email.
        System.String sql1 = "SELECT COUNT(*) FROM [DBAContact] WHERE [DBAOnCallFlag] = 1 or [DBANotificationFlag] = 1 ";
        string Result = db.ExecuteScalar(CommandType.Text, sql1).ToString();
        if (Result == "0")
        {
            // With no flagged contacts the handler goes straight to the dashboard without building
            // a message.
            Response.Redirect("~/Dashboard.aspx");
        }
        else
        {
        


            System.Net.Mail.MailMessage MyMailMsg;
            MyMailMsg = new System.Net.Mail.MailMessage();
            MyMailMsg.To.Add(Utility.DBANotificationEMailString());
            MyMailMsg.Subject = "DBA Alert: Alert Resolved";

            // The labels use a narrower colon position than the acknowledgement body, while the
            // Actioned By and time lines keep the wider layout.
            MyMailMsg.Body = "----------------------------------------------------- " + "\r\n" +
                         "       Alert : SQL Alert Resolved "                   + "\r\n" +
                         "----------------------------------------------------- "  + "\r\n" +
                         " SQL Instance: " + lnkInstance.Text.ToString()    + " " + "\r\n" +
                         "    SQL Alert: " + lblAlert.Text.ToString()       + " " + "\r\n" +
                         "     Comments: " + txtResolution.Text.ToString()  + " " + "\r\n" +
                         "  "                                                        + "\r\n" +
                         "----------------------------------------------------- "   + "\r\n" +
                         " Actioned By   : " + Session["sFullUserName"].ToString()    + " "  + "\r\n" +
                         "----------------------------------------------------- "    + "\r\n" +
                         " " + Time1DisplayName.ToString().PadRight(13) + " : " + Time1.DateTime.ToString() + " " + "\r\n" +
                         " " + Time2DisplayName.ToString().PadRight(13) + " : " + Time2.DateTime.ToString() + " " + "\r\n" +
                         " " + Time3DisplayName.ToString().PadRight(13) + " : " + Time3.DateTime.ToString() + " " + "\r\n" +
                         " " + Time4DisplayName.ToString().PadRight(13) + " : " + Time4.DateTime.ToString() + " " + "\r\n" +
                         "----------------------------------------------------- " + "\r\n" +
                         "END OF MESSAGE " + "\r\n";

            System.Net.Mail.SmtpClient myMailClient;
            myMailClient = new System.Net.Mail.SmtpClient();

            // As with acknowledging, a failed Send throws before the redirect, after the status
            // change is already committed.
            myMailClient.Send(MyMailMsg);

            Response.Redirect("~/Dashboard.aspx");
        }
    }
}
