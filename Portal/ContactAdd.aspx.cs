/*
 * Inserts one DBAContact row from the contact form, then sends the user to the site administration
 * page. The form controls are created by ASP.contactadd_aspx, which assigns them to these
 * protected fields. btnAdd_Click, raised by the Add Contact button, copies their Text and Checked
 * values into named parameters and runs the insert. Page_Load does nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class DBAContactAdd : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox txtDBAContactName;
    protected System.Web.UI.WebControls.TextBox txtDBAOfficePhone;
    protected System.Web.UI.WebControls.TextBox txtDBAMobilePhone;
    protected System.Web.UI.WebControls.TextBox txtDBAHomePhone;
    protected System.Web.UI.WebControls.TextBox txtDBAContactEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.CheckBox chkboxDBANotificationFlag;
    protected System.Web.UI.WebControls.TextBox txtDBAOnCallContactEmail;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected System.Web.UI.WebControls.CheckBox chkboxDBAOnCallFlag;
    protected System.Web.UI.WebControls.Button btnAdd;

    /// <summary>
    /// Created for each page instance from the connection entry named Application_Data, so every
    /// request builds a new Database object.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The values travel as parameters instead of being spliced into the SQL text, so quotes in
        // a name or e-mail are stored as typed.
        System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand("INSERT INTO DBAContact (DBAContactName,DBAOfficePhone,DBAMobilePhone,DBAHomePhone,DBAContactEMail,DBAOnCallContactEMail,DBANotificationFlag,DBAOnCallFlag) VALUES(@DBAContactName,@DBAOfficePhone,@DBAMobilePhone,@DBAHomePhone,@DBAContactEMail,@DBAOnCallContactEMail,@DBANotificationFlag,@DBAOnCallFlag)");
        // An empty box gives an empty string rather than NULL, so each text column receives ""
        // when left blank.
        db.AddInParameter(dbCommand, "@DBAContactName", DbType.String, txtDBAContactName.Text.ToString());
        db.AddInParameter(dbCommand, "@DBAOfficePhone", DbType.String, txtDBAOfficePhone.Text.ToString());
        db.AddInParameter(dbCommand, "@DBAMobilePhone", DbType.String, txtDBAMobilePhone.Text.ToString());
        db.AddInParameter(dbCommand, "@DBAHomePhone", DbType.String, txtDBAHomePhone.Text.ToString());
        db.AddInParameter(dbCommand, "@DBAContactEMail", DbType.String, txtDBAContactEmail.Text.ToString());
        db.AddInParameter(dbCommand, "@DBAOnCallContactEMail", DbType.String, txtDBAOnCallContactEmail.Text.ToString());
        // The column receives true or false, never NULL.
        db.AddInParameter(dbCommand, "@DBANotificationFlag", DbType.Boolean, chkboxDBANotificationFlag.Checked);
        db.AddInParameter(dbCommand, "@DBAOnCallFlag", DbType.Boolean, chkboxDBAOnCallFlag.Checked);
        // If the insert throws, the redirect is never reached and the exception propagates.
        db.ExecuteNonQuery(dbCommand);
        Response.Redirect("~/siteadministration.aspx");
    }
}
