/*
 * Lets a signed-in user pick a system time zone and saves it with their identity as a row in the
 * User table. On first load the drop-down is filled from the machine's time zones, and labels show
 * identity values already in session. Choosing a zone inserts a row from those session values and
 * the selection, stores the zone text in session, and redirects to the page saved in
 * sPreviousPage. A row inserted while the table is empty is flagged as administrator.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;

public class TimeZoneSet : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblLogin;
    protected Label lblFullName;
    protected Label lblEMailAddress;
    protected DropDownList DDLTimeZone;

    Database db = DatabaseFactory.CreateDatabase("Application_Data");
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on first load keeps the posted selection, because rebinding on postback
        // would replace the items before the change handler reads the choice.
        if (!IsPostBack)
        {
            DDLTimeZone.DataSource = TimeZoneInfo.GetSystemTimeZones();
            // The zone Id becomes the stored value, and the display name becomes the visible text.
            DDLTimeZone.DataValueField = "Id";
            DDLTimeZone.DataTextField = "DisplayName";
            DDLTimeZone.DataBind();
            // These session keys must already be set, since calling ToString on a missing entry
            // throws.
            lblLogin.Text = Session["sLoginDomain"].ToString() + "\\" + Session["sLogin"].ToString();
            lblFullName.Text = Session["sFullUserName"].ToString();
            lblEMailAddress.Text = Session["sEMailAddress"].ToString();
        }
    }
    protected void DDLTimeZone_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A table with no rows returns the count "0", which selects the administrator branch. Any
        // later user gets a count of "1" or more and is inserted as a non-administrator.
        string RecordCount = db.ExecuteScalar(CommandType.Text, "SELECT Count(*) FROM [User]").ToString();

        if (RecordCount == "0")
        {
            var DBCommand = db.GetSqlStringCommand("INSERT INTO [User](UserDomain,UserNetworkLogin,UserFullName,UserEMailAddress,IsAdmin,TimeZone,TimeZoneDisplayName) VALUES(@UserDomain,@UserNetworkLogin,@UserFullName,@UserEMailAddress,'True',@TimeZone,@TimeZoneDisplayName)");
            AddUserParameters(DBCommand);
            db.ExecuteNonQuery(DBCommand);
            // Session keeps the display text, not the zone Id.
            Session["sTimeZone"] = DDLTimeZone.SelectedItem.ToString();
            Session["sAdministrator"] = true;
            Session["sRole"] = "Administrator";
            Response.Redirect(Session["sPreviousPage"].ToString());
        }
        else
        {
            var DBCommand = db.GetSqlStringCommand("INSERT INTO [User](UserDomain,UserNetworkLogin,UserFullName,UserEMailAddress,IsAdmin,TimeZone,TimeZoneDisplayName) VALUES(@UserDomain,@UserNetworkLogin,@UserFullName,@UserEMailAddress,'False',@TimeZone,@TimeZoneDisplayName)");
            AddUserParameters(DBCommand);
            db.ExecuteNonQuery(DBCommand);
            Session["sTimeZone"] = DDLTimeZone.SelectedItem.ToString();
            Response.Redirect(Session["sPreviousPage"].ToString());
        }
    }
    /// <summary>
    /// Both inserts use these six parameters. They take identity from session and the time zone
    /// from the current drop-down selection.
    /// </summary>
    private void AddUserParameters(System.Data.Common.DbCommand DBCommand)
    {
        db.AddInParameter(DBCommand, "@UserDomain", DbType.String, Session["sLoginDomain"].ToString());
        db.AddInParameter(DBCommand, "@UserNetworkLogin", DbType.String, Session["sLogin"].ToString());
        db.AddInParameter(DBCommand, "@UserFullName", DbType.String, Session["sFullUserName"].ToString());
        db.AddInParameter(DBCommand, "@UserEMailAddress", DbType.String, Session["sEMailAddress"].ToString());
        db.AddInParameter(DBCommand, "@TimeZone", DbType.String, DDLTimeZone.SelectedValue.ToString());
        db.AddInParameter(DBCommand, "@TimeZoneDisplayName", DbType.String, DDLTimeZone.SelectedItem.ToString());
    }
}
