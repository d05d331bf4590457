/*
 * Shows the name, version and service pack of each instance whose InstanceVersion equals the
 * "InstanceVersion" query-string value, binding the result into the grid gv on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

public partial class ServicePackDetailSQLServer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Database db = DatabaseFactory.CreateDatabase("Application_Data");

        string sql = "SELECT InstanceName, InstanceVersion, InstanceServicePack FROM Instance Where InstanceVersion = @InstanceVersion";

        DbCommand cmd = db.GetSqlStringCommand(sql);
        // The value goes in as a typed parameter, not into the SQL text. A request without
        // InstanceVersion makes ToString throw before any query runs.
        db.AddInParameter(cmd, "@InstanceVersion", DbType.String, Request.QueryString["InstanceVersion"].ToString());

        DataSet ds2 = db.ExecuteDataSet(cmd);

        gv.DataSource = ds2;
        gv.DataBind();
    }
}
