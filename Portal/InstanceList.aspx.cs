/*
 * Lists instances from the Instance table in the grid gv, choosing rows by the "Where"
 * query-string value: "Monitored" keeps rows with DashboardActive = 1 and "NOTMonitored" keeps
 * rows with 0. Every branch binds the grid on each load, and the result label is set only after
 * binding.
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

public partial class InstanceList : System.Web.UI.Page
{
    /// <summary>
    /// Created with each page object, so each request gets its own handle to the "Application_Data"
    /// connection.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["Where"] == "Monitored")
        {
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT InstanceName,InstanceShortDescription,InstanceVersion FROM Instance Where DashboardActive = 1"); 

            gv.DataSource = ds;
            gv.DataBind();
        }

        else if (Request.QueryString["Where"] == "NOTMonitored")
        {
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT InstanceName,InstanceShortDescription,InstanceVersion FROM Instance Where DashboardActive = 0");

            gv.DataSource = ds;
            gv.DataBind();
        }

        else if (Request.QueryString["Where"] == "Total")
        {
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT InstanceName,InstanceShortDescription,InstanceVersion FROM Instance");

            gv.DataSource = ds;
            gv.DataBind();
        }

        else
        {
            // A missing or unrecognised "Where" value falls here and shows every instance, the
            // same as "Total".
            DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT InstanceName,InstanceShortDescription,InstanceVersion FROM Instance");

            gv.DataSource = ds;
            gv.DataBind();
        }

        // Counts the grid rows after DataBind; three matching instances give "Results Found: 3".
        lblResults.Text = "Results Found: " + gv.Rows.Count.ToString();
    }
}
