/*
 * Lists the databases whose primary contact matches the PrimaryContactEMail query value, and
 * records which of them the signed-in user has verified. On first load, Page_Load shows the
 * contact and fills the grid. The radio list re-runs BindData to switch between every database and
 * only those due for verification. On submit, each checked row's data keys give the instance and
 * database names, its verification stamp is updated, and the page then redirects.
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


public partial class DatabaseVerification : System.Web.UI.Page
{
    #region variable declarations

    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    #endregion

    #region page events

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // The query value is HTML-encoded only for display. BindData passes the raw value as a
            // SQL parameter.
            lblDesignatedContact.Text = HttpUtility.HtmlEncode(Request.QueryString["PrimaryContactEMail"].ToString());

            BindData();
        }

        // This runs on postbacks too, so the submit button follows the confirmation checkbox's
        // state on every request.
        btnSubmitVerification.Enabled = chkVerify.Checked;

    }

    #endregion

    #region Subroutines
    protected void BindData()
    {
        if (optViewAllOrUnverified.SelectedValue == "All")
        {
            DbCommand dbCommand = db.GetSqlStringCommand("SELECT InstanceName, DatabaseName, CONVERT(varchar,LastVerified,101) AS LastVerified, LastVerifiedBy FROM [Database] Where PrimaryContactEmail = @PrimaryContactEMail AND DATABASENAME NOT IN ('master', 'model','msdb','tempdb') ORDER BY [Database].LastVerified,InstanceName, DatabaseName");
            db.AddInParameter(dbCommand, "@PrimaryContactEMail", DbType.String, Request.QueryString["PrimaryContactEMail"].ToString());
            DataSet dsInstances = db.ExecuteDataSet(dbCommand);

            gv.DataSource = dsInstances;
            gv.DataBind();
        }
        else
        {
            // A database counts as due when it was last verified more than 180 days before the
            // current UTC time, or has no verifier recorded. For example, one verified 200 days
            // ago is listed and one verified 100 days ago is not. Both branches exclude the system
            // databases.
            DbCommand dbCommand = db.GetSqlStringCommand("SELECT InstanceName, DatabaseName, CONVERT(varchar,LastVerified,101) AS LastVerified, LastVerifiedBy FROM [Database] Where PrimaryContactEmail = @PrimaryContactEMail AND DATABASENAME NOT IN ('master', 'model','msdb','tempdb') And (LastVerified < (getutcdate() - 180) or LastVerifiedBy IS NULL) ORDER BY [Database].LastVerified ASC, InstanceName, DatabaseName");
            db.AddInParameter(dbCommand, "@PrimaryContactEMail", DbType.String, Request.QueryString["PrimaryContactEMail"].ToString());
            DataSet dsInstances = db.ExecuteDataSet(dbCommand);

            gv.DataSource = dsInstances;
            gv.DataBind();
        }

        // This is checked after binding, so an empty result in either view shows the message.
        if (gv.Rows.Count == 0)
        {
            MessageBox.Show("No databases require verification.");
        }

    }

    protected void btnSubmitVerification_Click(object sender, EventArgs e)
    {
        String sInstanceName, sDatabaseName;

        foreach (GridViewRow gvr in gv.Rows)
        {
            // Key position 0 must hold the instance name and position 1 the database name,
            // matching the grid's data key order.
            sInstanceName = gv.DataKeys[gvr.RowIndex].Values[0].ToString();
            sDatabaseName = gv.DataKeys[gvr.RowIndex].Values[1].ToString();     

            CheckBox chkBx = (CheckBox)gvr.FindControl("RowLevelCheckBox");
            if (chkBx != null && chkBx.Checked)
            {

                try
                {
                    DbCommand dbCommand;

                    dbCommand = db.GetSqlStringCommand("UPDATE [Database] SET LastVerified = GETUTCDATE(),  LastVerifiedBy = @LastVerifiedBy WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
                    db.AddInParameter(dbCommand, "@LastVerifiedBy", DbType.String, Session["sFullUserName"].ToString());
                    db.AddInParameter(dbCommand, "@InstanceName", DbType.String, sInstanceName.ToString());
                    db.AddInParameter(dbCommand, "@DatabaseName", DbType.String, sDatabaseName.ToString());

                    db.ExecuteNonQuery(dbCommand);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Verification: UNSUCCESSFUL - " + ex.Message.ToString());
                    // Returning here stops the loop. Rows updated earlier stay updated, later
                    // checked rows are skipped, and the redirect is not reached.
                    return;
                }
            }
            
        }

        // This is reached only when every checked row updated without an exception, including when
        // no row was checked.
        Response.Redirect("~/DatabaseVerificationComplete.aspx");
    }

    #endregion
    protected void optViewAllOr_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindData();
    }
}
