/*
 * Administration page for application settings stored as name/value rows in the Config table, with
 * grids listing DBA contacts and users. Page_Load sends any session without the sAdministrator
 * flag away. On the first request it fills four time-zone lists and then calls BindData, which
 * reads every setting back into its control. Each update button writes one Config row with a
 * parameterized UPDATE, calls BindData again and copies the value into a session key. The logo
 * buttons switch between a view mode and an upload mode and overwrite a fixed image file.
 */
using System;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class SiteAdmin : System.Web.UI.Page
{

    /// <summary>
    /// A page object is created for each request, so this Database instance, built from the
    /// "Application_Data" connection setting, lasts for one request.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {

        // Convert.ToBoolean(null) returns false, so a session without the key counts as non-admin.
        // Response.Redirect(string) ends the response, so the rest of Page_Load does not run for
        // such users.
        if (Convert.ToBoolean(Session["sAdministrator"]) == false)
        {

            Response.Redirect("~/AccessDenied.aspx");
        }

        // The lists are filled only on the first request. On postback their items come back from
        // view state, and the time-zone handlers rely on this when they read SelectedItem.
        if (!IsPostBack)
        {
            // The Id is the value that gets stored in Config, and DisplayName is what the user
            // sees. BindData later selects by Id, so a stored value must match an Id from this
            // server's list.
            DDLTimeZone1.DataSource = TimeZoneInfo.GetSystemTimeZones();
            DDLTimeZone1.DataValueField = "Id";
            DDLTimeZone1.DataTextField = "DisplayName";
            DDLTimeZone1.DataBind();

            DDLTimeZone2.DataSource = TimeZoneInfo.GetSystemTimeZones();
            DDLTimeZone2.DataValueField = "Id";
            DDLTimeZone2.DataTextField = "DisplayName";
            DDLTimeZone2.DataBind();

            DDLTimeZone3.DataSource = TimeZoneInfo.GetSystemTimeZones();
            DDLTimeZone3.DataValueField = "Id";
            DDLTimeZone3.DataTextField = "DisplayName";
            DDLTimeZone3.DataBind();

            DDLTimeZone4.DataSource = TimeZoneInfo.GetSystemTimeZones();
            DDLTimeZone4.DataValueField = "Id";
            DDLTimeZone4.DataTextField = "DisplayName";
            DDLTimeZone4.DataBind();

            // BindData runs after all four lists are bound. Setting SelectedValue to a value that
            // is not among a bound list's items throws ArgumentOutOfRangeException.
            BindData();
        }

    }

    /// <summary>
    /// Reloads every control from the database. Each ExecuteScalar result is followed by ToString,
    /// so every queried ConfigName row must exist; a missing row returns null and throws
    /// NullReferenceException.
    /// </summary>
    protected void BindData()
    {
        //Get DBA Contact Info
        string _selectSQL;
        _selectSQL = @"SELECT DBAContactID,DBAContactName,DBAOfficePhone,DBAMobilePhone,DBAHomePhone,DBANotificationFlag,DBAOnCallFlag FROM DBAContact";
        DataSet myDataSet = db.ExecuteDataSet(CommandType.Text, _selectSQL);

        gv.DataSource = myDataSet;
        gv.DataBind();



        //Get Config Settings
        string AppName = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='AppName'").ToString();
        string FooterText = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='FooterText'").ToString();
        string Time1ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string Time2ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string Time3ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string Time4ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        txtAppName.Text = AppName;
        txtFooterText.Text = FooterText;

        // Each stored time-zone Id must be one of the list's values, for the reason given in
        // Page_Load.
        DDLTimeZone1.SelectedValue = Time1ID.ToString();
        DDLTimeZone2.SelectedValue = Time2ID.ToString();
        DDLTimeZone3.SelectedValue = Time3ID.ToString();
        DDLTimeZone4.SelectedValue = Time4ID.ToString();


        string Time1Text = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string Time2Text = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string Time3Text = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string Time4Text = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        txtTime1Display.Text = Time1Text;
        txtTime2Display.Text = Time2Text;
        txtTime3Display.Text = Time3Text;
        txtTime4Display.Text = Time4Text;


        // The URL is always this fixed path, which is the same file btnUpdateLogo_Click
        // overwrites.
        imgLogo.ImageUrl = "~/Image/CompanyLogo.gif";

        //Get User List
        string UserDataSelectSQL = @"SELECT UserDomain,UserNetworkLogin,UserDomain +'\'+UserNetworkLogin AS UserLogin,UserFullName,TimeZone,isAdmin FROM [User] ORDER BY UserFullName";
        // UserLogin joins the domain and login with a single backslash, because the SQL sits in a
        // verbatim string. For example, "CORP" and "jsmith" give "CORP\jsmith". Rows are sorted by
        // full name.
        DataSet UserSet = db.ExecuteDataSet(CommandType.Text, UserDataSelectSQL);

        gv1.DataSource = UserSet;
        gv1.DataBind();

    }

    /// <summary>
    /// The text is passed as a parameter rather than joined into the SQL. Because BindData reloads
    /// the textbox from the database, the session value is read back from the stored row, not from
    /// the raw input.
    /// </summary>
    protected void btnUpdateAppName_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'AppName'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtAppName.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sAppName"] = txtAppName.Text.ToString();
    }

    protected void btnUpdateFooterText_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'FooterText'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtFooterText.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sFooterText"] = txtFooterText.Text.ToString();
    }

    protected void btnUpdateTime2Display1_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time1DisplayName'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtTime1Display.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime1Display"] = txtTime1Display.Text.ToString();
    }
    protected void btnUpdateTime2Display_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time2DisplayName'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtTime2Display.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime2Display"] = txtTime2Display.Text.ToString();
    }

    protected void btnUpdateTime3Display_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time3DisplayName'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtTime3Display.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime3Display"] = txtTime3Display.Text.ToString();
    }

    protected void btnUpdateTime4Display_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time4DisplayName'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, txtTime4Display.Text.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime4Display"] = txtTime4Display.Text.ToString();
    }


    /// <summary>
    /// Reads the posted selection, which is valid only because the list items survive the postback
    /// through view state. The value stored and placed in session is the time-zone Id, not the
    /// display name.
    /// </summary>
    protected void btnUpdateTime1TimeZone_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time1TimeZoneID'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, DDLTimeZone1.SelectedItem.Value.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime1Time"] = DDLTimeZone1.SelectedItem.Value.ToString();
    }

    protected void btnUpdateTime2TimeZone_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time2TimeZoneID'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, DDLTimeZone2.SelectedItem.Value.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime2Time"] = DDLTimeZone2.SelectedItem.Value.ToString();
    }

    protected void btnUpdateTime3TimeZone_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time3TimeZoneID'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, DDLTimeZone3.SelectedItem.Value.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime3Time"] = DDLTimeZone3.SelectedItem.Value.ToString();
    }

    protected void btnUpdateTime4TimeZone_Click(object sender, EventArgs e)
    {
        System.Data.Common.DbCommand dbCommad = db.GetSqlStringCommand("UPDATE Config SET ConfigValue = @ConfigValue WHERE ConfigName = 'Time4TimeZoneID'");
        db.AddInParameter(dbCommad, "@ConfigValue", DbType.String, DDLTimeZone4.SelectedItem.Value.ToString());
        db.ExecuteNonQuery(dbCommad);
        MessageBox.Show("Configuration Updated Successfully");
        BindData();
        Session["sTime4Time"] = DDLTimeZone4.SelectedItem.Value.ToString();
    }

    protected void btnChangeLogo_Click(object sender, EventArgs e)
    {
        // Switches to upload mode: the image and the change button are hidden, and the file input
        // and save button are shown. These visibility settings persist across the postback.
        imgLogo.Visible = false;
        btnChangeLogo.Visible = false;
        GetLogo.Visible = true;
        btnUpdateLogo.Visible = true;
    }
    protected void btnUpdateLogo_Click(object sender, EventArgs e)
    {
        // If no file was chosen, nothing changes, and the upload controls stay visible.
        if (GetLogo.HasFile)
        {
            try
            {
                // Overwrites the same fixed file name whatever the uploaded format, so the URL
                // that BindData sets keeps pointing at the new image.
                GetLogo.SaveAs(Server.MapPath("~/Image/CompanyLogo.gif"));
                // Rebinding reloads every control, including the logo URL, and the next four lines
                // return the page to view mode.
                BindData();
                imgLogo.Visible = true;
                btnChangeLogo.Visible = true;
                GetLogo.Visible = false;
                btnUpdateLogo.Visible = false;
                lblStatus.ForeColor = System.Drawing.Color.Green;
                lblStatus.Text = "Company Logo successfully updated";
            }
            catch (Exception ex)
            {
                // On failure the upload controls stay visible, and the exception message is shown
                // in red.
                lblStatus.ForeColor = System.Drawing.Color.Red;
                lblStatus.Text = "Upload status: The file could not be uploaded. The following error occured: " + ex.Message;
            }
        }
    }
   
}
