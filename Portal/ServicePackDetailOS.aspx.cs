/*
 * Lists the instances whose InstanceOSVersion equals the OSVersion query-string value, and fills
 * the gv grid on each page load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;

public class ServicePackDetailOS : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.GridView gv;

    protected void Page_Load(object sender, EventArgs e)
    {
        Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("Application_Data");
        string selectCommand = "SELECT InstanceName, InstanceOSVersion FROM Instance Where InstanceOSVersion = @OSVersion";
        System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(selectCommand);
        // The query-string value is passed as a parameter, so ?OSVersion=X returns only rows whose
        // InstanceOSVersion equals X.
        db.AddInParameter(dbCommand, "@OSVersion", DbType.String, Request.QueryString["OSVersion"].ToString());
        DataSet ds = db.ExecuteDataSet(dbCommand);
        gv.DataSource = ds;
        gv.DataBind();  
    }
}
