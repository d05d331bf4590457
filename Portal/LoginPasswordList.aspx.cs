/*
 * Shows administrators stored logins with their descriptions and the passwords that SQL Server
 * decrypts, bound to the grid on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;

public partial class LoginPasswordList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Convert.ToBoolean yields false for a missing session value, so a session without the
            // flag is redirected.
            if (!Convert.ToBoolean(Session["sAdministrator"]))
            {
                Response.Redirect("~/AccessDenied.aspx");
            }


            // Open symmetric key
            string Sql = "OPEN SYMMETRIC KEY PrivateDataKey DECRYPTION BY CERTIFICATE PrivateDataCertificate " +
                         "SELECT [Login],[Description],CONVERT(NVARCHAR(500),DECRYPTBYKEY(EncryptedPassword)) AS UnEncryptedPassword FROM LoginPassword " +
                         "CLOSE SYMMETRIC KEY PrivateDataKey;";

            // Opening the key, the SELECT and closing the key run as one batch, because
            // DECRYPTBYKEY returns NULL unless the key is open.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, Sql);

            gv.DataSource = ds;
            gv.DataBind();

        }
    }

    private Database db = DatabaseFactory.CreateDatabase("Application_Data");
}
