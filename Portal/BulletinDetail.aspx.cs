/*
 * Lets an administrator view, edit or delete one row of the Bulletin table, chosen by the
 * BulletinID query-string value. Page_Load turns away sessions without the sAdministrator flag and
 * fills the controls only on the first request; both buttons use the same query-string ID and then
 * return to the dashboard.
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

public partial class BulletinDetail : System.Web.UI.Page
{
    /// <summary>
    /// Built from the Application_Data connection setting for each page instance, and used by every
    /// query below.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Application_Data");
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value converts to false, so those sessions are redirected too.
        if (Convert.ToBoolean(Session["sAdministrator"]) == false)
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        // Binding again on postback would overwrite the edited text before btnUpdate_Click reads
        // it.
        if (!IsPostBack)
        {
            BindData();
        }
    }
    private void BindData()
    {
        string cmdText = "SELECT * FROM Bulletin WHERE BulletinID = @BulletinID";
        DbCommand cmdBulletin = db.GetSqlStringCommand(cmdText);
        db.AddInParameter(cmdBulletin, "@BulletinID", DbType.String, Request.QueryString["BulletinID"].ToString());
        DataSet dsBulletin = db.ExecuteDataSet(cmdBulletin);
        // Expects the ID to match a row; with none, Rows[0] throws.
        DataRow drBulletin = dsBulletin.Tables[0].Rows[0];
        lblCreatedBy.Text = drBulletin["CreatedBy"].ToString();
        lblCreatedDate.Text = drBulletin["CreatedDate"].ToString();
        txtBulletin.Text = drBulletin["Bulletin"].ToString();
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string cmdText = "DELETE Bulletin Where BulletinID = @BulletinID";
        DbCommand cmdDelete = db.GetSqlStringCommand(cmdText);
        db.AddInParameter(cmdDelete, "@BulletinID", DbType.String, Request.QueryString["BulletinID"].ToString());
        db.ExecuteNonQuery(cmdDelete);
        Response.Redirect("~/Dashboard.aspx");
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        string cmdText = "UPDATE Bulletin SET Bulletin = @Bulletin Where BulletinID = @BulletinID";
        DbCommand cmdUpdate = db.GetSqlStringCommand(cmdText);
        db.AddInParameter(cmdUpdate, "@Bulletin", DbType.String, txtBulletin.Text.ToString());
        db.AddInParameter(cmdUpdate, "@BulletinID", DbType.String, Request.QueryString["BulletinID"].ToString());
        db.ExecuteNonQuery(cmdUpdate);
        Response.Redirect("~/Dashboard.aspx");
    }
}
