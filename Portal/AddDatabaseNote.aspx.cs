/*
 * Lets an administrator add a note to one database: the first request copies the instance and
 * database names from the query string into labels, and Add inserts those names, decoded from
 * their HTML encoding, with the user and the note text into DatabaseNote, then returns to
 * DatabaseDetail.aspx for that database, as Cancel does without writing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class AddDatabaseNote : System.Web.UI.Page
{
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value converts to false, so a session without the flag is redirected
        // as well.
        if (!Convert.ToBoolean(Session["sAdministrator"]))
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        if (!IsPostBack)
        {
            // A missing InstanceName or DatabaseName query value throws here at ToString.
            lblInstanceName.Text = HttpUtility.HtmlEncode(Request.QueryString["InstanceName"].ToString());
            lblDatabaseName.Text = HttpUtility.HtmlEncode(Request.QueryString["DatabaseName"].ToString());
            lblCreateDate.Text = DateTime.Now.ToShortDateString();
            lblCreatedBy.Text = User.Identity.Name.ToString();
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Decoding turns the encoded label text back into the names read on the first request.
        Response.Redirect("~/DatabaseDetail.aspx?InstanceName=" + HttpUtility.HtmlDecode(lblInstanceName.Text) + "&DatabaseName=" + HttpUtility.HtmlDecode(lblDatabaseName.Text));
    }

    protected void btnAddNote_Click(object sender, EventArgs e)
    {
        DbCommand dbCommand = db.GetSqlStringCommand("INSERT INTO DatabaseNote (InstanceName,DatabaseName,CreatedBy,Note) VALUES(@InstanceName,@DatabaseName,@CreatedBy,@Note)");
        db.AddInParameter(dbCommand, "@InstanceName", DbType.String, HttpUtility.HtmlDecode(lblInstanceName.Text));
        db.AddInParameter(dbCommand, "@DatabaseName", DbType.String, HttpUtility.HtmlDecode(lblDatabaseName.Text));
        db.AddInParameter(dbCommand, "@CreatedBy", DbType.String, User.Identity.Name.ToString());
        db.AddInParameter(dbCommand, "@Note", DbType.String, txtNote.Text.ToString());
        db.ExecuteNonQuery(dbCommand);

        Response.Redirect("~/DatabaseDetail.aspx?InstanceName=" + HttpUtility.HtmlDecode(lblInstanceName.Text) + "&DatabaseName=" + HttpUtility.HtmlDecode(lblDatabaseName.Text));
    }
}
