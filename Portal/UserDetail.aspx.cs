/*
 * Shows one user's record, chosen by the UserDomain and UserNetworkLogin query values, and saves
 * changes to that user's admin flag and time zone. Only administrators see the admin checkbox and
 * the delete button. Page_Load first sends away anyone who is neither an administrator nor the
 * user named in the query. On first load it then fills the time zone list before BindData selects
 * the stored zone. The update and delete handlers identify the user by the domain and login labels
 * that BindData filled, which carry across postbacks in view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class UserDetail : System.Web.UI.Page
{
    #region variable declarations

    Database db = DatabaseFactory.CreateDatabase("Application_Data");
    #endregion

    #region page events

    /// <summary>
    /// Both the domain and the login must match the session, ignoring case, for a non-administrator
    /// to pass.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only an administrator may open another user's details.
        if (!Convert.ToBoolean(Session["sAdministrator"]) &&
            !(String.Equals(Request.QueryString["UserDomain"], Session["sLoginDomain"].ToString(), StringComparison.OrdinalIgnoreCase) &&
              String.Equals(Request.QueryString["UserNetworkLogin"], Session["sLogin"].ToString(), StringComparison.OrdinalIgnoreCase)))
        {
            // Redirect ends the response here by default, so a denied request never reaches the
            // binding below.
            Response.Redirect("~/AccessDenied.aspx");
        }

        if (!this.IsPostBack)
        {
            if (!Convert.ToBoolean(Session["sAdministrator"]))
            {
                isAdministrator.Visible = false;
                btnDelete.Visible = false;
            }
            else
            {
                isAdministrator.Visible = true;
                btnDelete.Visible = true;

                // When the user cancels the browser confirm, it returns false and the postback
                // never starts, so btnDelete_Click does not run.
                btnDelete.Attributes.Add("OnCLick", "return confirm('Are you sure you want to delete this User?');");
            }

            // The list is filled before BindData because BindData selects the stored zone by
            // matching the TimeZoneInfo Id used as the item value.
            DDLTimeZone.DataSource = TimeZoneInfo.GetSystemTimeZones();
            DDLTimeZone.DataValueField = "Id";
            DDLTimeZone.DataTextField = "DisplayName";
            DDLTimeZone.DataBind();

            BindData();
        }
    }

    #endregion

    #region subroutines
    private void BindData()
    {
        DbCommand dbCommand;
        DataSet ds;
        DataRow dr;

        dbCommand = db.GetSqlStringCommand("SELECT * FROM [User] WHERE UserDomain = @UserDomain AND UserNetworkLogin = @UserNetworkLogin");
        db.AddInParameter(dbCommand, "@UserDomain", DbType.String, Request.QueryString["UserDomain"].ToString());
        db.AddInParameter(dbCommand, "@UserNetworkLogin", DbType.String, Request.QueryString["UserNetworkLogin"].ToString());
        ds = db.ExecuteDataSet(dbCommand);
        // Only the first matching row is used. If no user matches, there is no row 0 and this line
        // throws.
        dr = ds.Tables[0].Rows[0];

        lblUserDomain.Text = dr["UserDomain"].ToString();
        lblUserNetworkLogin.Text = dr["UserNetworkLogin"].ToString();
        lblUserFullName.Text = dr["UserFullName"].ToString();
        lblUserEMailAddress.Text = dr["UserEMailAddress"].ToString();
        // When the stored value matches no system zone Id, nothing is marked selected and the list
        // shows its first item.
        ListItem timeZoneItem = DDLTimeZone.Items.FindByValue(dr["TimeZone"].ToString());
        if (timeZoneItem != null)
        {
            timeZoneItem.Selected = true;
        }
        // Convert.ToBoolean on the text accepts True or False in any letter case, and any other
        // text throws a FormatException.
        isAdministrator.Checked = Convert.ToBoolean(dr["isAdmin"].ToString());
        lblCreatedDate.Text = Convert.ToDateTime(dr["CreatedDate"]).ToShortDateString(); 
    }
    #endregion
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        DbCommand dbCommand;

        dbCommand = db.GetSqlStringCommand("DELETE FROM [User] WHERE UserDomain = @UserDomain AND UserNetworkLogin = @UserNetworkLogin");
        // The keys come from the labels rather than the query string, so the delete removes the
        // record that was displayed.
        db.AddInParameter(dbCommand, "@UserDomain", DbType.String, lblUserDomain.Text.ToString());
        db.AddInParameter(dbCommand, "@UserNetworkLogin", DbType.String, lblUserNetworkLogin.Text.ToString());

        db.ExecuteNonQuery(dbCommand);

        Response.Redirect("~/SiteAdministration.aspx");


    }
    protected void isAdministrator_CheckedChanged(object sender, EventArgs e)
    {
        DbCommand dbCommand;

        dbCommand = db.GetSqlStringCommand("UPDATE [User] SET isAdmin = @isAdmin WHERE UserDomain = @UserDomain AND UserNetworkLogin = @UserNetworkLogin");
        // The checkbox's new state is stored as the flag for the displayed user.
        db.AddInParameter(dbCommand, "@isAdmin", DbType.Boolean, isAdministrator.Checked);
        db.AddInParameter(dbCommand, "@UserDomain", DbType.String, lblUserDomain.Text.ToString());
        db.AddInParameter(dbCommand, "@UserNetworkLogin", DbType.String, lblUserNetworkLogin.Text.ToString());

        db.ExecuteNonQuery(dbCommand);

        MessageBox.Show("Update Successful.");
    }

    protected void DDLTimeZone_SelectedIndexChanged(object sender, EventArgs e)
    {
        DbCommand dbCommand;

        dbCommand = db.GetSqlStringCommand("UPDATE [User] SET TimeZone = @TimeZone, TimeZoneDisplayName = @TimeZoneDisplayName WHERE UserDomain = @UserDomain AND UserNetworkLogin = @UserNetworkLogin");
        db.AddInParameter(dbCommand, "@TimeZone", DbType.String, DDLTimeZone.SelectedValue.ToString());
        // ListItem.ToString returns the item's text, so the zone's display name is stored
        // alongside its Id.
        db.AddInParameter(dbCommand, "@TimeZoneDisplayName", DbType.String, DDLTimeZone.SelectedItem.ToString());
        db.AddInParameter(dbCommand, "@UserDomain", DbType.String, lblUserDomain.Text.ToString());
        db.AddInParameter(dbCommand, "@UserNetworkLogin", DbType.String, lblUserNetworkLogin.Text.ToString());

        db.ExecuteNonQuery(dbCommand);

        MessageBox.Show("Update Successful.");

    }
}
