/*
 * Lets an administrator attach a note to an instance: Page_Load turns away non-administrators and,
 * on first load, fills the instance name (from the query string), today's date and the current
 * user. The instance name travels between requests in a label, HTML-encoded for display and
 * decoded wherever it is reused.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class AddInstanceNote : System.Web.UI.Page
{
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value converts to false, so it also redirects.
        if (!Convert.ToBoolean(Session["sAdministrator"]))
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        if (!IsPostBack)
        {
            // Encoded so the name shows as literal text.
            lblInstanceName.Text = HttpUtility.HtmlEncode(Request.QueryString["InstanceName"].ToString());
            lblCreateDate.Text = DateTime.Now.ToShortDateString();
            lblCreatedBy.Text = User.Identity.Name.ToString();
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/InstanceDetail.aspx?InstanceName=" + HttpUtility.HtmlDecode(lblInstanceName.Text));
    }

    protected void btnAddNote_Click(object sender, EventArgs e)
    {
        DbCommand dbCommand = db.GetSqlStringCommand("INSERT INTO InstanceNote (InstanceName,CreatedBy,Note) VALUES(@InstanceName,@CreatedBy,@Note)");
        // Stored uppercased, e.g. "db01" becomes "DB01".
        db.AddInParameter(dbCommand, "@InstanceName", DbType.String, HttpUtility.HtmlDecode(lblInstanceName.Text).ToUpper());
        db.AddInParameter(dbCommand, "@CreatedBy", DbType.String, User.Identity.Name.ToString());
        db.AddInParameter(dbCommand, "@Note", DbType.String, txtNote.Text.ToString());
        db.ExecuteNonQuery(dbCommand);

        // Returns to the detail page for the same instance after the insert.
        Response.Redirect("~/InstanceDetail.aspx?InstanceName=" + HttpUtility.HtmlDecode(lblInstanceName.Text));
    }
}
