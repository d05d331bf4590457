/*
 * Lets administrators view, change or delete one stored login and its password, decrypted in SQL
 * Server. Page_Load sends anyone without the session flag to AccessDenied before anything is
 * bound. Delete uses the Login named in the query string, while update sends the textbox value to
 * iuLoginPassword.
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

public partial class LoginPasswordDetail : System.Web.UI.Page
{
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request here, so non-administrators never reach BindData.
        if (!Convert.ToBoolean(Session["sAdministrator"]))
        {
            Response.Redirect("~/AccessDenied.aspx");
        }

        if (!Page.IsPostBack)
        {
            btnDelete.Attributes.Add("OnCLick", "return confirm('Are you sure you want to delete this Login/Password?');");

            BindData();
        }

    }
    private void BindData()
    {
        // The key is opened with the certificate, used by DECRYPTBYKEY and closed again within the
        // same batch. Rows[0] then needs the login to exist.
        DbCommand dbCommandSelect = db.GetSqlStringCommand("OPEN SYMMETRIC KEY PrivateDataKey DECRYPTION BY CERTIFICATE PrivateDataCertificate "
            + "SELECT [Login],[Description],CONVERT(NVARCHAR(500),DECRYPTBYKEY(EncryptedPassword)) AS UnEncryptedPassword FROM LoginPassword "
            + " WHERE Login = @Login "
            + "CLOSE SYMMETRIC KEY PrivateDataKey;");
        db.AddInParameter(dbCommandSelect, "@Login", DbType.String, Request.QueryString["Login"].ToString());
        DataSet dsGet = db.ExecuteDataSet(dbCommandSelect);

        DataRow drGet = dsGet.Tables[0].Rows[0];
        txtLogin.Text = drGet["Login"].ToString();
        txtDescription.Text = drGet["Description"].ToString();
        txtPassword.Text = drGet["UnEncryptedPassword"].ToString();
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        DbCommand dbCommandDelete = db.GetSqlStringCommand("DELETE FROM LoginPassword WHERE Login = @Login");
        db.AddInParameter(dbCommandDelete, "@Login", DbType.String, Request.QueryString["Login"].ToString());
        db.ExecuteNonQuery(dbCommandDelete);

        
        MessageBox.Show("Login/Password Deleted.");
        Response.Redirect("~/LoginPasswordList.aspx");
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Insert or update the login/password
        DbCommand dbCommand = db.GetSqlStringCommand("iuLoginPassword @Login = @Login,@Description = @Description,@Password = @Password");
        db.AddInParameter(dbCommand, "@Login", DbType.String, txtLogin.Text);
        db.AddInParameter(dbCommand, "@Description", DbType.String, txtDescription.Text);
        db.AddInParameter(dbCommand, "@Password", DbType.String, txtPassword.Text);
        db.ExecuteNonQuery(dbCommand);

        MessageBox.Show("Login/Password Updated Successfully.");

        Response.Redirect("~/LoginPasswordList.aspx");
    }
}
