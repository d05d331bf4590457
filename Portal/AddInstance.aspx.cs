/*
 * Registers a SQL Server instance in a repository in two postback steps, open only to sessions
 * flagged as administrator. Verify first checks that the name is not yet stored, then connects to
 * that server's master database, checks its major version and turns on two server options. On
 * success it copies the uppercased name into lblInstanceName and enables the add controls. Add
 * then inserts the row from that label and loads the repository, and it sends a notification only
 * when a DBA contact is flagged. The page then redirects to the instance detail page.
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
using System.Web.DynamicData;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;


public partial class AddInstance : System.Web.UI.Page
{
    /// <summary>
    /// Each page instance builds its own Database from the "Application_Data" connection entry, and
    /// both click handlers share it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value converts to false, so a session without the flag is also
        // redirected.
        if (Convert.ToBoolean(Session["sAdministrator"]) == false)
        {
            Response.Redirect("~/AccessDenied.aspx");
        }
        if (!IsPostBack)
        {
            // The details area stays hidden until a verification succeeds and shows it.
            div2.Visible = false;
        }
    }

    protected void btnAddInstance_Click(object sender, EventArgs e)
    {

        try
        {
            string sql = "INSERT INTO Instance (InstanceName,InstanceShortDescription,PrimaryContactEMail) VALUES(" +
                         "@InstanceName,@InstanceShortDescription,@PrimaryContactEMail)";

            DbCommand cmd = db.GetSqlStringCommand(sql);
            // The name comes from the label that verification filled, so adding depends on a prior
            // successful verify in this page's state.
            db.AddInParameter(cmd, "@InstanceName", DbType.String, lblInstanceName.Text.ToUpper());
            db.AddInParameter(cmd, "@InstanceShortDescription", DbType.String, txtShortDescription.Text.ToString());
            db.AddInParameter(cmd, "@PrimaryContactEMail", DbType.String, txtInstanceContactEMail.Text.ToString());

            db.ExecuteNonQuery(cmd);

            Utility.LoadRepository(txtInstanceName.Text.ToUpper());
            
            // The count covers contacts flagged as on call or for notification. Zero means no one
            // to alert, so both branches differ only in the alert.
            System.String sqlCheck = "SELECT COUNT(*) FROM [DBAContact] WHERE [DBAOnCallFlag] = 1 or [DBANotificationFlag] = 1 ";
            string Result = db.ExecuteScalar(CommandType.Text, sqlCheck).ToString();
            if (Result == "0")
            {
                Response.Redirect("~/InstanceDetail.aspx?InstanceName=" + lblInstanceName.Text.ToString());
            }
            else
            {
                //Send Alert
                Utility.DBANotificationAlert("New Instance: " + lblInstanceName.Text.ToString() + " Has been added to EnterpriseDBA.", txtInstanceName.Text.ToString(), "Medium");
                Response.Redirect("~/InstanceDetail.aspx?InstanceName=" + lblInstanceName.Text.ToString());
            }
        }
        catch (Exception err)
        {
            MessageBox.Show(err.Message.ToString());
        }
    }

    protected void btnVerifyInstance_Click(object sender, EventArgs e)
    {
        // The batch returns the text 'true' or 'false', which ToString turns into the string
        // compared below.
        string sql = "if exists(SELECT InstanceName FROM Instance WHERE InstanceNAme = @InstanceName) " +
                     "SELECT 'true' " +
                     "else " +
                     "SELECT 'false'";
        DbCommand cmd = db.GetSqlStringCommand(sql);
        db.AddInParameter(cmd, "@InstanceName", DbType.String, txtInstanceName.Text.ToString());
        string instanceExists = db.ExecuteScalar(cmd).ToString();

        if (instanceExists == "false") 
        { 
            string sServerName = "";

            sServerName = txtInstanceName.Text.ToString();    

            try 
            {
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                csb.DataSource = sServerName;
                csb.InitialCatalog = "master";
                csb.IntegratedSecurity = true;
                // With pooling off, Close really ends the session on the target server instead of
                // keeping it in a pool.
                csb.Pooling = false;
                SqlConnection con1 = new SqlConnection(csb.ConnectionString);
                con1.Open();

                // This takes the text before the first dot of the product version. For
                // "10.50.1600.1", CHARINDEX is 3, and SUBSTRING from 0 with length 3 yields "10",
                // which converts to 10.
                SqlDataAdapter daversion = new SqlDataAdapter("SELECT CONVERT(int, SUBSTRING(CONVERT(varchar(15), SERVERPROPERTY('productversion')), 0, CHARINDEX('.', CONVERT(varchar(15), SERVERPROPERTY('productversion')))))", con1);
                DataSet dsversion = new DataSet();
                daversion.Fill(dsversion);
                DataRow drversion = dsversion.Tables[0].Rows[0];

                // Only a major version of 9 or higher passes this check.
                if (Convert.ToInt32(drversion[0].ToString())  > 8)
                {

                    SqlCommand myCommand0 =  new SqlCommand();
                    myCommand0.Connection = con1;
                    // 'xp_cmdshell' is an advanced option, so advanced options must be shown and
                    // reconfigured before the option can be set.
                    myCommand0.CommandText = "EXEC sp_configure 'show advanced options', 1";
                    myCommand0.ExecuteNonQuery();

                    SqlCommand myCommand1 = new SqlCommand();
                    myCommand1.Connection = con1;
                    myCommand1.CommandText = "RECONFIGURE WITH OVERRIDE";
                    myCommand1.ExecuteNonQuery();

                    SqlCommand myCommand2 = new SqlCommand();
                    myCommand2.Connection = con1;
                    myCommand2.CommandText = "EXEC sp_configure 'xp_cmdshell', 1";
                    myCommand2.ExecuteNonQuery();

                    SqlCommand myCommand3 = new SqlCommand();
                    myCommand3.Connection = con1;
                    myCommand3.CommandText = "RECONFIGURE WITH OVERRIDE";
                    myCommand3.ExecuteNonQuery();

                    con1.Close();

                    btnVerifyInstance.Visible = false;

                    // The verified name is stored uppercased in the label, and the insert and the
                    // redirect use that label.
                    lblInstanceName.Text = txtInstanceName.Text.ToUpper();
                    txtShortDescription.Enabled = true;
                    btnAddInstance.Enabled = true;
                    div2.Visible = true;
                }
                else
                {
                    con1.Close();
                    MessageBox.Show("SQL Server Version Not Supported.  Only SQL Server versions greater than SQL Server 2005 supported.");
                }

            } 
            catch  (Exception err)
            {
                MessageBox.Show("Error: " + err.Message.ToString());
            }
        }
        else 
        {
            txtInstanceName.Text = txtInstanceName.Text.ToUpper();
            MessageBox.Show(txtInstanceName.Text.ToUpper() + " already exists in the repository.");
        }

    }
}
