/*
 * Lets an administrator add a login record. Page_Load sends any session lacking the sAdministrator
 * flag to the access-denied page. The add button's handler passes the login, description and
 * password text to the iuLoginPassword procedure on the Application_Data database, then goes to
 * the login list.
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
using System.Data.SqlClient;


public class LoginPasswordAdd : System.Web.UI.Page
{
    protected LinkButton btnAddLogin;
    protected TextBox txtLogin;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox txtDescription;
    protected TextBox txtPassword;
    protected RequiredFieldValidator RequiredFieldValidator1;

    private Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToBoolean returns false for a null session value, so a missing flag also
        // redirects.
        if (!(Convert.ToBoolean(Session["sAdministrator"])))
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
    }
    protected void btnAddLogin_Click(object sender, EventArgs e)
    {
        // Each field is bound as a typed parameter instead of being written into the SQL text.
        var cmd = db.GetSqlStringCommand("iuLoginPassword @Login=@Login,@Description=@Description,@Password=@Password");
        db.AddInParameter(cmd, "@Login", DbType.String, txtLogin.Text);
        db.AddInParameter(cmd, "@Description", DbType.String, txtDescription.Text);
        db.AddInParameter(cmd, "@Password", DbType.String, txtPassword.Text);
        db.ExecuteNonQuery(cmd);

        Response.Redirect("~/LoginPasswordList.aspx");
    }
}
