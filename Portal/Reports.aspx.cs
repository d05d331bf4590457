/*
 * Builds a read-only storage report page from a table of per-database size snapshots. On the first
 * request only, it runs a series of SQL batches through one shared database object, one after
 * another. Scalar totals fill six labels, four result sets feed grids, and three more drive line
 * charts. The grid and label queries return text from the server-side dbo.FormatNumber function.
 * The chart queries return raw INT sums, because a chart series needs numeric Y values. Each chart
 * is given its data source first, then its series and column mappings, and only then DataBind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using System.Web.UI.DataVisualization.Charting;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Drawing;

public partial class Reports : System.Web.UI.Page
{
    /// <summary>
    /// Created when each page instance is constructed, from the connection entry named
    /// "Application_Data". Every query in Page_Load goes through this one object.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("Application_Data");


    /// <summary>
    /// Does all of its work inside the first-request branch, so a postback runs no queries and
    /// rebinds nothing. Controls then keep whatever their own state restores.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Series and titles are added in code rather than declared, so this guard also keeps them
        // from being added a second time on postbacks.
        if (!IsPostBack)
        {
            // COUNT always returns one row, so this value is never DBNull. The five queries share
            // one shape: an aggregate over a column, wrapped in dbo.FormatNumber so that the label
            // receives finished text.
            string sInstanceCount = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(COUNT(InstanceName),'3','i,',0) FROM Instance").ToString();
            string sDatabaseCount = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(COUNT(DatabaseName),'3','i,',0) FROM [Database]").ToString();
            // SUM over an empty table gives NULL, which arrives as DBNull.Value, and its ToString
            // yields an empty string. On an empty table the size labels therefore show blank
            // rather than zero.
            string sTotalSizeSum = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(SUM(TotalSizeMB),'3','i,',0) FROM [Database]").ToString();
            string sDataSpaceSum = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(SUM(DataSpaceUsedMB),'3','i,',0) FROM [Database]").ToString();
            string sDataSizeSum = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(SUM(DataSizeMB),'3','i,',0) FROM [Database]").ToString();
            string sLogSizeSum = db.ExecuteScalar(CommandType.Text, "SELECT dbo.FormatNumber(SUM(LogSizeMB),'3','i,',0) FROM [Database]").ToString();
            
            // Only the formatted strings are assigned, and no arithmetic is done here. Any change
            // to number formatting belongs in the SQL, not in this code.
            lblInstanceCount.Text = sInstanceCount;
            lblDatabaseCount.Text = sDatabaseCount;
            lblSpaceAllocated.Text = sTotalSizeSum;
            lblSpaceUsed.Text = sDataSpaceSum;
            lblDataSizeMB.Text = sDataSizeSum;
            lblLogSizeMB.Text = sLogSizeSum;

            // Builds a six-row summary in a table variable, one INSERT per time frame. Each row
            // sums a different set of snapshot columns: the current columns for Today, Day30,
            // Month12, then Year02, Year03 and Year04. The sums are stored as INT, so each must
            // fit that type for the insert to succeed. The final SELECT formats all four measures
            // as text for display.
            string SQL1 = "DECLARE @t TABLE (TimeFrame VARCHAR(50),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
            "INSERT INTO @t SELECT 'Today',SUM(TotalSizeMB) AS TotalSizeMB,SUM(DataSizeMB) AS DataSizeMB,SUM(LogSizeMB) AS LogSizeMB,SUM(DataSpaceUsedMB) AS DataSpaceUsedMB FROM [Database] " +
            "INSERT INTO @t SELECT '30 Days Ago',SUM(TotalSizeMBDay30) AS TotalSizeMB,SUM(DataSizeMBDay30) AS DataSizeMB,SUM(LogSizeMBDay30) AS LogSizeMB,SUM(DataSpaceUsedMBDay30) AS DataSpaceUsedMB FROM [Database] " +
            "INSERT INTO @t SELECT '12 Months Ago', SUM(TotalSizeMBMonth12) AS TotalSizeMB,SUM(DataSizeMBMonth12) AS DataSizeMB,SUM(LogSizeMBMonth12) AS LogSizeMB,SUM(DataSpaceUsedMBMonth12) AS DataSpaceUsedMB FROM [Database] " +
            "INSERT INTO @t SELECT '2 Years ago', SUM(TotalSizeMBYear02) AS TotalSizeMB,SUM(DataSizeMBYear02) AS DataSizeMB,SUM(LogSizeMBYear02) AS LogSizeMB,SUM(DataSpaceUsedMBYear02) AS DataSpaceUsedMB FROM [Database] " +
            "INSERT INTO @t SELECT '3 Years ago', SUM(TotalSizeMBYear03) AS TotalSizeMB,SUM(DataSizeMBYear03) AS DataSizeMB,SUM(LogSizeMBYear03) AS LogSizeMB,SUM(DataSpaceUsedMBYear03) AS DataSpaceUsedMB FROM [Database] " +
            "INSERT INTO @t SELECT '4 Years ago', SUM(TotalSizeMBYear04) AS TotalSizeMB,SUM(DataSizeMBYear04) AS DataSizeMB,SUM(LogSizeMBYear04) AS LogSizeMB,SUM(DataSpaceUsedMBYear04) AS DataSpaceUsedMB FROM [Database] " +
            "SELECT TimeFrame,dbo.FormatNumber(TotalSizeMB,'3','i,',0) AS TotalSizeMB,dbo.FormatNumber(DataSizeMB,'3','i,',0) AS DataSizeMB,dbo.FormatNumber(LogSizeMB,'3','i,',0)AS LogSizeMB,dbo.FormatNumber(DataSpaceUsedMB,'3','i,',0) AS DataSpaceUsedMB FROM @t";


            // The whole batch runs as a single command text. The DataSet holds only the final
            // SELECT's result, because the INSERT statements return no rows.
            DataSet ds1 = db.ExecuteDataSet(CommandType.Text, SQL1);

            // Binding to the DataSet uses its first table, which is the six-row summary.
            gv1.DataSource = ds1;
            gv1.DataBind();

            // Sorting uses the raw TotalSizeMB column, not the formatted alias, so the order is
            // numeric. WITH (NOLOCK) reads without taking shared locks, so this query does not
            // wait on concurrent writers to the table. The alias 'TotalSize(MB)' becomes the third
            // column's name in the result.
            string SQL2 = "SELECT TOP(10) InstanceName,DatabaseName, dbo.FormatNumber(TotalSizeMB,'3','i,',0) AS 'TotalSize(MB)' FROM [Database] with (nolock) Order by TotalSizeMB DESC";

            DataSet ds2 = db.ExecuteDataSet(CommandType.Text, SQL2);

            gvTop10LargestDatabase.DataSource = ds2;
            gvTop10LargestDatabase.DataBind();


            // Ranks databases by growth over the last 30 days of used data space. Ordering
            // ascending by Day30 minus Day01 puts the largest growth first. For example, 500
            // growing to 800 gives a key of -300, which ranks ahead of a database whose growth
            // gives -100. A database that shrank has a positive key and sorts late. Rows with
            // either snapshot NULL are dropped, and so are the four system database names.
            // GrowthMB is formatted for display only, and it can be negative.
            string SQL3 = "SELECT TOP(10) InstanceName,DatabaseName,dbo.FormatNumber(DataSpaceUsedMBDay30,'3','i,',0) as 'Last Month',dbo.FormatNumber(DataSpaceUsedMBDay01,'3','i,',0) AS 'Today',dbo.FormatNumber((DataSpaceUsedMBDay01-DataSpaceUsedMBDay30),'3','i,',0) AS GrowthMB " +
                            " FROM [Database] WHERE DataSpaceUsedMBDay01 IS NOT NULL AND DataSpaceUsedMBDay30 IS NOT NULL AND DatabaseName NOT IN ('master','model','tempdb','msdb') ORDER BY (DataSpaceUsedMBDay30-DataSpaceUsedMBDay01)";

            // Returns at most ten rows. Fewer come back when fewer databases have both snapshots.
            DataSet ds3 = db.ExecuteDataSet(CommandType.Text, SQL3);

            gvFastestGrowthMonth.DataSource = ds3;
            gvFastestGrowthMonth.DataBind();

            // Works the same way as the monthly ranking, but compares Month12 with Day01. The
            // ascending sort on Month12 minus Day01 again lists the biggest yearly growth first.
            // For example, 1,000 growing to 4,000 gives a key of -3,000 and comes ahead of 2,000
            // growing to 2,500, whose key is -500.
            string SQL4 = "SELECT TOP(10) InstanceName,DatabaseName,dbo.FormatNumber(DataSpaceUsedMBMonth12,'3','i,',0) as 'Last Year',dbo.FormatNumber(DataSpaceUsedMBDay01,'3','i,',0) AS 'Today',dbo.FormatNumber((DataSpaceUsedMBDay01-DataSpaceUsedMBMonth12),'3','i,',0) AS GrowthMB " +
                            " FROM [Database] WHERE DataSpaceUsedMBDay01 IS NOT NULL AND DataSpaceUsedMBMonth12 IS NOT NULL AND DatabaseName NOT IN ('master','model','tempdb','msdb') ORDER BY (DataSpaceUsedMBMonth12-DataSpaceUsedMBDay01)";

            DataSet ds4 = db.ExecuteDataSet(CommandType.Text, SQL4);

            gvFastestGrowthYear.DataSource = ds4;
            gvFastestGrowthYear.DataBind();

            // Builds four rows keyed '01' to '04' from the Year01 to Year04 columns, with
            // unformatted INT sums so the chart can plot them. The keys are zero-padded strings,
            // so the descending sort puts '04' first and '01' last. That becomes the left-to-right
            // order of the X axis.
            string SQL5 = "DECLARE @t TABLE (ByYear VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
                "INSERT INTO @t SELECT '01', SUM(TotalSizeMBYear01),SUM(DataSizeMBYear01),SUM(LogSizeMBYear01),SUM(DataSpaceUsedMBYear01) FROM [Database] " +
                "INSERT INTO @t SELECT '02', SUM(TotalSizeMBYear02),SUM(DataSizeMBYear02),SUM(LogSizeMBYear02),SUM(DataSpaceUsedMBYear02) FROM [Database] " +
                "INSERT INTO @t SELECT '03', SUM(TotalSizeMBYear03),SUM(DataSizeMBYear03),SUM(LogSizeMBYear03),SUM(DataSpaceUsedMBYear03) FROM [Database] " +
                "INSERT INTO @t SELECT '04', SUM(TotalSizeMBYear04),SUM(DataSizeMBYear04),SUM(LogSizeMBYear04),SUM(DataSpaceUsedMBYear04) FROM [Database] " +
                "SELECT * FROM @t ORDER BY ByYear DESC";

            // The DataSet's table has columns ByYear, TotalSizeMB, DataSizeMB, LogSizeMB and
            // DataSpaceUsedMB. The series mappings below depend on those exact names.
            DataSet ds5 = db.ExecuteDataSet(CommandType.Text, SQL5);

            // The data source is assigned before the series exist. Binding happens only at the
            // chart's DataBind call after the mappings are set, so this order works.
            chtYear.DataSource = ds5;
            chtYear.Titles.Add("Last 4 Years");

            // Series.Add creates a series with that name, and the indexer lookups below depend on
            // it. Adding a name that already exists in the collection would throw, which is why
            // this code stays behind the first-request guard.
            chtYear.Series.Add("TotalSizeMB");
            chtYear.Series.Add("DataSizeMB");
            chtYear.Series.Add("LogSizeMB");
            chtYear.Series.Add("DataSpaceUsedMB");

            // All four series are two-pixel lines in fixed colours. The same colour per measure is
            // repeated on the month and day charts so the three charts read alike.
            chtYear.Series["TotalSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtYear.Series["TotalSizeMB"].BorderWidth = 2;
            chtYear.Series["TotalSizeMB"].Color = System.Drawing.Color.Red;
            chtYear.Series["DataSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtYear.Series["DataSizeMB"].BorderWidth = 2;
            chtYear.Series["DataSizeMB"].Color = System.Drawing.Color.Blue;
            chtYear.Series["LogSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtYear.Series["LogSizeMB"].BorderWidth = 2;
            chtYear.Series["LogSizeMB"].Color = System.Drawing.Color.Green;
            chtYear.Series["DataSpaceUsedMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtYear.Series["DataSpaceUsedMB"].BorderWidth = 2;
            chtYear.Series["DataSpaceUsedMB"].Color = System.Drawing.Color.Purple;

            // The X value for every series comes from the ByYear key column. Each Y value comes
            // from the table column of the same name as its series, so renaming a column in SQL5
            // requires the matching change here.
            chtYear.Series["TotalSizeMB"].XValueMember = "ByYear";
            chtYear.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
            chtYear.Series["DataSizeMB"].XValueMember = "ByYear";
            chtYear.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
            chtYear.Series["LogSizeMB"].XValueMember = "ByYear";
            chtYear.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
            chtYear.Series["DataSpaceUsedMB"].XValueMember = "ByYear";
            chtYear.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

            // Reads the rows from the data source into points for each series. With four rows,
            // each series gets four points, ordered '04' down to '01'.
            chtYear.DataBind();


            // Uses the yearly chart's pattern over Month01 to Month12, producing twelve rows keyed
            // '01' to '12'. The descending sort places month '12' first on the axis and '01' last.
            // Sums are INT, so each must fit that type for the insert to succeed.
            string SQL6 = "DECLARE @t TABLE (ByMonth VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
                "INSERT INTO @t SELECT '01', SUM(TotalSizeMBMonth01),SUM(DataSizeMBMonth01),SUM(LogSizeMBMonth01),SUM(DataSpaceUsedMBMonth01) FROM [Database] " +
                "INSERT INTO @t SELECT '02', SUM(TotalSizeMBMonth02),SUM(DataSizeMBMonth02),SUM(LogSizeMBMonth02),SUM(DataSpaceUsedMBMonth02) FROM [Database] " +
                "INSERT INTO @t SELECT '03', SUM(TotalSizeMBMonth03),SUM(DataSizeMBMonth03),SUM(LogSizeMBMonth03),SUM(DataSpaceUsedMBMonth03) FROM [Database] " +
                "INSERT INTO @t SELECT '04', SUM(TotalSizeMBMonth04),SUM(DataSizeMBMonth04),SUM(LogSizeMBMonth04),SUM(DataSpaceUsedMBMonth04) FROM [Database] " +
                 "INSERT INTO @t SELECT '05', SUM(TotalSizeMBMonth05),SUM(DataSizeMBMonth05),SUM(LogSizeMBMonth05),SUM(DataSpaceUsedMBMonth05) FROM [Database] " +
                "INSERT INTO @t SELECT '06', SUM(TotalSizeMBMonth06),SUM(DataSizeMBMonth06),SUM(LogSizeMBMonth06),SUM(DataSpaceUsedMBMonth06) FROM [Database] " +
                "INSERT INTO @t SELECT '07', SUM(TotalSizeMBMonth07),SUM(DataSizeMBMonth07),SUM(LogSizeMBMonth07),SUM(DataSpaceUsedMBMonth07) FROM [Database] " +
                "INSERT INTO @t SELECT '08', SUM(TotalSizeMBMonth08),SUM(DataSizeMBMonth08),SUM(LogSizeMBMonth08),SUM(DataSpaceUsedMBMonth08) FROM [Database] " +
                "INSERT INTO @t SELECT '09', SUM(TotalSizeMBMonth09),SUM(DataSizeMBMonth09),SUM(LogSizeMBMonth09),SUM(DataSpaceUsedMBMonth09) FROM [Database] " +
                "INSERT INTO @t SELECT '10', SUM(TotalSizeMBMonth10),SUM(DataSizeMBMonth10),SUM(LogSizeMBMonth10),SUM(DataSpaceUsedMBMonth10) FROM [Database] " +
                "INSERT INTO @t SELECT '11', SUM(TotalSizeMBMonth11),SUM(DataSizeMBMonth11),SUM(LogSizeMBMonth11),SUM(DataSpaceUsedMBMonth11) FROM [Database] " +
                "INSERT INTO @t SELECT '12', SUM(TotalSizeMBMonth12),SUM(DataSizeMBMonth12),SUM(LogSizeMBMonth12),SUM(DataSpaceUsedMBMonth12) FROM [Database] " +
                "SELECT * FROM @t ORDER BY ByMonth DESC";

            DataSet ds6 = db.ExecuteDataSet(CommandType.Text, SQL6);

            // The same data-source-first, bind-last order as the yearly chart applies here.
            chtMonth.DataSource = ds6;
            chtMonth.Titles.Add("Last 12 Months");

            chtMonth.Series.Add("TotalSizeMB");
            chtMonth.Series.Add("DataSizeMB");
            chtMonth.Series.Add("LogSizeMB");
            chtMonth.Series.Add("DataSpaceUsedMB");

            chtMonth.Series["TotalSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtMonth.Series["TotalSizeMB"].BorderWidth = 2;
            chtMonth.Series["TotalSizeMB"].Color = System.Drawing.Color.Red;
            chtMonth.Series["DataSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtMonth.Series["DataSizeMB"].BorderWidth = 2;
            chtMonth.Series["DataSizeMB"].Color = System.Drawing.Color.Blue;
            chtMonth.Series["LogSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtMonth.Series["LogSizeMB"].BorderWidth = 2;
            chtMonth.Series["LogSizeMB"].Color = System.Drawing.Color.Green;
            chtMonth.Series["DataSpaceUsedMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtMonth.Series["DataSpaceUsedMB"].BorderWidth = 2;
            chtMonth.Series["DataSpaceUsedMB"].Color = System.Drawing.Color.Purple;

            // Maps X to ByMonth, the key column this query produces. The Y columns keep the names
            // shared with the other two charts.
            chtMonth.Series["TotalSizeMB"].XValueMember = "ByMonth";
            chtMonth.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
            chtMonth.Series["DataSizeMB"].XValueMember = "ByMonth";
            chtMonth.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
            chtMonth.Series["LogSizeMB"].XValueMember = "ByMonth";
            chtMonth.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
            chtMonth.Series["DataSpaceUsedMB"].XValueMember = "ByMonth";
            chtMonth.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

            chtMonth.DataBind();


            // Uses the same pattern over Day01 to Day30, producing thirty rows keyed '01' to '30'.
            // The descending sort places day '30' at the left of the axis and day '01' at the
            // right.
            string SQL = "DECLARE @t TABLE (ByDay VARCHAR(10),TotalSizeMB INT,DataSizeMB INT,LogSizeMB INT,DataSpaceUsedMB INT) " +
                "INSERT INTO @t SELECT '01', SUM(TotalSizeMBDay01),SUM(DataSizeMBDay01),SUM(LogSizeMBDay01),SUM(DataSpaceUsedMBDay01) FROM [Database] " +
                "INSERT INTO @t SELECT '02', SUM(TotalSizeMBDay02),SUM(DataSizeMBDay02),SUM(LogSizeMBDay02),SUM(DataSpaceUsedMBDay02) FROM [Database] " +
                "INSERT INTO @t SELECT '03', SUM(TotalSizeMBDay03),SUM(DataSizeMBDay03),SUM(LogSizeMBDay03),SUM(DataSpaceUsedMBDay03) FROM [Database] " +
                "INSERT INTO @t SELECT '04', SUM(TotalSizeMBDay04),SUM(DataSizeMBDay04),SUM(LogSizeMBDay04),SUM(DataSpaceUsedMBDay04) FROM [Database] " +
                 "INSERT INTO @t SELECT '05', SUM(TotalSizeMBDay05),SUM(DataSizeMBDay05),SUM(LogSizeMBDay05),SUM(DataSpaceUsedMBDay05) FROM [Database] " +
                "INSERT INTO @t SELECT '06', SUM(TotalSizeMBDay06),SUM(DataSizeMBDay06),SUM(LogSizeMBDay06),SUM(DataSpaceUsedMBDay06) FROM [Database] " +
                "INSERT INTO @t SELECT '07', SUM(TotalSizeMBDay07),SUM(DataSizeMBDay07),SUM(LogSizeMBDay07),SUM(DataSpaceUsedMBDay07) FROM [Database] " +
                "INSERT INTO @t SELECT '08', SUM(TotalSizeMBDay08),SUM(DataSizeMBDay08),SUM(LogSizeMBDay08),SUM(DataSpaceUsedMBDay08) FROM [Database] " +
                "INSERT INTO @t SELECT '09', SUM(TotalSizeMBDay09),SUM(DataSizeMBDay09),SUM(LogSizeMBDay09),SUM(DataSpaceUsedMBDay09) FROM [Database] " +
                "INSERT INTO @t SELECT '10', SUM(TotalSizeMBDay10),SUM(DataSizeMBDay10),SUM(LogSizeMBDay10),SUM(DataSpaceUsedMBDay10) FROM [Database] " +
                "INSERT INTO @t SELECT '11', SUM(TotalSizeMBDay11),SUM(DataSizeMBDay11),SUM(LogSizeMBDay11),SUM(DataSpaceUsedMBDay11) FROM [Database] " +
                "INSERT INTO @t SELECT '12', SUM(TotalSizeMBDay12),SUM(DataSizeMBDay12),SUM(LogSizeMBDay12),SUM(DataSpaceUsedMBDay12) FROM [Database] " + 
                "INSERT INTO @t SELECT '13', SUM(TotalSizeMBDay13),SUM(DataSizeMBDay13),SUM(LogSizeMBDay13),SUM(DataSpaceUsedMBDay13) FROM [Database] " +
                "INSERT INTO @t SELECT '14', SUM(TotalSizeMBDay14),SUM(DataSizeMBDay14),SUM(LogSizeMBDay14),SUM(DataSpaceUsedMBDay14) FROM [Database] " +
                "INSERT INTO @t SELECT '15', SUM(TotalSizeMBDay15),SUM(DataSizeMBDay15),SUM(LogSizeMBDay15),SUM(DataSpaceUsedMBDay15) FROM [Database] " +
                "INSERT INTO @t SELECT '16', SUM(TotalSizeMBDay16),SUM(DataSizeMBDay16),SUM(LogSizeMBDay16),SUM(DataSpaceUsedMBDay16) FROM [Database] " +
                 "INSERT INTO @t SELECT '17', SUM(TotalSizeMBDay17),SUM(DataSizeMBDay17),SUM(LogSizeMBDay17),SUM(DataSpaceUsedMBDay17) FROM [Database] " +
                "INSERT INTO @t SELECT '18', SUM(TotalSizeMBDay18),SUM(DataSizeMBDay18),SUM(LogSizeMBDay18),SUM(DataSpaceUsedMBDay18) FROM [Database] " +
                "INSERT INTO @t SELECT '19', SUM(TotalSizeMBDay19),SUM(DataSizeMBDay19),SUM(LogSizeMBDay19),SUM(DataSpaceUsedMBDay19) FROM [Database] " +
                "INSERT INTO @t SELECT '20', SUM(TotalSizeMBDay20),SUM(DataSizeMBDay20),SUM(LogSizeMBDay20),SUM(DataSpaceUsedMBDay20) FROM [Database] " +
                "INSERT INTO @t SELECT '21', SUM(TotalSizeMBDay21),SUM(DataSizeMBDay21),SUM(LogSizeMBDay21),SUM(DataSpaceUsedMBDay21) FROM [Database] " +
                "INSERT INTO @t SELECT '22', SUM(TotalSizeMBDay22),SUM(DataSizeMBDay22),SUM(LogSizeMBDay22),SUM(DataSpaceUsedMBDay22) FROM [Database] " +
                "INSERT INTO @t SELECT '23', SUM(TotalSizeMBDay23),SUM(DataSizeMBDay23),SUM(LogSizeMBDay23),SUM(DataSpaceUsedMBDay23) FROM [Database] " +
                "INSERT INTO @t SELECT '24', SUM(TotalSizeMBDay24),SUM(DataSizeMBDay24),SUM(LogSizeMBDay24),SUM(DataSpaceUsedMBDay24) FROM [Database] " +
                "INSERT INTO @t SELECT '25', SUM(TotalSizeMBDay25),SUM(DataSizeMBDay25),SUM(LogSizeMBDay25),SUM(DataSpaceUsedMBDay25) FROM [Database] " +
                "INSERT INTO @t SELECT '26', SUM(TotalSizeMBDay26),SUM(DataSizeMBDay26),SUM(LogSizeMBDay26),SUM(DataSpaceUsedMBDay26) FROM [Database] " +
                "INSERT INTO @t SELECT '27', SUM(TotalSizeMBDay27),SUM(DataSizeMBDay27),SUM(LogSizeMBDay27),SUM(DataSpaceUsedMBDay27) FROM [Database] " +
                "INSERT INTO @t SELECT '28', SUM(TotalSizeMBDay28),SUM(DataSizeMBDay28),SUM(LogSizeMBDay28),SUM(DataSpaceUsedMBDay28) FROM [Database] " +
                "INSERT INTO @t SELECT '29', SUM(TotalSizeMBDay29),SUM(DataSizeMBDay29),SUM(LogSizeMBDay29),SUM(DataSpaceUsedMBDay29) FROM [Database] " +
                "INSERT INTO @t SELECT '30', SUM(TotalSizeMBDay30),SUM(DataSizeMBDay30),SUM(LogSizeMBDay30),SUM(DataSpaceUsedMBDay30) FROM [Database] " +
                "SELECT * FROM @t ORDER BY ByDay DESC";


            // This is the last query of the page, and it still uses the same db instance as all
            // the earlier ones.
            DataSet ds = db.ExecuteDataSet(CommandType.Text, SQL);

            chtDay.DataSource = ds;
            chtDay.Titles.Add("Last 30 Days");
            
            // Only the daily chart gets a legend added in code, with a black border. The yearly
            // and monthly charts set no legend here.
            chtDay.Legends.Add("DayLegend");
            chtDay.Legends["DayLegend"].BorderColor = System.Drawing.Color.Black;
            
            chtDay.Series.Add("TotalSizeMB");
            chtDay.Series.Add("DataSizeMB");
            chtDay.Series.Add("LogSizeMB");
            chtDay.Series.Add("DataSpaceUsedMB");

            chtDay.Series["TotalSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtDay.Series["TotalSizeMB"].BorderWidth = 2;
            chtDay.Series["TotalSizeMB"].Color = System.Drawing.Color.Red;
            chtDay.Series["DataSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtDay.Series["DataSizeMB"].BorderWidth = 2;
            chtDay.Series["DataSizeMB"].Color = System.Drawing.Color.Blue;
            chtDay.Series["LogSizeMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtDay.Series["LogSizeMB"].BorderWidth = 2;
            chtDay.Series["LogSizeMB"].Color = System.Drawing.Color.Green;
            chtDay.Series["DataSpaceUsedMB"].ChartType = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            chtDay.Series["DataSpaceUsedMB"].BorderWidth = 2;
            chtDay.Series["DataSpaceUsedMB"].Color = System.Drawing.Color.Purple;

            // Maps X to ByDay. Like the other charts, each Y mapping depends on SQL's column names
            // matching the series names exactly.
            chtDay.Series["TotalSizeMB"].XValueMember = "ByDay";
            chtDay.Series["TotalSizeMB"].YValueMembers = "TotalSizeMB";
            chtDay.Series["DataSizeMB"].XValueMember = "ByDay";
            chtDay.Series["DataSizeMB"].YValueMembers = "DataSizeMB";
            chtDay.Series["LogSizeMB"].XValueMember = "ByDay";
            chtDay.Series["LogSizeMB"].YValueMembers = "LogSizeMB";
            chtDay.Series["DataSpaceUsedMB"].XValueMember = "ByDay";
            chtDay.Series["DataSpaceUsedMB"].YValueMembers = "DataSpaceUsedMB";

            // Binding fills each of the four series with thirty points, one per ByDay key, in the
            // descending key order returned by the query.
            chtDay.DataBind();

        }


    }
}
