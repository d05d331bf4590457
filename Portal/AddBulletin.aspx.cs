/*
 * Lets an administrator post a bulletin. Page load turns away sessions without the administrator
 * flag and shows the session's full user name. Submitting stores that name and the entered text as
 * a new Bulletin row, then returns to the dashboard.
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

public class AddBulletin : System.Web.UI.Page
{
    protected Label lblCreatedBy;
    protected TextBox txtBulletin;
    protected Button btnAddBulletin;
    protected Button btnCancel;

    /// <summary>
    /// Built with each page instance from the Application_Data connection setting and used by the
    /// insert handler.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");
	protected void Page_Load(object sender, EventArgs e)
	{
        if(Convert.ToBoolean(Session["sAdministrator"]) == false)
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        // Set only on the first request; the label keeps its value across postbacks and is saved
        // as the author.
        if(!IsPostBack)
        {
            lblCreatedBy.Text = Session["sFullUserName"].ToString();
        }
	}

    protected void btnCancel_Click(object sender, EventArgs e)
    {
            Response.Redirect("~/Dashboard.aspx");
    }
    
    protected void btnAddNote_Click(object sender, EventArgs e)
    {
        // Both values go in as parameters, not as text joined into the SQL.
        DbCommand dbCommand = db.GetSqlStringCommand("INSERT INTO Bulletin (CreatedBy,Bulletin) VALUES(@CreatedBy,@Bulletin)");
        db.AddInParameter(dbCommand, "@CreatedBy", DbType.String, lblCreatedBy.Text.ToString());
        db.AddInParameter(dbCommand, "@Bulletin", DbType.String, txtBulletin.Text.ToString());
    
        db.ExecuteNonQuery(dbCommand);

        Response.Redirect("~/Dashboard.aspx");


    }

}
