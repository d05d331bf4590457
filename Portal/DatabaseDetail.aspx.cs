/*
 * Shows one stored database record, picked by the InstanceName and DatabaseName query-string
 * values, and lets administrators edit, delete or add notes to it. On the first request Page_Load
 * sets up permissions from the session flag sAdministrator. It then calls BindData, which fills
 * labels and text boxes from the record and draws three line charts of size history: by year, by
 * month and by day. btnUpdate_Click writes the editable fields back and calls BindData again.
 * btnDelete_Click removes the record and its rows in DatabaseNote and DatabaseFile, mails a notice
 * stamped with four configured time zones, and redirects to the instance page. After the first
 * load, every handler takes the instance and database names from the labels BindData filled, not
 * from the query string.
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
using System.Security.Principal;
using System.Drawing;
using System.Net.Mail;
using DataVisualization = System.Web.UI.DataVisualization;

public partial class DatabaseDetail : System.Web.UI.Page
{
    /// <summary>
    /// Built once per page instance from the connection entry named "Application_Data" through
    /// Enterprise Library's DatabaseFactory; every query and command on this page goes through this
    /// object.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("Application_Data");

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first GET. On a postback the event handlers run instead, and
        // btnUpdate_Click and chkAllInstanceDatabaseNotes_CheckedChanged call BindData themselves.
        if (!IsPostBack)
        {
            // Client-side guard: if the user cancels, the onclick handler returns false, no
            // postback happens and btnDelete_Click never runs. HTML attribute names are
            // case-insensitive, so the mixed casing still wires up onclick.
            btnDelete.Attributes.Add("OnCLick", "return confirm('Are you sure you want to delete this database from the repository?');");


            // CHECK APPLICATION ROLE
            bool _sAdministrator = System.Convert.ToBoolean(Session["sAdministrator"]);
            // Convert.ToBoolean on a null object returns false, so a missing session value counts
            // as a non-administrator. A stored string such as "True" converts, while an
            // unrecognised string throws FormatException.
            if (_sAdministrator == false)
            {
                // Non-administrators get a read-only view: the update, delete, add-note and mail
                // controls are hidden, and the contact, audit and sensitivity inputs are disabled.
                btnDelete.Visible = false;
                btnUpdate.Visible = false;
                btnAddNote.Visible = false;
                lnkSendEMail.Visible = false;
                gv.Enabled = false;
                txtPrimaryContactEMail.Enabled = false;
                chkIsAudited.Enabled = false;
                chkIsSensitive.Enabled = false;
            }
            else
            {
                // Only here are the two flag checkboxes made visible. For other users they keep
                // whatever visibility the markup gives them, and are disabled either way.
                chkIsSensitive.Visible = true;
                chkIsAudited.Visible = true;
            }


            // Must run before the e-mail link is built, because that link reads the contact text
            // box and the two name labels that BindData fills.
            BindData();

            //Align Text Boxes
            txtBackupFrequencyFULL.Style.Add("text-align", "center");
            txtBackupFrequencyDIFF.Style.Add("text-align", "center");
            txtBackupFrequencyLOG.Style.Add("text-align", "center");



            //Build EMail Link
            lnkSendEMail.NavigateUrl = "~/SendEMail.aspx?TO=" + HttpUtility.UrlEncode(txtPrimaryContactEMail.Text) + "&TYPE=DATABASE&Instance=" + HttpUtility.UrlEncode(lblInstanceName.Text) + "&Database=" + HttpUtility.UrlEncode(lblDatabaseName.Text);


        }
    }


    /// <summary>
    /// Loads the single record, copies its columns into the controls, then runs the three trending
    /// queries and binds the charts. If InstanceName or DatabaseName is missing from the query
    /// string, ToString on null throws NullReferenceException. If no row matches, Rows[0] on the
    /// empty table throws IndexOutOfRangeException.
    /// </summary>
    private void BindData()
    {
        // Selects every column, so each column name read below must exist in the Database table,
        // or the DataRow indexer throws ArgumentException.
        DbCommand dbCommand = db.GetSqlStringCommand("SELECT d.* FROM [Database] d Where d.InstanceName = @InstanceName and d.DatabaseName = @DatabaseName");
        db.AddInParameter(dbCommand, "@InstanceName", DbType.String, Request.QueryString["InstanceName"].ToString());
        db.AddInParameter(dbCommand, "@DatabaseName", DbType.String, Request.QueryString["DatabaseName"].ToString());
        DataSet dsDatabase = db.ExecuteDataSet(dbCommand);
        // Only the first matching row is used; any further rows with the same instance and
        // database name are ignored.
        DataRow drDatabase = dsDatabase.Tables[0].Rows[0];



        // Converts through the value's text. A bit column yields "True" or "False", which parse,
        // but a NULL becomes an empty string and Convert.ToBoolean("") throws FormatException.
        chkIsAudited.Checked = System.Convert.ToBoolean(drDatabase["isAudited"].ToString());
        chkIsSensitive.Checked = System.Convert.ToBoolean(drDatabase["isSensitive"].ToString());

        // The names shown come from the stored row rather than the query string. Later handlers
        // use these label texts as the key for UPDATE, DELETE and redirects.
        lblInstanceName.Text = drDatabase["InstanceName"].ToString();
        lblDatabaseName.Text = drDatabase["DatabaseName"].ToString();

        txtPrimaryContactEMail.Text = drDatabase["PrimaryContactEMail"].ToString();

        // Sizes are shown exactly as stored; a NULL column gives DBNull, whose ToString is empty,
        // so the label is blank.
        lblTotalSizeMB.Text = drDatabase["TotalSizeMB"].ToString();
        lblDataSizeMB.Text = drDatabase["DataSizeMB"].ToString();
        lblLogSizeMB.Text = drDatabase["LogSizeMB"].ToString();

        // Backup timestamps are rendered by DataRow value ToString, so date columns use the
        // server's current culture format.
        lblLastBackupFULL.Text = drDatabase["LastBackupFULL"].ToString();
        lblLastBackupDIFF.Text = drDatabase["LastBackupDIFF"].ToString();
        lblLastBackupLOG.Text = drDatabase["LastBackupLOG"].ToString();
        // Frequencies go into editable text boxes as plain text, and btnUpdate_Click sends them
        // back as strings.
        txtBackupFrequencyFULL.Text = drDatabase["BackupFrequencyFULL"].ToString();
        txtBackupFrequencyDIFF.Text = drDatabase["BackupFrequencyDIFF"].ToString();
        txtBackupFrequencyLOG.Text = drDatabase["BackupFrequencyLOG"].ToString();
        lblRecoveryModel.Text = drDatabase["RecoveryModel"].ToString();
        lblCompatibilityLevel.Text = drDatabase["CompatibilityLevel"].ToString();


        //TRENDING #################################################################
        //YEAR
        string _TrendYearSQL = "DECLARE @t TABLE (ByYear VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
            "INSERT INTO @t SELECT '01', TotalSizeMBYear01,DataSizeMBYear01,LogSizeMBYear01,DataSpaceUsedMBYear01 FROM [Database]  WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '02', TotalSizeMBYear02,DataSizeMBYear02,LogSizeMBYear02,DataSpaceUsedMBYear02 FROM [Database]  WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '03', TotalSizeMBYear03,DataSizeMBYear03,LogSizeMBYear03,DataSpaceUsedMBYear03 FROM [Database]  WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '04', TotalSizeMBYear04,DataSizeMBYear04,LogSizeMBYear04,DataSpaceUsedMBYear04 FROM [Database]  WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "SELECT * FROM @t ORDER BY ByYear DESC";

        // The year query fills a table variable with up to four rows, one per stored column group
        // YearNN, labelled '01' to '04', and returns them sorted descending. If the record exists
        // this gives four rows, '04' first. If not, every INSERT selects nothing and the chart
        // binds to an empty table.
        DbCommand cmdTrendYear = db.GetSqlStringCommand(_TrendYearSQL);
        // The database name is passed upper-cased and the instance name as shown. Whether this
        // matches the same row as the first lookup depends on the columns' collation.
        db.AddInParameter(cmdTrendYear, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToUpper().ToString());
        db.AddInParameter(cmdTrendYear, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        DataSet dsTrendYear = db.ExecuteDataSet(cmdTrendYear);

        ////Build Chart
        chtYear.DataSource = dsTrendYear;
        // Titles.Add appends a new title object each time this method runs.
        chtYear.Titles.Add("Last 4 Years");

        // ADD NEW SERIES FIRST
        chtYear.Series.Add("TotalSizeMB");
        // Series names equal the result column names, which lets each series be looked up by name
        // below and labels it by that name.
        chtYear.Series.Add("DataSizeMB");
        chtYear.Series.Add("LogSizeMB");
        chtYear.Series.Add("DataSpaceUsedMB");

        //SET PROPERTIES FOR EACH SERIES
        chtYear.Series["TotalSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        // All four series in each chart share the same look, a two-pixel line, and differ only by
        // colour: red total, blue data, green log, purple data space used.
        chtYear.Series["TotalSizeMB"].BorderWidth = 2;
        chtYear.Series["TotalSizeMB"].Color = Color.Red;

        chtYear.Series["DataSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtYear.Series["DataSizeMB"].BorderWidth = 2;
        chtYear.Series["DataSizeMB"].Color = Color.Blue;

        chtYear.Series["LogSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtYear.Series["LogSizeMB"].BorderWidth = 2;
        chtYear.Series["LogSizeMB"].Color = Color.Green;

        chtYear.Series["DataSpaceUsedMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtYear.Series["DataSpaceUsedMB"].BorderWidth = 2;
        chtYear.Series["DataSpaceUsedMB"].Color = Color.Purple;

        //SET DATA MEMBERS AFTER ADDING SERIES OR YOULL GET ERROR
        chtYear.Series["TotalSizeMB"].XValueMember = "ByYear";
        // The chart's DataSource is a DataSet, so binding reads its first table. For example, a
        // result row ('04', 500, 400, 100, 350) becomes x value "04" with y values 500, 400, 100
        // and 350 on the four lines.
        chtYear.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
        chtYear.Series["DataSizeMB"].XValueMember = "ByYear";
        chtYear.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
        chtYear.Series["LogSizeMB"].XValueMember = "ByYear";
        chtYear.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
        chtYear.Series["DataSpaceUsedMB"].XValueMember = "ByYear";
        chtYear.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

        // Pulls the rows into points. Because the x values are strings, points follow row order,
        // so with the descending sort the oldest label ('04') is drawn first.
        chtYear.DataBind();



        //MONTH
        string _TrendMonthSQL = "DECLARE @t TABLE (ByMonth VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
            "INSERT INTO @t SELECT '01', TotalSizeMBMonth01,DataSizeMBMonth01,LogSizeMBMonth01,DataSpaceUsedMBMonth01 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '02', TotalSizeMBMonth02,DataSizeMBMonth02,LogSizeMBMonth02,DataSpaceUsedMBMonth02 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '03', TotalSizeMBMonth03,DataSizeMBMonth03,LogSizeMBMonth03,DataSpaceUsedMBMonth03 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '04', TotalSizeMBMonth04,DataSizeMBMonth04,LogSizeMBMonth04,DataSpaceUsedMBMonth04 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '05', TotalSizeMBMonth05,DataSizeMBMonth05,LogSizeMBMonth05,DataSpaceUsedMBMonth05 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '06', TotalSizeMBMonth06,DataSizeMBMonth06,LogSizeMBMonth06,DataSpaceUsedMBMonth06 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '07', TotalSizeMBMonth07,DataSizeMBMonth07,LogSizeMBMonth07,DataSpaceUsedMBMonth07 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '08', TotalSizeMBMonth08,DataSizeMBMonth08,LogSizeMBMonth08,DataSpaceUsedMBMonth08 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '09', TotalSizeMBMonth09,DataSizeMBMonth09,LogSizeMBMonth09,DataSpaceUsedMBMonth09 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '10', TotalSizeMBMonth10,DataSizeMBMonth10,LogSizeMBMonth10,DataSpaceUsedMBMonth10 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '11', TotalSizeMBMonth11,DataSizeMBMonth11,LogSizeMBMonth11,DataSpaceUsedMBMonth11 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '12', TotalSizeMBMonth12,DataSizeMBMonth12,LogSizeMBMonth12,DataSpaceUsedMBMonth12 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "SELECT * FROM @t ORDER BY ByMonth DESC";

        // Same pattern as the year query but over twelve column groups Month01 to Month12, giving
        // up to twelve rows labelled '01' to '12' in descending order.
        DbCommand cmdTrendMonth = db.GetSqlStringCommand(_TrendMonthSQL);
        // Parameters are bound the same way as for the year query, with the database name
        // upper-cased.
        db.AddInParameter(cmdTrendMonth, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToUpper().ToString());
        db.AddInParameter(cmdTrendMonth, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        DataSet dsTrendMonth = db.ExecuteDataSet(cmdTrendMonth);

        ////Build Chart
        chtMonth.DataSource = dsTrendMonth;
        // Each call appends another title, as for the year chart.
        chtMonth.Titles.Add("Last 12 Months");


        // ADD NEW SERIES FIRST
        chtMonth.Series.Add("TotalSizeMB");
        chtMonth.Series.Add("DataSizeMB");
        chtMonth.Series.Add("LogSizeMB");
        chtMonth.Series.Add("DataSpaceUsedMB");

        //SET PROPERTIES FOR EACH SERIES
        chtMonth.Series["TotalSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtMonth.Series["TotalSizeMB"].BorderWidth = 2;
        chtMonth.Series["TotalSizeMB"].Color = Color.Red;

        chtMonth.Series["DataSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtMonth.Series["DataSizeMB"].BorderWidth = 2;
        chtMonth.Series["DataSizeMB"].Color = Color.Blue;

        chtMonth.Series["LogSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtMonth.Series["LogSizeMB"].BorderWidth = 2;
        chtMonth.Series["LogSizeMB"].Color = Color.Green;

        chtMonth.Series["DataSpaceUsedMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtMonth.Series["DataSpaceUsedMB"].BorderWidth = 2;
        chtMonth.Series["DataSpaceUsedMB"].Color = Color.Purple;

        //SET DATA MEMBERS AFTER ADDING SERIES OR YOULL GET ERROR
        chtMonth.Series["TotalSizeMB"].XValueMember = "ByMonth";
        chtMonth.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
        chtMonth.Series["DataSizeMB"].XValueMember = "ByMonth";
        chtMonth.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
        chtMonth.Series["LogSizeMB"].XValueMember = "ByMonth";
        chtMonth.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
        chtMonth.Series["DataSpaceUsedMB"].XValueMember = "ByMonth";
        chtMonth.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

        // Binds the month rows; with no matching record the chart has no points.
        chtMonth.DataBind();






        //DAY
        string _TrendDaySQL = "DECLARE @t TABLE (ByDay VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
            "INSERT INTO @t SELECT '01', TotalSizeMBDay01,DataSizeMBDay01,LogSizeMBDay01,DataSpaceUsedMBDay01 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '02', TotalSizeMBDay02,DataSizeMBDay02,LogSizeMBDay02,DataSpaceUsedMBDay02 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '03', TotalSizeMBDay03,DataSizeMBDay03,LogSizeMBDay03,DataSpaceUsedMBDay03 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '04', TotalSizeMBDay04,DataSizeMBDay04,LogSizeMBDay04,DataSpaceUsedMBDay04 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '05', TotalSizeMBDay05,DataSizeMBDay05,LogSizeMBDay05,DataSpaceUsedMBDay05 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '06', TotalSizeMBDay06,DataSizeMBDay06,LogSizeMBDay06,DataSpaceUsedMBDay06 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '07', TotalSizeMBDay07,DataSizeMBDay07,LogSizeMBDay07,DataSpaceUsedMBDay07 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '08', TotalSizeMBDay08,DataSizeMBDay08,LogSizeMBDay08,DataSpaceUsedMBDay08 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '09', TotalSizeMBDay09,DataSizeMBDay09,LogSizeMBDay09,DataSpaceUsedMBDay09 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '10', TotalSizeMBDay10,DataSizeMBDay10,LogSizeMBDay10,DataSpaceUsedMBDay10 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '11', TotalSizeMBDay11,DataSizeMBDay11,LogSizeMBDay11,DataSpaceUsedMBDay11 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '12', TotalSizeMBDay12,DataSizeMBDay12,LogSizeMBDay12,DataSpaceUsedMBDay12 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '13', TotalSizeMBDay13,DataSizeMBDay13,LogSizeMBDay13,DataSpaceUsedMBDay13 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '14', TotalSizeMBDay14,DataSizeMBDay14,LogSizeMBDay14,DataSpaceUsedMBDay14 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '15', TotalSizeMBDay15,DataSizeMBDay15,LogSizeMBDay15,DataSpaceUsedMBDay15 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '16', TotalSizeMBDay16,DataSizeMBDay16,LogSizeMBDay16,DataSpaceUsedMBDay16 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '17', TotalSizeMBDay17,DataSizeMBDay17,LogSizeMBDay17,DataSpaceUsedMBDay17 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '18', TotalSizeMBDay18,DataSizeMBDay18,LogSizeMBDay18,DataSpaceUsedMBDay18 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '19', TotalSizeMBDay19,DataSizeMBDay19,LogSizeMBDay19,DataSpaceUsedMBDay19 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '20', TotalSizeMBDay20,DataSizeMBDay20,LogSizeMBDay20,DataSpaceUsedMBDay20 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '21', TotalSizeMBDay21,DataSizeMBDay21,LogSizeMBDay21,DataSpaceUsedMBDay21 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '22', TotalSizeMBDay22,DataSizeMBDay22,LogSizeMBDay22,DataSpaceUsedMBDay22 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '23', TotalSizeMBDay23,DataSizeMBDay23,LogSizeMBDay23,DataSpaceUsedMBDay23 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '24', TotalSizeMBDay24,DataSizeMBDay24,LogSizeMBDay24,DataSpaceUsedMBDay24 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '25', TotalSizeMBDay25,DataSizeMBDay25,LogSizeMBDay25,DataSpaceUsedMBDay25 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '26', TotalSizeMBDay26,DataSizeMBDay26,LogSizeMBDay26,DataSpaceUsedMBDay26 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '27', TotalSizeMBDay27,DataSizeMBDay27,LogSizeMBDay27,DataSpaceUsedMBDay27 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '28', TotalSizeMBDay28,DataSizeMBDay28,LogSizeMBDay28,DataSpaceUsedMBDay28 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '29', TotalSizeMBDay29,DataSizeMBDay29,LogSizeMBDay29,DataSpaceUsedMBDay29 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "INSERT INTO @t SELECT '30', TotalSizeMBDay30,DataSizeMBDay30,LogSizeMBDay30,DataSpaceUsedMBDay30 FROM [Database] WHERE DatabaseName = @DatabaseName and InstanceName = @InstanceName " +
            "SELECT * FROM @t ORDER BY ByDay DESC";

        // Thirty column groups Day01 to Day30. Two-digit, zero-padded labels keep the string sort
        // equal to numeric order: '10' sorts above '09', whereas an unpadded '9' would sort above
        // '10'.
        DbCommand cmdTrendDay = db.GetSqlStringCommand(_TrendDaySQL);
        // Same parameter handling as the other two trend queries.
        db.AddInParameter(cmdTrendDay, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToUpper().ToString());
        db.AddInParameter(cmdTrendDay, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        DataSet dsTrendDay = db.ExecuteDataSet(cmdTrendDay);

        ////Build Chart
        chtDay.DataSource = dsTrendDay;
        chtDay.Titles.Add("Last 30 Days");
        // Only the day chart gets an explicit legend, named DayLegend with a black border. The
        // year and month charts add no legend here.
        chtDay.Legends.Add("DayLegend");
        chtDay.Legends["DayLegend"].BorderColor = Color.Black;

        // ADD NEW SERIES FIRST
        chtDay.Series.Add("TotalSizeMB");
        chtDay.Series.Add("DataSizeMB");
        chtDay.Series.Add("LogSizeMB");
        chtDay.Series.Add("DataSpaceUsedMB");

        //SET PROPERTIES FOR EACH SERIES
        chtDay.Series["TotalSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtDay.Series["TotalSizeMB"].BorderWidth = 2;
        chtDay.Series["TotalSizeMB"].Color = Color.Red;

        chtDay.Series["DataSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtDay.Series["DataSizeMB"].BorderWidth = 2;
        chtDay.Series["DataSizeMB"].Color = Color.Blue;

        chtDay.Series["LogSizeMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtDay.Series["LogSizeMB"].BorderWidth = 2;
        chtDay.Series["LogSizeMB"].Color = Color.Green;

        chtDay.Series["DataSpaceUsedMB"].ChartType = DataVisualization.Charting.SeriesChartType.Line;
        chtDay.Series["DataSpaceUsedMB"].BorderWidth = 2;
        chtDay.Series["DataSpaceUsedMB"].Color = Color.Purple;

        //SET DATA MEMBERS AFTER ADDING SERIES OR YOULL GET ERROR
        chtDay.Series["TotalSizeMB"].XValueMember = "ByDay";
        chtDay.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
        chtDay.Series["DataSizeMB"].XValueMember = "ByDay";
        chtDay.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
        chtDay.Series["LogSizeMB"].XValueMember = "ByDay";
        chtDay.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
        chtDay.Series["DataSpaceUsedMB"].XValueMember = "ByDay";
        chtDay.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

        // Last step of BindData; the three charts are bound in the order year, month, day.
        chtDay.DataBind();
    }

    /// <summary>
    /// Reads the four display names and four time-zone IDs first. If a Config row is missing,
    /// ExecuteScalar returns null and ToString throws. An unknown zone ID makes
    /// FindSystemTimeZoneById throw TimeZoneNotFoundException. Both failures happen before any
    /// DELETE runs, so a bad configuration leaves the record in place.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string _Time1Name = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string _Time2Name = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string _Time3Name = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string _Time4Name = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        // Zone IDs must be Windows time-zone identifiers that FindSystemTimeZoneById can resolve
        // on the server.
        string _Time1TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string _Time2TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string _Time3TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string _Time4TimeZoneID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // One instant is captured and converted into each zone, so all four lines of the mail show
        // the same moment. For example, 12:00 UTC converted to a UTC+10 zone reads 22:00.
        DateTimeOffset _Now = DateTimeOffset.Now;
        DateTimeOffset _Time1Time = TimeZoneInfo.ConvertTime(_Now, TimeZoneInfo.FindSystemTimeZoneById(_Time1TimeZoneID.ToString()));
        DateTimeOffset _Time2Time = TimeZoneInfo.ConvertTime(_Now, TimeZoneInfo.FindSystemTimeZoneById(_Time2TimeZoneID.ToString()));
        DateTimeOffset _Time3Time = TimeZoneInfo.ConvertTime(_Now, TimeZoneInfo.FindSystemTimeZoneById(_Time3TimeZoneID.ToString()));
        DateTimeOffset _Time4Time = TimeZoneInfo.ConvertTime(_Now, TimeZoneInfo.FindSystemTimeZoneById(_Time4TimeZoneID.ToString()));



        // Three deletes keyed by the label texts: the record itself, its notes and its files. They
        // are built first and then executed one by one as separate commands. If a later one
        // throws, the earlier deletes stay applied and no mail or redirect follows.
        DbCommand dbCommand0 = db.GetSqlStringCommand("DELETE FROM [Database] WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
        db.AddInParameter(dbCommand0, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        db.AddInParameter(dbCommand0, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToString());
        DbCommand dbCommand1 = db.GetSqlStringCommand("DELETE FROM [DatabaseNote] WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
        db.AddInParameter(dbCommand1, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        db.AddInParameter(dbCommand1, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToString());
        DbCommand dbCommand2 = db.GetSqlStringCommand("DELETE FROM [DatabaseFile] WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
        db.AddInParameter(dbCommand2, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
        db.AddInParameter(dbCommand2, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToString());

        db.ExecuteNonQuery(dbCommand0);
        db.ExecuteNonQuery(dbCommand1);
        db.ExecuteNonQuery(dbCommand2);


        // The notice is built only after all three deletes succeed. If sending throws, the data is
        // already gone and the redirect is skipped.
        MailMessage msg = new MailMessage();
        // MailAddressCollection.Add with a string accepts one address or several separated by
        // commas.
        msg.To.Add(Utility.DBANotificationEMailString());
        msg.Subject = "DBA Alert: " + lblDatabaseName.Text.ToString() + " Database Deleted";
        // Each label is padded with PadRight(13) so the colons line up. For example, "UTC" becomes
        // "UTC" plus ten spaces. If Session["sFullUserName"] is null, ToString throws here before
        // anything is sent. Times use DateTime.ToString in the server culture.
        msg.Body = "----------------------------------------------------- \r\n       Alert   : Database Deleted From Repository \r\n----------------------------------------------------- \r\n "
        + "SQL Instance  : " + lblInstanceName.Text.ToString() + " \r\n "
        + "Database      : " + lblDatabaseName.Text.ToString() + " \r\n "
        + " \r\n----------------------------------------------------- \r\n "
        + "Actioned By   : " + Session["sFullUserName"].ToString() + " \r\n"
        + "----------------------------------------------------- \r\n "
            + _Time1Name.ToString().PadRight(13) + " : " + _Time1Time.DateTime.ToString() + " \r\n "
            + _Time2Name.ToString().PadRight(13) + " : " + _Time2Time.DateTime.ToString() + " \r\n "
            + _Time3Name.ToString().PadRight(13) + " : " + _Time3Time.DateTime.ToString() + " \r\n "
            + _Time4Name.ToString().PadRight(13) + " : " + _Time4Time.DateTime.ToString() + " \r\n"

        + "----------------------------------------------------- \r\n"
        + "END OF MESSAGE \r\n"
        ;
        // A parameterless SmtpClient takes host, port and sender settings from the application's
        // system.net/mailSettings configuration.
        SmtpClient smtp = new SmtpClient();
        smtp.Send(msg);


        // Sends the user to the detail page of the instance the deleted database belonged to.
        Response.Redirect("~/InstanceDetail.aspx?InstanceName=" + lblInstanceName.Text.ToString());
    }

    protected void btnAddNote_Click(object sender, EventArgs e)
    {
        // Opens the note page with the same instance and database pair taken from the labels.
        Response.Redirect("~/AddDatabaseNote.aspx?InstanceName=" + lblInstanceName.Text.ToString() + "&DatabaseName=" + lblDatabaseName.Text.ToString());
    }


    /// <summary>
    /// Writes back the contact address, the three frequencies, both flags and a LastUpdated stamp
    /// for the row keyed by the labels. Any exception is caught and shown as "Update Failed".
    /// Because BindData runs inside the same try, a failure while rebinding is reported the same
    /// way even though the UPDATE already succeeded.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            DbCommand dbCommand = db.GetSqlStringCommand(
                "UPDATE [Database] SET PrimaryContactEMail = @PrimaryContactEMail"
                + ",  BackupFrequencyFULL = @BackupFrequencyFULL"
                + ",  BackupFrequencyDIFF = @BackupFrequencyDIFF"
                + ",  BackupFrequencyLOG = @BackupFrequencyLOG"
                + ",  isAudited = @isAudited"
                + ",  isSensitive = @isSensitive"
                + ",  LastUpdated = @LastUpdated"
                + " WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName"
                );
            // The values come from controls that non-administrators saw disabled. The update
            // button is hidden for them, so this path is reached from the administrator view.
            db.AddInParameter(dbCommand, "@PrimaryContactEMail", DbType.String, txtPrimaryContactEMail.Text.ToString());
            db.AddInParameter(dbCommand, "@BackupFrequencyFULL", DbType.String, txtBackupFrequencyFULL.Text.ToString());
            db.AddInParameter(dbCommand, "@BackupFrequencyDIFF", DbType.String, txtBackupFrequencyDIFF.Text.ToString());
            db.AddInParameter(dbCommand, "@BackupFrequencyLOG", DbType.String, txtBackupFrequencyLOG.Text.ToString());
            // The checkbox states are sent as real booleans, matching the bit values BindData
            // reads back through Convert.ToBoolean.
            db.AddInParameter(dbCommand, "@isAudited", DbType.Boolean, chkIsAudited.Checked);
            db.AddInParameter(dbCommand, "@isSensitive", DbType.Boolean, chkIsSensitive.Checked);
            // LastUpdated is the web server's local time, not a database server time.
            db.AddInParameter(dbCommand, "@LastUpdated", DbType.DateTime, System.DateTime.Now);
            db.AddInParameter(dbCommand, "@InstanceName", DbType.String, lblInstanceName.Text.ToString());
            db.AddInParameter(dbCommand, "@DatabaseName", DbType.String, lblDatabaseName.Text.ToString());
            // If no row matches the labels, ExecuteNonQuery affects zero rows without an error,
            // and the success message still follows.
            db.ExecuteNonQuery(dbCommand);

            // Shown before rebinding, so it appears even if BindData then throws and the catch
            // adds a failure message.
            MessageBox.Show("Database Updated Successfully");

            // Reloads the stored row so the screen shows what the database now holds, including
            // any conversion the columns applied.
            BindData();

        }
        catch (Exception ex)
        {
            MessageBox.Show("Update Failed: " + ex.Message.ToString());
        }

    }

    /// <summary>
    /// Rebinds the whole page; BindData reads nothing from this checkbox, so the same record and
    /// charts are loaded again.
    /// </summary>
    protected void chkAllInstanceDatabaseNotes_CheckedChanged(object sender, EventArgs e)
    {
        BindData();
    }



}
