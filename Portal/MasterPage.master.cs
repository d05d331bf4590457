/*
 * Sets up each session on its first request. It splits the Windows login into domain and name,
 * gets the full name and e-mail address through ADHelper, and reads the application name and
 * footer text from the Config table. It then looks up the user's [User] row for the administrator
 * flag and time zone. Until a time zone is known, any page other than TimeZoneSet redirects there.
 * PreRender copies the cached name and footer text into the labels.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class MasterPage : System.Web.UI.MasterPage
{
    /// <summary>
    /// Init of the master runs before the content page's Page_Load, which reads these session keys.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // Guarded by sLogin, so the lookups run once per session, and later requests reuse the
        // cached values.
        if (Session["sLogin"] == null)
        {
            Database db = DatabaseFactory.CreateDatabase("Application_Data");

            // User.Identity.Name is DOMAIN\login.
            string[] strUser = Page.User.Identity.Name.Split('\\');
            Session["sLoginDomain"] = strUser[0];
            // A name without a backslash gives a one-element array, and this index throws.
            Session["sLogin"] = strUser[1];
            Session["sFullUserName"] = ADHelper.GetFullName(strUser[0], strUser[1]);
            Session["sEMailAddress"] = ADHelper.GetEMailAddress(strUser[0], strUser[1]);
            // With no matching Config row, ExecuteScalar returns null and ToString throws.
            Session["sAppName"] = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='AppName'").ToString();
            Session["sFooterText"] = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='FooterText'").ToString();
            Session["sHTTP_PATH"] = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath.TrimEnd('/') + "/";
            // Stays false unless a [User] row is found below.
            Session["sAdministrator"] = false;

            DbCommand dbCommand = db.GetSqlStringCommand("SELECT isAdmin, TimeZoneDisplayName FROM [User] WHERE UserDomain = @UserDomain AND UserNetworkLogin = @UserNetworkLogin");
            db.AddInParameter(dbCommand, "@UserDomain", DbType.String, strUser[0]);
            db.AddInParameter(dbCommand, "@UserNetworkLogin", DbType.String, strUser[1]);
            DataSet ds = db.ExecuteDataSet(dbCommand);
            // With no row, sTimeZone stays null, which triggers the redirect below.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // The value is parsed from its text, so a bit column's "True" or "False" converts
                // and any other text throws a FormatException.
                Session["sAdministrator"] = Convert.ToBoolean(dr["isAdmin"].ToString());
                Session["sTimeZone"] = dr["TimeZoneDisplayName"].ToString();
            }
        }

        // A user with no [User] row has no time zone yet: TimeZoneSet registers him and returns here.
        if (Session["sTimeZone"] == null && !Request.AppRelativeCurrentExecutionFilePath.Equals("~/TimeZoneSet.aspx", StringComparison.OrdinalIgnoreCase))
        {
            // Saved so TimeZoneSet can send the user back to the page first asked for.
            Session["sPreviousPage"] = Request.RawUrl;
            Response.Redirect("~/TimeZoneSet.aspx");
        }
    }

    /// <summary>
    /// PreRender, so a name changed on siteadministration shows on the same response.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        lblAppName.Text = Session["sAppName"].ToString();
        lblFooterText.Text = Session["sFooterText"].ToString();
    }
}
