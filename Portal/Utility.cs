/*
 * Collects inventory and health data from monitored SQL Server hosts, writes it into repository
 * tables, and mails DBA contacts about low disk space, deleted databases, locked logins and open
 * alerts. LoadRepository and LoadInstanceStatus each pick instances from the Instance table and
 * stamp a start time. They then query the host over WMI and over non-pooled SqlConnections, and
 * refresh per-instance rows by deleting and reinserting them. Each stamps an end time even after a
 * caught failure. A caught error becomes an iuAlert row unless its message contains one of the
 * listed substrings. The mail helpers read four clock labels and time-zone ids from Config and
 * build recipient lists from DBAContact through the three string methods.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.DirectoryServices;
using System.Data.SqlClient;
using System.Text;
using System.Management;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Mail;
using System.Security.Cryptography;

/// <summary>
/// Holds only static methods; the empty constructor gives instances no state, so callers use the
/// type name directly.
/// </summary>
public class Utility
{
    public Utility()
    {      
    }
 
    /// <summary>
    /// Returns the operating system caption and service pack of a host reached over WMI. It returns
    /// an empty string when the connection, query or property read throws, because the catch
    /// swallows every exception. The argument must be a bare host name: LoadRepository strips the
    /// part after a backslash before calling it.
    /// </summary>
    public static string GetWindowsVersion(string strInstanceName)
    {

string WindowsVersion = string.Empty;

               try
               {

                              // Filters Win32_OperatingSystem to entries whose Primary property is
                              // true; only the first non-null result is used below.
                              System.Management.ObjectQuery oQuery = new System.Management.ObjectQuery("Select * From Win32_OperatingSystem WHERE Primary = True");

                              // Builds the path \\host\root\cimv2. A name such as SRV01\SALES
                              // would put the instance part into the path, so callers pass only
                              // the host.
                              ManagementScope oMs = new ManagementScope(@"\\" + strInstanceName.ToString() + @"\root\cimv2");
                              // Connect uses the default scope options, with no explicit timeout,
                              // unlike the 600-second scope in LoadRepository.
                              oMs.Connect();

                              System.Management.ManagementObjectSearcher oSearcher = new System.Management.ManagementObjectSearcher(oMs, oQuery);

 

                              System.Management.ManagementObjectCollection oReturnCollection = oSearcher.Get();

 

                              foreach (System.Management.ManagementObject oReturn in oReturnCollection)
                              {
                                    if (oReturn != null)
                                    {

                                           string strTemp = oReturn["Caption"].ToString();
                                           // Convert.ToString turns a missing (null) CSDVersion
                                           // into an empty string. The Caption read above calls
                                           // ToString directly and throws on null, which the catch
                                           // turns into an empty result.
                                           string strTemp1 = Convert.ToString(oReturn["CSDVersion"]);
   
                                           // Joins with a single space even when the service pack
                                           // is empty, so a host without one yields the caption
                                           // followed by a trailing space.
                                           WindowsVersion = strTemp.ToString() + " " + strTemp1.ToString();
 
                                           // Stops after the first non-null object, so any further
                                           // entries are ignored.
                                           break;
                                    }
                              }
               }
               catch
               {

               }

 

               // An empty string here means either no matching object or a swallowed failure;
               // callers cannot tell the two apart.
               return WindowsVersion;
        
    }

    /// <summary>
    /// Returns a comma-separated list of DBAContactEmail values for rows with DBANotificationFlag =
    /// 1. The T-SQL builds it by repeated assignment: for rows A and B the variable goes from NULL
    /// to 'A', because COALESCE turns NULL + ', ' into '', and then to 'A, B'. With no matching
    /// rows the variable stays NULL, ExecuteScalar yields DBNull, and ToString gives an empty
    /// string. Each address is cast to varchar(200) and the total is held in varchar(2000), so
    /// longer text is cut off.
    /// </summary>
    public static string DBANotificationEMailString()
    {

        // Resolves the 'Application_Data' database through Enterprise Library configuration; the
        // same name appears in each repository-reading method here.
        Database db = DatabaseFactory.CreateDatabase("Application_Data");

        string strQuery = "DECLARE @DBANotificationEmailString varchar(2000) SELECT @DBANotificationEmailString = COALESCE(@DBANotificationEmailString + ', ', '') + CAST(DBAContactEmail AS varchar(200)) FROM DBAContact WHERE DBANotificationFlag = 1 SELECT @DBANotificationEmailString as 'DBANotificationEmailString'";

        // The mail code passes this result straight to MailAddressCollection.Add, which accepts a
        // comma-separated list, so the ', ' separator built in SQL is what splits the recipients.
        string strReturnString = db.ExecuteScalar(CommandType.Text, strQuery).ToString();

        return strReturnString;

    }

    /// <summary>
    /// Uses the same concatenation pattern over DBAOnCallContactEmail for rows with DBAOnCallFlag =
    /// 1; the mail methods use it as the CC list for business-critical mail and the summary.
    /// </summary>
    public static string DBAOnCallNotificationEMailString()
    {

        Database db = DatabaseFactory.CreateDatabase("Application_Data");

        string strQuery = "DECLARE @OnCallDBANotificationEmailString varchar(2000) SELECT @OnCallDBANotificationEmailString = COALESCE(@OnCallDBANotificationEmailString + ', ', '') + CAST(DBAOnCallContactEmail AS varchar(200)) FROM DBAContact WHERE DBAOnCallFlag = 1 SELECT @OnCallDBANotificationEmailString as 'OnCallDBANotificationEmailString'";

        // An empty table gives an empty string. MailAddressCollection.Add rejects an empty string,
        // so callers that CC this list need at least one on-call contact.
        string strReturnString = db.ExecuteScalar(CommandType.Text, strQuery).ToString();

        return strReturnString;

    }
 
    /// <summary>
    /// Collects primary contact addresses for one instance from both its Database rows and its
    /// Instance row. UNION removes duplicates across the two sources before the COALESCE
    /// concatenation, so an address listed on several databases and on the instance appears once.
    /// Each value is cast to varchar(500) and the total is capped at varchar(5000); no match gives
    /// an empty string.
    /// </summary>
    public static string DatabaseContactEMailByInstanceString(string strInstanceName)
    {

        Database db = DatabaseFactory.CreateDatabase("Application_Data");

        string strQuery = "DECLARE @TableVar table (PrimaryContactEmail varchar(5000) NOT NULL) INSERT INTO @TableVar SELECT PrimaryContactEmail FROM [Database] WHERE InstanceName = @InstanceName GROUP BY PrimaryContactEmail UNION SELECT PrimaryContactEmail FROM [Instance] WHERE InstanceName = @InstanceName DECLARE @DatabaseContactEMailByInstanceString varchar(5000) SELECT @DatabaseContactEMailByInstanceString = COALESCE(@DatabaseContactEMailByInstanceString + ', ', '') + CAST(PrimaryContactEmail AS varchar(500)) FROM @TableVar SELECT @DatabaseContactEMailByInstanceString as 'DatabaseContactEMailByInstanceString'";

        DbCommand dbCommand = db.GetSqlStringCommand(strQuery);
        // The name is bound as a parameter rather than concatenated, so both references to
        // @InstanceName in the batch receive this one value.
        db.AddInParameter(dbCommand, "@InstanceName", DbType.String, strInstanceName.ToString());

        string strReturnString = db.ExecuteScalar(dbCommand).ToString();

        return strReturnString;

    }

    /// <summary>
    /// Refreshes repository data either for every due instance ('All') or for one named instance.
    /// For each instance it stamps LastLoadRepositoryStart and reads disks, baseboard, processors
    /// and the OS over WMI. It reads instance properties, databases, logins and files over direct
    /// connections, rewrites the matching repository rows, and finally stamps
    /// LastLoadRepositoryEnd. Caught errors become alerts and do not stop the next instance; a
    /// failure before the loop or outside the per-instance try ends the whole call.
    /// </summary>
    public static void LoadRepository(string strInstanceList)
    {

        Database db = DatabaseFactory.CreateDatabase("Application_Data");
        // Raw SqlCommand and SqlDataAdapter work uses this appSettings connection string, while
        // the Enterprise Library db object handles scalar reads and some deletes; the two are used
        // side by side throughout.
        string strDataConnString = System.Configuration.ConfigurationManager.AppSettings["Application_DataConnString"];

        // Four display names and four time-zone ids from Config label the clock lines in the
        // deleted-database mail. A missing Config row makes ExecuteScalar return null and ToString
        // throw before any instance is touched.
        string strLocTimeDisplayName1 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string strLocTimeDisplayName2 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string strLocTimeDisplayName3 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string strLocTimeDisplayName4 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string strLocTimezone1ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string strLocTimezone2ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string strLocTimezone3ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string strLocTimezone4ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // Captured once, so every mail sent during this call shows the time at the start of the
        // load rather than the moment of sending.
        DateTimeOffset dateTVLocalTime = DateTimeOffset.Now;

        // FindSystemTimeZoneById throws when an id is not a zone known to the machine, which also
        // ends the call before the loop. ConvertTime keeps the instant and changes only the
        // offset; the mail body later prints the DateTime part without the offset.
        DateTimeOffset timeTime1 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone1ID.ToString()));
        DateTimeOffset timeTime2 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone2ID.ToString()));
        DateTimeOffset timeTime3 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone3ID.ToString()));
        DateTimeOffset timeTime4 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone4ID.ToString()));

        SqlConnection myConnection = new SqlConnection(strDataConnString);

        // Opened once and shared by every repository command and adapter built on it, for all
        // instances in the loop.
        myConnection.Open();

        DataSet myDataSet = new DataSet();


        // 'All' must match exactly, including case; any other text is treated as a single instance
        // name.
        if (strInstanceList ==  "All")
        {

        string checkNotify = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config WITH(NOLOCK) Where ConfigName ='EnableAlerts'").ToString();
 
        // Picks instances flagged LoadRepository = 'True' whose last load ended more than three
        // hours ago, oldest start first. A NULL LastLoadRepositoryEnd does not satisfy the
        // comparison, so such rows are not picked in this mode.
        SqlDataAdapter myInstanceSqlDataAdapter = new SqlDataAdapter("SELECT InstanceName FROM Instance WITH(NOLOCK) WHERE LoadRepository = 'True' AND LastLoadRepositoryEnd < DATEADD(hour, -3, GETDATE()) ORDER BY LastLoadRepositoryStart", myConnection);
       
        // The adapter finds the connection already open and leaves it open for the loop.
        myInstanceSqlDataAdapter.Fill(myDataSet);
        }
        else
        {
          // Returns the requested name as a one-row table with the same InstanceName column, so
          // the loop below serves both modes. The name is uppercased and need not exist in
          // Instance; the UPDATEs for an unknown name then affect no rows.
          SqlDataAdapter myInstanceSqlDataAdapter = new SqlDataAdapter("SELECT @InstanceName AS InstanceName", myConnection);
          myInstanceSqlDataAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceList.ToUpper().ToString());

            myInstanceSqlDataAdapter.Fill(myDataSet);
        }

        // Both branches fill exactly one table, so Tables[0] is the instance list.
        DataTable myInstanceDataTable = myDataSet.Tables[0];

        foreach (DataRow myInstanceRows in myInstanceDataTable.Rows)
        {
        // Stamped before the try so that a start time is recorded even when the instance then
        // fails; together with the end stamp after the catch it brackets each pass. The 300-second
        // timeout applies only to this command.
        SqlCommand myCommand0 = new SqlCommand();
        myCommand0.CommandTimeout = 300;
        myCommand0.Connection = myConnection;

        myCommand0.CommandText = "UPDATE [Instance] SET LastLoadRepositoryStart = getdate() WHERE InstanceName = @InstanceName";
        myCommand0.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
        myCommand0.ExecuteNonQuery();

        // Everything from here to the matching catch belongs to one instance. A caught exception
        // skips that instance's remaining steps but not its end stamp.
        try
        {

            string strInstanceName = string.Empty;

            // WMI needs the host, not the instance. For 'SRV01\SALES', IndexOf returns 5 and
            // Substring(0, 5) gives 'SRV01', while a name without a backslash is used as is. The
            // full name is still used for SQL connections and repository keys.
            if (myInstanceRows["InstanceName"].ToString().Contains("\\"))
            {
                int intLocation = myInstanceRows["InstanceName"].ToString().IndexOf("\\");

                strInstanceName = myInstanceRows["InstanceName"].ToString().Substring(0, intLocation);
            }
            else
            {
                strInstanceName = myInstanceRows["InstanceName"].ToString();
            }

            ManagementScope ms = new ManagementScope(@"\\" + strInstanceName.ToString() + @"\root\cimv2");
            // TimeSpan(0, 0, 0, 600, 0) reads as days, hours, minutes, seconds and milliseconds,
            // so the WMI connection may take up to 600 seconds, which is ten minutes.
            ms.Options.Timeout = new System.TimeSpan(0, 0, 0, 600, 0);
            ms.Connect();

            // Only Win32_LogicalDisk entries with DriveType 3 are read; their Size and FreeSpace
            // values arrive in bytes.
            ObjectQuery getDriveFreeSpaceQuery = new ObjectQuery("SELECT Size, FreeSpace, Name, FileSystem FROM Win32_LogicalDisk WHERE DriveType = 3");

            ManagementObjectSearcher getDriveFreeSpaceSearcher = new ManagementObjectSearcher(ms, getDriveFreeSpaceQuery);

            ManagementObjectCollection getDriveFreeSpaceCollection = getDriveFreeSpaceSearcher.Get();

            // Commands from CreateCommand are bound to the shared connection and keep the default
            // 30-second timeout.
            SqlCommand myCommand = myConnection.CreateCommand();
            // Old drive rows for the instance are removed before the new ones are inserted, so the
            // table holds only the latest snapshot. The delete and inserts run without a
            // transaction, so a failure partway leaves only the drives inserted so far.
            myCommand.CommandText = "DELETE FROM DriveSpaceUsage Where InstanceName = @InstanceName";
            myCommand.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
            myCommand.ExecuteNonQuery();

            foreach (ManagementObject getDriveFreeSpaceReturn in getDriveFreeSpaceCollection)
            {
                //Get drive information

                string driveName = getDriveFreeSpaceReturn["Name"].ToString();

                // Convert bytes to GB
                decimal driveSizeGB = Convert.ToDecimal(getDriveFreeSpaceReturn["Size"]) / 1024 / 1024 / 1024;

                // If less than 1 round off to 1
                if (driveSizeGB < 1)
                {
                    // The clamp keeps the later division from dividing by zero: a 0.5 GB volume is
                    // recorded as 1 GB.
                    driveSizeGB = 1;
                }

                // Convert bytes to GB
                decimal driveFreeSpaceGB = Convert.ToDecimal(getDriveFreeSpaceReturn["FreeSpace"]) / 1024 / 1024 / 1024;
                
                // If less than 1 round off to 1
                if (driveFreeSpaceGB < 1)
                {
                    // Free space is clamped too, so a nearly full volume reports at least 1 GB
                    // free. On a 1000 GB drive with 0.2 GB free, the stored percentage becomes 0.1
                    // rather than 0.02.
                    driveFreeSpaceGB = 1;
                }

                // Calculate PercentFree = (FreeGB / SizeGB) * 100
                decimal driveFreePercent = Decimal.Round(driveFreeSpaceGB / driveSizeGB, 3) * 100;

                 // The ratio is rounded to three places before it is multiplied by 100, so the
                 // stored percentage has at most one decimal place. For 4.56 GB free of 100 GB,
                 // the ratio 0.0456 becomes 0.046 (Decimal.Round rounds midpoints to even), and
                 // the stored value is 4.6.
                 SqlCommand myCommand3 = myConnection.CreateCommand();
                 // AddWithValue sends the decimals as decimal parameters, and the server converts
                 // them to the column types.
                 myCommand3.CommandText = "INSERT INTO DriveSpaceUsage (InstanceName,DriveName,DriveFreeSpaceGB,DriveSizeGB,DriveFreeSpacePct) Values (@InstanceName,@DriveName,@DriveFreeSpaceGB,@DriveSizeGB,@DriveFreeSpacePct)";
                 myCommand3.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                 myCommand3.Parameters.AddWithValue("@DriveName", driveName.ToString());
                 myCommand3.Parameters.AddWithValue("@DriveFreeSpaceGB", driveFreeSpaceGB);
                 myCommand3.Parameters.AddWithValue("@DriveSizeGB", driveSizeGB);
                 myCommand3.Parameters.AddWithValue("@DriveFreeSpacePct", driveFreePercent);
                 myCommand3.ExecuteNonQuery();


                //Check for Drive Space Alert
                if (driveFreePercent <= 5)
                {

                    //Alert for low space on C!
                    if (driveName == "C:" && driveFreeSpaceGB < 1)
                    {

                        // A mail goes out only when no OPEN or ACKNOWLEDGED alert named as stored
                        // below ("C: LOW DISK ALERT") exists for the instance. The row is written to the
                        // Alert table through iuAlert either way.
                        DbCommand dbCommand15 = db.GetSqlStringCommand("if exists(SELECT AlertID FROM Alert WHERE AlertInstanceName=@InstanceName and AlertName =@AlertName  AND AlertStatus IN ('OPEN','ACKNOWLEDGED')) SELECT 'false' else SELECT 'true'");
                        db.AddInParameter(dbCommand15, "@InstanceName", DbType.String, myInstanceRows["InstanceName"].ToString());
                        // The lookup name must match, character for character, the name given to
                        // iuAlert below; otherwise the open-alert check never finds the stored row
                        // and a mail goes out on every pass.
                        db.AddInParameter(dbCommand15, "@AlertName", DbType.String, driveName.ToString() + " LOW DISK ALERT");
                        // The batch returns the string 'false' when a matching OPEN or
                        // ACKNOWLEDGED alert exists and 'true' otherwise; Convert.ToString keeps a
                        // null result from throwing.
                        string strAlertBit15 = Convert.ToString(db.ExecuteScalar(dbCommand15));
                        //Create Alert for SP
                        if (strAlertBit15 == "true")
                        {
                               // Passing priority 'High' makes DBANotificationAlert address the
                               // notification list and, for a business-critical instance, copy the
                               // on-call list.
                               DBANotificationAlert("LOW DISK ALERT: " + driveName.ToString(), myInstanceRows["InstanceName"].ToString(),"High");
                        }
 
                        // Add Alert to Alert table
                        SqlCommand myUAParam = myConnection.CreateCommand();
                        // iuAlert is executed as a text batch with a literal priority; the
                        // instance and alert name are bound as parameters.
                        myUAParam.CommandText = "exec iuAlert @AlertPriority='High',@AlertInstanceName=@InstanceName,@AlertName=@AlertName";
                        myUAParam.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                        myUAParam.Parameters.AddWithValue("@AlertName", driveName.ToString() + " LOW DISK ALERT");
                        myUAParam.ExecuteNonQuery();
        
                    }


                    //Alert for low space on all drives except Y:
                    if (driveName != "Y:")
                    {

                        // This block applies to every drive except Y:, C: included, whenever the 5
                        // percent threshold is met; the lookup and the alert name follow the same
                        // pattern as the block above.
                        DbCommand dbCommand16 = db.GetSqlStringCommand("if exists(SELECT AlertID FROM Alert WHERE AlertInstanceName=@InstanceName and AlertName =@AlertName  AND AlertStatus IN ('OPEN','ACKNOWLEDGED')) SELECT 'false' else SELECT 'true'");
                        db.AddInParameter(dbCommand16, "@InstanceName", DbType.String, myInstanceRows["InstanceName"].ToString());
                        db.AddInParameter(dbCommand16, "@AlertName", DbType.String, driveName.ToString() + " LOW DISK ALERT");
                        // Example: a 200 GB D: drive with 8 GB free gives 4.0 percent. The first
                        // pass finds no alert and sends a mail; later passes find the OPEN row and
                        // send nothing until its status changes.
                        string strAlertBit16 = Convert.ToString(db.ExecuteScalar(dbCommand16));

                        //Create Alert for SP
                        if (strAlertBit16 == "true")
                        {
                               DBANotificationAlert("LOW DISK ALERT: " + driveName.ToString(), myInstanceRows["InstanceName"].ToString(),"High");
                        }

                        // Add Alert to Alert table
                        SqlCommand myUAParam = myConnection.CreateCommand();
                        myUAParam.CommandText = "exec iuAlert @AlertPriority='High',@AlertInstanceName=@InstanceName,@AlertName=@AlertName";
                        myUAParam.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                        myUAParam.Parameters.AddWithValue("@AlertName", driveName.ToString() + " LOW DISK ALERT");
                        // This command keeps the connection's default 30-second timeout, unlike
                        // the commands given 300 seconds.
                        myUAParam.ExecuteNonQuery();

                    }

                }

            }

            //Get Baseboard Information

            ObjectQuery BaseBoardQuery = new ObjectQuery("Select * from Win32_BaseBoard");

            // Reuses the scope connected above, so the baseboard and processor queries share its
            // 600-second connection setting.
            ManagementObjectSearcher BaseBoardSearcher = new ManagementObjectSearcher(ms, BaseBoardQuery);

            ManagementObjectCollection BaseBoardCollection = BaseBoardSearcher.Get();

            string strVirtPhys = "0";

            // Each board overwrites the flag, so with several boards only the last one counts;
            // with none, the initial '0' remains.
            foreach (ManagementObject BaseBoardReturn in BaseBoardCollection)
            {

                strVirtPhys = BaseBoardReturn["Manufacturer"].ToString();

                // Stores '1' when the manufacturer string exactly equals one of the two names
                // compared here, and '0' otherwise. The comparison is case-sensitive, and the
                // result is written to IsVirtual.
                if (BaseBoardReturn["Manufacturer"].ToString() == "Microsoft Corporation" | BaseBoardReturn["Manufacturer"].ToString() == "Intel Corporation")
                {
                    strVirtPhys = "1";
                }
                else
                {
                    strVirtPhys = "0";
                }
            }

            ObjectQuery CPUQuery = new ObjectQuery("SELECT * FROM Win32_Processor");

            ManagementObjectSearcher CPUSearcher = new ManagementObjectSearcher(ms, CPUQuery);

            ManagementObjectCollection CPUCollection = CPUSearcher.Get();

            string strCPUArch = "";
            string strCPUProc = "";
            string strCPUClockSpeed = "";

            // All work from here through the per-database statistics sits inside this loop. It
            // therefore runs once for each processor object WMI returns, and the CPU values
            // written below come from the processor being visited. A host that returns no
            // processor objects skips all of it and goes straight to the file inventory.
            foreach (ManagementObject CPUReturn in CPUCollection)
            {

                // Architecture arrives as a number; the switch maps the listed codes to names and
                // any other code to 'Unknown'.
                strCPUArch = CPUReturn["Architecture"].ToString();

                switch (strCPUArch)
                {
                    case "0":
                        strCPUArch = "x86";
                        break;
                    case "1":
                        strCPUArch = "MIPS";
                        break;
                    case "2":
                        strCPUArch = "Alpha";
                        break;
                    case "3":
                        strCPUArch = "PowerPC";
                        break;
                    case "6":
                        strCPUArch = "Intel Itanium Processor Family (IPF)";
                        break;
                    case "9":
                        strCPUArch = "x64";
                        break;
                    default:
                        strCPUArch = "Unknown";
                        break;
                }

                strCPUProc = CPUReturn["Name"].ToString();
                // MaxClockSpeed is stored as the raw WMI value text, without unit conversion.
                strCPUClockSpeed = CPUReturn["MaxClockSpeed"].ToString();

                // Determine if Traceflags are set
                string strTraceFlagListString = "";

                // Trace flags are read on a separate non-pooled connection to master; any
                // exception falls back to 'None' instead of aborting the instance.
                try
                {                
                StringBuilder TFSQL = new StringBuilder();
                // DBCC TRACESTATUS(-1) output goes into a temp table, and COALESCE concatenation
                // joins the TraceFlag values with commas: rows 10 and 20 become '10,20'.
                TFSQL.Append("SET NOCOUNT ON CREATE TABLE #TraceFlag([TraceFlag] VARCHAR(10) NOT NULL,[Status] VARCHAR(10) NOT NULL,[Global] VARCHAR(10) NOT NULL,[Session] VARCHAR(10) NOT NULL) INSERT INTO #TraceFlag EXEC('DBCC TRACESTATUS (-1)')DECLARE @TraceFlag VARCHAR(1000) SELECT @TraceFlag = COALESCE(@TraceFlag + ',', '') + TraceFlag FROM #TraceFlag SELECT TraceFlags = @TraceFlag DROP TABLE #TraceFlag ");

                // Pooling=False makes each connection here a fresh physical login to the monitored
                // instance under the process's Windows identity (Integrated Security=SSPI).
                SqlConnection conn = new SqlConnection(@"server=" + myInstanceRows["InstanceName"].ToString() + ";database=master;Integrated Security=SSPI;Pooling=False");

                SqlDataAdapter da_TF = new SqlDataAdapter(TFSQL.ToString(), conn);

                DataSet ds_TF = new DataSet();

                // Fill opens the closed connection itself and closes it when it is done.
                da_TF.Fill(ds_TF);

                DataRow dr5 = ds_TF.Tables[0].Rows[0];

                strTraceFlagListString = dr5["TraceFlags"].ToString();

                // An empty flag list leaves the variable NULL, which arrives as DBNull; its
                // ToString is empty, so the stored value becomes 'None'.
                if (strTraceFlagListString == "")
                {
                    strTraceFlagListString = "None";
                }
                
                conn.Close();
                }
                catch
                {
                    strTraceFlagListString = "None";
                }

                StringBuilder sbSQLGetInstanceInfo = new StringBuilder();

                // One batch returns the instance name, an address parsed from ipconfig output, the
                // TCP port and the domain. The doubled backslashes are C# escapes, so the server
                // sees single ones. The registry key for the port depends on whether
                // SERVERPROPERTY('servername') contains a backslash. The address is the trimmed
                // text after the first colon of a line containing 'IP ADDRESS' or 'IPv4'. When
                // several lines match, the variable keeps whichever row was assigned last. If
                // xp_cmdshell is disabled or denied, the batch throws into the outer catch.
                sbSQLGetInstanceInfo.Append("set nocount on DECLARE @key varchar(100),@key2 VARCHAR(100),@PortNumber varchar(20),@ip varchar(200), @Domain VARCHAR(200), @ipLine varchar(200),@pos int if charindex('\\',CONVERT(char(20), SERVERPROPERTY('servername')),0) <>0 begin set @key = 'SOFTWARE\\MICROSOFT\\Microsoft SQL Server\\'+@@servicename+'\\MSSQLServer\\Supersocketnetlib\\TCP' end else begin  set @key = 'SOFTWARE\\MICROSOFT\\MSSQLServer\\MSSQLServer\\Supersocketnetlib\\TCP' end set @key2 = 'SYSTEM\\ControlSet001\\Services\\Tcpip\\Parameters\\' EXEC master..xp_regread @rootkey='HKEY_LOCAL_MACHINE', @key=@key,@value_name='Tcpport',@value=@PortNumber OUTPUT EXEC master..xp_regread @rootkey='HKEY_LOCAL_MACHINE', @key2=@key2,@value_name='Domain',@value=@Domain OUTPUT set @ip = NULL Create table #temp (ipLine varchar(200)) Insert #temp exec master..xp_cmdshell 'ipconfig' select @ipLine = ipLine from #temp where upper (ipLine) like '%IP ADDRESS%' or upper (ipLine) like '%IPv4%' if (isnull (@ipLine,'***') != '***') begin set @pos = CharIndex (':',@ipLine,1); set @ip = rtrim(ltrim(substring (@ipLine, @pos + 1 ,len (@ipLine) - @pos))) end SELECT CONVERT(char(20), SERVERPROPERTY('servername')) instancename, CONVERT(varchar(50),@ip) IPAddress, CONVERT(varchar(10),@PortNumber) PortNumber,UPPER(@Domain) Domain drop table #temp set nocount off ");

                // Every remaining query against the monitored instance reuses this connection
                // string. The connection is never opened explicitly, so each Fill opens and closes
                // it, and with pooling off each Fill logs in anew.
                SqlConnection sbSQLInstanceInfoConn = new SqlConnection(@"server=" + myInstanceRows["InstanceName"].ToString() + ";database=master;Integrated Security=SSPI;Pooling=False");

                SqlDataAdapter getInstanceInfoAdapter = new SqlDataAdapter(sbSQLGetInstanceInfo.ToString(), sbSQLInstanceInfoConn);

                DataSet getInstanceInfoSet = new DataSet();

                // Column order in the result matters: dr6[2] is the port and dr6[3] the domain
                // when the Instance row is updated.
                getInstanceInfoAdapter.Fill(getInstanceInfoSet);

                DataRow dr6 = getInstanceInfoSet.Tables[0].Rows[0];

                // Extracts the major version as an int. SUBSTRING starting at position 0 returns
                // one character fewer than the length given. For '10.50.6000.34', CHARINDEX finds
                // the dot at 3 and SUBSTRING(s, 0, 3) returns '10'; for '13.0.5026.0' it returns
                // '13'.
                SqlDataAdapter getSQLVersionInfoAdapter = new SqlDataAdapter("SELECT CONVERT(int, SUBSTRING(CONVERT(varchar(15), SERVERPROPERTY('productversion')), 0, CHARINDEX('.', CONVERT(varchar(15), SERVERPROPERTY('productversion')))))", sbSQLInstanceInfoConn);

                DataSet getSQLVersionInfoSet = new DataSet();

                getSQLVersionInfoAdapter.Fill(getSQLVersionInfoSet);

                DataRow dr7 = getSQLVersionInfoSet.Tables[0].Rows[0];

                // Get Instance Information
                string strInstanceVersion = "";
                string strInstanceCollation = "";
                string strInstanceEdition = "";
                string strInstanceServicePack = "";
                string strInstanceLoginMode = "";
                string strInstanceSQLMemory = "";
                string strInstanceCoreCount = "";
                string strInstanceSocketCount = "";
                string strInstanceIsClustered = "";


                // Version    2005   Server 9   2008R2 Server 10.50   2012 Server 11   2014 Server 12  2016 Server 13
                if (Convert.ToInt32(dr7[0].ToString()) < 11)
                {

                    // Major versions below 11 read physical_memory_in_bytes and round up to whole
                    // MB: 17179869184 / 1048576.0 = 16384. Version 11 and later read
                    // physical_memory_kb, where 16777216 / 1024 = 16384 by integer division. The
                    // two queries otherwise return the same nine columns in the same order.
                    SqlDataAdapter getSQLInstanceInfoAdapter = new SqlDataAdapter("SELECT SERVERPROPERTY ('Collation') AS 'Collation',SERVERPROPERTY ('Edition') AS 'Edition',SERVERPROPERTY ('IsClustered') AS 'IsClustered',SERVERPROPERTY ('ProductVersion') AS 'ProductVersion',SERVERPROPERTY ('ProductLevel') AS 'ProductLevel',CASE SERVERPROPERTY('IsIntegratedSecurityOnly') WHEN 1 THEN 'Windows' WHEN 0 THEN 'Mixed' END AS 'InstanceLoginMode', cpu_count AS CoreCount, cpu_count/hyperthread_ratio AS SocketCount, CEILING(physical_memory_in_bytes/1048576.0) AS 'PhysicalMemory' FROM sys.dm_os_sys_info", sbSQLInstanceInfoConn);

                    DataSet getSQLInstanceInfoSet = new DataSet();

                    getSQLInstanceInfoAdapter.Fill(getSQLInstanceInfoSet);

                    DataRow dr8 = getSQLInstanceInfoSet.Tables[0].Rows[0];

                    // Indexes follow the SELECT order: 0 collation, 1 edition, 2 clustered, 3
                    // product version, 4 product level, 5 login mode, 6 cores, 7 sockets, 8
                    // memory. SocketCount is cpu_count / hyperthread_ratio in integer division, so
                    // 16 logical CPUs at a ratio of 8 give 2.
                    strInstanceVersion = dr8[3].ToString();
                    strInstanceCollation = dr8[0].ToString();
                    strInstanceEdition = dr8[1].ToString();
                    strInstanceServicePack = dr8[4].ToString();
                    strInstanceLoginMode = dr8[5].ToString();
                    strInstanceSQLMemory = dr8[8].ToString();
                    strInstanceCoreCount = dr8[6].ToString();
                    strInstanceSocketCount = dr8[7].ToString();
                    strInstanceIsClustered = dr8[2].ToString();

                }
                else
                {
                    // Uses the same column order as the older branch, so the assignments below use
                    // identical indexes; the two queries must change together.
                    SqlDataAdapter getSQLInstanceInfoAdapter = new SqlDataAdapter("SELECT SERVERPROPERTY ('Collation') AS 'Collation',SERVERPROPERTY ('Edition') AS 'Edition',SERVERPROPERTY ('IsClustered') AS 'IsClustered',SERVERPROPERTY ('ProductVersion') AS 'ProductVersion',SERVERPROPERTY ('ProductLevel') AS 'ProductLevel',CASE SERVERPROPERTY('IsIntegratedSecurityOnly') WHEN 1 THEN 'Windows' WHEN 0 THEN 'Mixed' END AS 'InstanceLoginMode', cpu_count AS CoreCount, cpu_count/hyperthread_ratio AS SocketCount, physical_memory_kb/1024 AS 'PhysicalMemory' FROM sys.dm_os_sys_info", sbSQLInstanceInfoConn);

                    DataSet getSQLInstanceInfoSet = new DataSet();

                    getSQLInstanceInfoAdapter.Fill(getSQLInstanceInfoSet);

                    DataRow dr8 = getSQLInstanceInfoSet.Tables[0].Rows[0];

                    strInstanceVersion = dr8[3].ToString();
                    strInstanceCollation = dr8[0].ToString();
                    strInstanceEdition = dr8[1].ToString();
                    strInstanceServicePack = dr8[4].ToString();
                    strInstanceLoginMode = dr8[5].ToString();
                    strInstanceSQLMemory = dr8[8].ToString();
                    strInstanceCoreCount = dr8[6].ToString();
                    strInstanceSocketCount = dr8[7].ToString();
                    strInstanceIsClustered = dr8[2].ToString();

                }


                // Reads the configured value for the named setting. One row is expected, and
                // Rows[0] throws into the outer catch if the name matches nothing.
                SqlDataAdapter getMinMemorySQLInstanceInfoAdapter = new SqlDataAdapter("SELECT value as InstanceMinMemory FROM sys.configurations WHERE name = 'min server memory (MB)'", sbSQLInstanceInfoConn);

                DataSet getMinMemorySQLInstanceInfoSet = new DataSet();

                getMinMemorySQLInstanceInfoAdapter.Fill(getMinMemorySQLInstanceInfoSet);

                DataRow drMinMemory = getMinMemorySQLInstanceInfoSet.Tables[0].Rows[0];

                SqlDataAdapter getMaxMemorySQLInstanceInfoAdapter = new SqlDataAdapter("SELECT value as InstanceMaxMemory FROM sys.configurations WHERE name = 'max server memory (MB)'", sbSQLInstanceInfoConn);

                DataSet getMaxMemorySQLInstanceInfoSet = new DataSet();

                getMaxMemorySQLInstanceInfoAdapter.Fill(getMaxMemorySQLInstanceInfoSet);

                // The maximum memory value is read the same single-row way as the minimum, and
                // both are stored as their text form.
                DataRow drMaxMemory = getMaxMemorySQLInstanceInfoSet.Tables[0].Rows[0];


                string strSQLServerSvcAcct = "";
                string strSQLAgentSvcAcct = "";

                try
                {
                    // Reads the service's ObjectName registry value through xp_instance_regread. A
                    // failure sets 'Unknown' without affecting the rest of the pass, and a missing
                    // value leaves NULL, which becomes an empty string.
                    SqlDataAdapter getSQLServerService = new SqlDataAdapter("DECLARE @SQLServerServiceAccount varchar(100) EXECUTE master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SYSTEM\\CurrentControlSet\\Services\\MSSQLSERVER', N'ObjectName', @SQLServerServiceAccount OUTPUT, N'no_output' SELECT @SQLServerServiceAccount AS SQLServerServiceAccount", sbSQLInstanceInfoConn);

                    DataSet getSQLServerServiceData = new DataSet();

                    getSQLServerService.Fill(getSQLServerServiceData);

                    DataRow getSQLServerServiceRow = getSQLServerServiceData.Tables[0].Rows[0];

                    strSQLServerSvcAcct = getSQLServerServiceRow["SQLServerServiceAccount"].ToString();
                }
                catch
                {

                    strSQLServerSvcAcct = "Unknown";

                }

                try
                {
                    // The Agent account is read with the same pattern and the same 'Unknown'
                    // fallback as the SQL Server service account.
                    SqlDataAdapter getSQLAgentService = new SqlDataAdapter("DECLARE @SQLAgentServiceAccount varchar(100) EXECUTE master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE',N'SYSTEM\\CurrentControlSet\\Services\\SQLSERVERAGENT',N'ObjectName', @SQLAgentServiceAccount OUTPUT, N'no_output' SELECT @SQLAgentServiceAccount AS SQLAgentServiceAccount", sbSQLInstanceInfoConn);

                    DataSet getSQLAgentServiceData = new DataSet();

                    getSQLAgentService.Fill(getSQLAgentServiceData);

                    DataRow getSQLAgentServiceRow = getSQLAgentServiceData.Tables[0].Rows[0];

                    strSQLAgentSvcAcct = getSQLAgentServiceRow["SQLAgentServiceAccount"].ToString();
                }
                catch
                {
                    strSQLAgentSvcAcct = "Unknown";
                }

                // Every value goes in as a string through AddWithValue, so the server converts
                // each one to its column type; a value that does not convert makes this UPDATE
                // throw into the outer catch.
                SqlCommand myCommand5 = myConnection.CreateCommand();
                //Update Instance Data
                myCommand5.CommandText = "UPDATE Instance SET InstanceVersion = @InstanceVersion,  InstanceCollation = @InstanceCollation,  InstanceEdition = @InstanceEdition,  InstanceServicePack = @InstanceServicePack,  InstanceLoginMode = @InstanceLoginMode,  InstanceMemory = @InstanceMemory,  InstanceMinMemory = @InstanceMinMemory,  InstanceMaxMemory = @InstanceMaxMemory,  InstanceOSVersion = @InstanceOSVersion,  InstanceProcessorArchitecture = @InstanceProcessorArchitecture,  InstanceProcessorName = @InstanceProcessorName,  InstanceCoreCount = @InstanceCoreCount,  InstanceSocketCount = @InstanceSocketCount,  InstanceProcessorMaxClockSpeed = @InstanceProcessorMaxClockSpeed,  InstanceIsClustered = @InstanceIsClustered,  IsVirtual = @IsVirtual,  InstancePortNumber = @InstancePortNumber,  TraceFlags = @TraceFlags,  LoadRepositoryLoadDate = @LoadRepositoryLoadDate,  InstanceDomainName = @InstanceDomainName,  SQLServerServiceAccount = @SQLServerServiceAccount,  SQLAgentServiceAccount = @SQLAgentServiceAccount WHERE InstanceName = @InstanceName";
                myCommand5.Parameters.AddWithValue("@InstanceVersion", strInstanceVersion);
                myCommand5.Parameters.AddWithValue("@InstanceCollation", strInstanceCollation);
                myCommand5.Parameters.AddWithValue("@InstanceEdition", strInstanceEdition);
                myCommand5.Parameters.AddWithValue("@InstanceServicePack", strInstanceServicePack);
                myCommand5.Parameters.AddWithValue("@InstanceLoginMode", strInstanceLoginMode);
                myCommand5.Parameters.AddWithValue("@InstanceMemory", strInstanceSQLMemory);
                myCommand5.Parameters.AddWithValue("@InstanceMinMemory", drMinMemory[0].ToString());
                myCommand5.Parameters.AddWithValue("@InstanceMaxMemory", drMaxMemory[0].ToString());
                // GetWindowsVersion opens its own WMI connection to the bare host and returns an
                // empty string on any failure, so the OS version can be blank while the rest of
                // the update succeeds.
                myCommand5.Parameters.AddWithValue("@InstanceOSVersion", GetWindowsVersion((strInstanceName.ToString())));
                myCommand5.Parameters.AddWithValue("@InstanceProcessorArchitecture", strCPUArch);
                myCommand5.Parameters.AddWithValue("@InstanceProcessorName", strCPUProc);
                myCommand5.Parameters.AddWithValue("@InstanceCoreCount", strInstanceCoreCount);
                myCommand5.Parameters.AddWithValue("@InstanceSocketCount", strInstanceSocketCount);
                myCommand5.Parameters.AddWithValue("@InstanceProcessorMaxClockSpeed", strCPUClockSpeed);
                myCommand5.Parameters.AddWithValue("@InstanceIsClustered", strInstanceIsClustered);
                myCommand5.Parameters.AddWithValue("@IsVirtual", strVirtPhys.ToString());
                // Port and domain come from columns 2 and 3 of the registry-and-ipconfig batch
                // result.
                myCommand5.Parameters.AddWithValue("@InstancePortNumber", dr6[2].ToString());
                myCommand5.Parameters.AddWithValue("@TraceFlags", strTraceFlagListString.ToString());
                // The load date is sent as DateTime.Now formatted by the current culture, not as a
                // DateTime parameter.
                myCommand5.Parameters.AddWithValue("@LoadRepositoryLoadDate", DateTime.Now.ToString());
                myCommand5.Parameters.AddWithValue("@InstanceDomainName", dr6[3].ToString());
                myCommand5.Parameters.AddWithValue("@SQLServerServiceAccount", strSQLServerSvcAcct.ToString());
                myCommand5.Parameters.AddWithValue("@SQLAgentServiceAccount", strSQLAgentSvcAcct.ToString());
                myCommand5.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                myCommand5.ExecuteNonQuery();




                // Add/Delete Database Checks

                SqlCommand myCommand4 = myConnection.CreateCommand();

                SqlCommand myCommand20 = myConnection.CreateCommand();
                // DBCheck is emptied for the instance and refilled from sysdatabases before the
                // comparison below. That order matters, because the query that finds removed
                // databases treats every name missing from DBCheck as gone.
                myCommand4.CommandText = "DELETE FROM DBCheck WHERE InstanceName = @InstanceName";
                myCommand4.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                myCommand4.ExecuteNonQuery();

                // @InstanceName is echoed back as a column so each row carries the repository key;
                // sysdatabases is read through the non-pooled monitored-instance connection.
                SqlDataAdapter myDatabasesDataAdapter1 = new SqlDataAdapter("select @InstanceName AS InstanceName,[name] AS DatabaseName FROM sysdatabases WITH(NOLOCK)",sbSQLInstanceInfoConn);
                myDatabasesDataAdapter1.SelectCommand.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                DataSet myDatabasesDataSet1 = new DataSet();
                myDatabasesDataAdapter1.Fill(myDatabasesDataSet1);

                foreach (DataRow myDataRow1 in myDatabasesDataSet1.Tables[0].Rows)
                {

                    myCommand20.CommandText = "INSERT INTO DBCheck (InstanceName, DatabaseName) VALUES (@InstanceName, @DatabaseName)";
                    // The command object is reused for every row, so its parameters are cleared
                    // first and each insert carries only the current row's values.
                    myCommand20.Parameters.Clear();
                    myCommand20.Parameters.AddWithValue("@InstanceName", myDataRow1["InstanceName"].ToString());
                    myCommand20.Parameters.AddWithValue("@DatabaseName", myDataRow1["DatabaseName"].ToString());
                    myCommand20.ExecuteNonQuery();

                }

                // Finds repository Database rows for this instance whose names no longer appear on
                // the server, comparing them on the repository connection against the freshly
                // filled DBCheck.
                SqlDataAdapter myDatabasesDataAdapter = new SqlDataAdapter("SELECT d.InstanceName,d.DatabaseName FROM [Database] d WHERE d.InstanceName = @InstanceName AND d.DatabaseNAme NOT IN (SELECT c.DatabaseName FROM DBCheck c WHERE InstanceName = @InstanceName)", myConnection);
                myDatabasesDataAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                DataSet myDatabasesDataSet = new DataSet();

                //Delete Databases NOT on database
                myDatabasesDataAdapter.Fill(myDatabasesDataSet);

                foreach (DataRow myDataRow in myDatabasesDataSet.Tables[0].Rows)
                {

                    // Both the Database row and its DatabaseNote rows are removed before any mail
                    // is attempted, so the deletion stands even if mailing later fails.
                    DbCommand dbCommand = db.GetSqlStringCommand("DELETE FROM [Database] WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
                    db.AddInParameter(dbCommand, "@InstanceName", DbType.String, myDataRow["InstanceName"].ToString());
                    db.AddInParameter(dbCommand, "@DatabaseName", DbType.String, myDataRow["DatabaseName"].ToString());
                    DbCommand dbCommand2 = db.GetSqlStringCommand("DELETE FROM [DatabaseNote] WHERE InstanceName = @InstanceName and DatabaseName = @DatabaseName");
                    db.AddInParameter(dbCommand2, "@InstanceName", DbType.String, myDataRow["InstanceName"].ToString());
                    db.AddInParameter(dbCommand2, "@DatabaseName", DbType.String, myDataRow["DatabaseName"].ToString());
                    
                    db.ExecuteNonQuery(dbCommand);
                    db.ExecuteNonQuery(dbCommand2);


                    //If no one to notify then skip the notification
                    string dbContacts = db.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [DBAContact] WHERE [DBAOnCallFlag] = 1 or [DBANotificationFlag] = 1 ").ToString();

                    // COUNT(*) prints as '0' when no contact is flagged. The deletes above have
                    // already run, so continue skips only the mail.
                    if (dbContacts == "0")
                    {
                        continue;
                    }

                    // BUILD THE MAIL MESSAGE
                    System.Net.Mail.MailMessage myMessage22 = new MailMessage();

                    // Only the notification list is addressed; the on-call list is not copied on
                    // this mail.
                    myMessage22.To.Add(DBANotificationEMailString());
                    myMessage22.Subject = "DBA Alert: " + myDataRow["DatabaseName"].ToString() + " Database Deleted";

                    // PadRight(13) aligns the clock labels: a display name 'UTC' becomes 'UTC'
                    // plus ten spaces before ' : ', while names longer than 13 characters are left
                    // as they are.
                    myMessage22.Body = "----------------------------------------------------- \r\n       Alert   : Database Deleted From Repository \r\n----------------------------------------------------- \r\n SQL Instance  : " + myDataRow["InstanceName"].ToString() + " \r\n Database      : " + myDataRow["DatabaseName"].ToString() + " \r\n  \r\n----------------------------------------------------- \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n----------------------------------------------------- \r\nEND OF MESSAGE \r\n";

                    // SEND THE EMAIL
                    SmtpClient mySmtpClientDBA = new SmtpClient();
                    // The parameterless SmtpClient takes its host and port from the application's
                    // mail settings. A send failure is not caught here; it goes to the instance's
                    // outer catch and leaves the remaining deleted databases unprocessed for this
                    // pass.
                    mySmtpClientDBA.Send(myMessage22);
                }




                //GET LOGIN_SQL and Populate Instance Accounts
                SqlCommand myCommanddel = myConnection.CreateCommand();
                SqlCommand myCommand3Param = myConnection.CreateCommand();

                // LOGIN_SQL for the instance is rebuilt here from syslogins.
                // CheckForLockedOutSQLAccounts repeats the same delete and reinsert during status
                // loads and then adds lock details.
                myCommanddel.CommandText = "DELETE FROM LOGIN_SQL WHERE InstanceName = @InstanceName";
                myCommanddel.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                myCommanddel.ExecuteNonQuery();


                // The query runs through the monitored-instance connection; @InstanceName is
                // echoed as a column so the rows carry the repository key.
                SqlDataAdapter dAdapterlogin = new SqlDataAdapter("select @InstanceName AS InstanceName,[name] AS LOGINNAME,isntname,dbname AS default_database_name, createdate, updatedate FROM syslogins WITH(NOLOCK)", sbSQLInstanceInfoConn);
                dAdapterlogin.SelectCommand.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());

                DataSet IS_AccountResults = new DataSet();

                dAdapterlogin.Fill(IS_AccountResults);

                // Lookups such as 'LoginName' against the alias LOGINNAME work because DataRow
                // column names are matched without regard to case by default.
                foreach (DataRow dr in IS_AccountResults.Tables[0].Rows)
                {

                    myCommand3Param.CommandText = "INSERT INTO LOGIN_SQL (InstanceName, LoginName,isntname, [default_database_name],create_date,modify_date) VALUES (@InstanceName, @LoginName, @isntname, @default_database_name, @create_date, @modify_date)";
                    myCommand3Param.Parameters.Clear();
                    myCommand3Param.Parameters.AddWithValue("@InstanceName", dr["InstanceName"].ToString());
                    myCommand3Param.Parameters.AddWithValue("@LoginName", dr["LoginName"].ToString());
                    myCommand3Param.Parameters.AddWithValue("@isntname", dr["isntname"].ToString());
                    myCommand3Param.Parameters.AddWithValue("@default_database_name", dr["default_database_name"].ToString());
                    myCommand3Param.Parameters.AddWithValue("@create_date", dr["createdate"].ToString());
                    myCommand3Param.Parameters.AddWithValue("@modify_date", dr["updatedate"].ToString());
                    myCommand3Param.ExecuteNonQuery();


                }


                //Get Database Info for each instance
                StringBuilder sb = new StringBuilder();
                // A cursor walks bracketed names from master..sysdatabases, excluding the listed
                // status values. For each database, DBCC SHOWFILESTATS extents are summed per
                // filegroup at 65536 bytes each: 160 extents give 160 * 65536 / 1048576 = 10 MB.
                // Log size comes from sysfiles groupid 0 divided by 128, so a size of 2560 is 20
                // MB; with 512 pages used, 16 MB remain and LogSpaceAvailablePct is 80. A
                // LogSizeMB of 0 is raised to 1 so that percentage never divides by zero.
                sb.Append("DECLARE @dbname varchar(100) DECLARE @string varchar(2000) SET @string = '' create table #datafilestats  (Fileid tinyint,FileGroup1 tinyint,TotalExtents1 dec(15,2),UsedExtents1 dec(15,2),[name] varchar(1000),[FileName] varchar(1000)) create table #dbstats  (dbname varchar(100),DataSizeMB dec(15,2),DataSpaceUsedMB dec(15,2),DataSpaceAvailableMB dec(15,2)) create table #logstats  (dbname varchar(100),LogSizeMB dec(15,2), LogSpaceAvailableMB dec(15,2)) create table #indexstats (dbname varchar(100),IndexSpaceReservedMB dec(15,2), IndexSpaceUsedMB dec(15,2)) DECLARE dbnames_cursor CURSOR FOR SELECT '['+name+']' FROM master..sysdatabases WHERE status NOT IN (32,48,64,516,520,528,536,540,4624,4632,4636,66056,4194824,4194832,4194840,4198936,65568) OPEN dbnames_cursor FETCH NEXT FROM dbnames_cursor INTO @dbname WHILE (@@fetch_status = 0) BEGIN set @string = 'use ' + @dbname + ' DBCC SHOWFILESTATS' insert into #datafilestats  exec (@string) insert into #dbstats (dbname, DataSizeMB, DataSpaceUsedMB) select @dbname, sum(TotalExtents1)*65536.0/1048576.0,sum(UsedExtents1)*65536.0/1048576.0 from #datafilestats group by FileGroup1 update  #dbstats set DataSpaceAvailableMB = DataSizeMB - DataSpaceUsedMB where dbname = @dbname truncate table #datafilestats set @string = 'use ' + @dbname + ' SELECT '+''''+@dbname+''''+',CONVERT(DEC(15,2),size/128) AS LogSizeMB, CONVERT(DEC(15,2),size/128.0 - CAST(FILEPROPERTY(name, '+''''+'SpaceUsed'+''''+') AS int)/128.0) AS LogSpaceAvailableMB from sysfiles WHERE groupid = 0' insert into #logstats  exec (@string) update #logstats set LogSizeMB = 1 WHERE LogSizeMB = 0 set @string = 'use ' + @dbname + ' SELECT '+''''+@dbname+''''+',CONVERT(DEC(15,2),SUM(CAST(reserved AS BIGINT)*8)/1024) AS IndexSpaceReservedMB, CONVERT(DEC(15,2),SUM(CAST(used AS BIGINT)*8)/1024) AS IndexSpaceUsedMB from sysindexes WHERE indid >=1 and indid <=255 AND status NOT IN (8388704)' insert into #indexstats  exec (@string) FETCH NEXT FROM dbnames_cursor INTO @dbname END CLOSE dbnames_cursor DEALLOCATE dbnames_cursor drop table #datafilestats SELECT d.name as 'DatabaseName', s.DataSizeMB + l.LogSizeMB AS 'TotalSizeMB', s.DataSizeMB, s.DataSpaceUsedMB, s.DataSpaceAvailableMB, CONVERT(DEC(5,2),(s.DataSpaceAvailableMB / s.DataSizeMB) * 100) AS 'DataSpaceAvailablePct', l.LogSizeMB, CONVERT(DEC(15,2),(l.LogSizeMB-l.LogSpaceAvailableMB)) AS 'LogSpaceUsedMB', l.LogSpaceAvailableMB, CONVERT(DEC(5,2),(l.LogSpaceAvailableMB / l.LogSizeMB) * 100) AS 'LogSpaceAvailablePct', i.IndexSpaceReservedMB, i.IndexSpaceUsedMB, b1.backup_finish_date as 'LastBackupFULL',b2.backup_finish_date as 'LastBackupDIFF',b3.backup_finish_date as 'LastBackupLOG', d.state_desc as 'DatabaseStatus', d.is_read_only as 'IsReadOnly', d.recovery_model_desc AS 'RecoveryModel',  d.is_auto_shrink_on as 'AutoShrink', d.is_auto_update_stats_on as 'AutoUpdateStatistics', d.is_auto_create_stats_on as 'AutoCreateStatistics', d.is_auto_close_on as 'AutoClose', d.is_trustworthy_on  as 'Trustworthy', d.collation_name as 'Collation', d.[compatibility_level] as 'CompatibilityLevel', d.page_verify_option_desc as 'PageVerify', d.create_date as 'CreateDate' FROM sys.databases d LEFT JOIN (SELECT database_name,MAX(backup_finish_date) AS backup_finish_date FROM msdb..backupset WHERE type = 'D' GROUP BY database_name) AS b1 ON d.name = b1.database_name LEFT JOIN (SELECT database_name,MAX(backup_finish_date) AS backup_finish_date FROM msdb..backupset WHERE type = 'I' GROUP BY database_name) AS b2 ON d.name = b2.database_name LEFT JOIN (SELECT database_name,MAX(backup_finish_date) AS backup_finish_date FROM msdb..backupset WHERE type = 'L' GROUP BY database_name) AS b3 ON d.name = b3.database_name LEFT OUTER JOIN #dbstats s on s.dbname = '['+d.name+']' LEFT OUTER JOIN #logstats l on l.dbname = '['+d.name+']' LEFT OUTER JOIN #indexstats i on i.dbname = '['+d.name+']' GROUP BY d.name,d.state_desc,d.is_read_only,d.recovery_model_desc,d.is_auto_shrink_on,d.is_auto_update_stats_on,d.is_auto_create_stats_on,d.is_auto_close_on,d.is_trustworthy_on,d.collation_name,d.[compatibility_level],d.page_verify_option_desc,d.create_date,s.DataSizeMB,s.DataSpaceAvailableMB,s.DataSpaceUsedMB,l.LogSizeMB,l.LogSpaceAvailableMB,i.IndexSpaceReservedMB,i.IndexSpaceUsedMB,b1.backup_finish_date,b2.backup_finish_date,b3.backup_finish_date ORDER BY d.name drop table #dbstats drop table #logstats drop table #indexstats");
                
                SqlConnection DB_conn = new SqlConnection(@"server=" + myInstanceRows["InstanceName"].ToString() + ";database=master;Integrated Security=SSPI;Pooling=False");

                SqlDataAdapter DB_da = new SqlDataAdapter(sb.ToString(), DB_conn);

                DataSet DB_ds = new DataSet();

                // Allows 600 seconds instead of the 30-second default, because the batch runs DBCC
                // and two queries for every database on the instance.
                DB_da.SelectCommand.CommandTimeout = 600;

                // The temp tables belong to this connection's session and the batch drops them
                // itself; closing the non-pooled connection after Fill ends the session either
                // way.
                DB_da.Fill(DB_ds);

                // iuDatabase is called once per returned database, each time with a new command on
                // the shared repository connection.
                foreach (DataRow DB_dr in DB_ds.Tables[0].Rows)
                {

                    SqlCommand sqlCmdiuDB = myConnection.CreateCommand();

                    sqlCmdiuDB.CommandText = "exec iuDatabase @InstanceName,@DatabaseName,@TotalSizeMB,@DataSizeMB,@DataSpaceUsedMB,@DataSpaceAvailableMB,@DataSpaceAvailablePct,@LogSizeMB,@LogSpaceUsedMB,@LogSpaceAvailableMB,@LogSpaceAvailablePct,@IndexSpaceReservedMB,@IndexSpaceUsedMB,@LastBackupFULL,@LastBackupDIFF,@LastBackupLOG,@DatabaseStatus,@IsReadOnly,@RecoveryModel,@AutoShrink,@AutoUpdateStatistics,@AutoCreateStatistics,@AutoClose,@Trustworthy,@Collation,@CompatibilityLevel,@PageVerify,@CreateDate";

                    // Parameter types and sizes are set explicitly. DBNull values from the LEFT
                    // JOINs pass through as SQL NULL, and strings longer than a VarChar size, such
                    // as 50 for the instance name, are cut to that size when sent.
                    sqlCmdiuDB.Parameters.Add("@InstanceName", System.Data.SqlDbType.VarChar, 50);
                    sqlCmdiuDB.Parameters.Add("@DatabaseName", System.Data.SqlDbType.VarChar, 100);

                    sqlCmdiuDB.Parameters.Add("@TotalSizeMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@DataSizeMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@DataSpaceUsedMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@DataSpaceAvailableMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@DataSpaceAvailablePct", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@LogSizeMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@LogSpaceUsedMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@LogSpaceAvailableMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@LogSpaceAvailablePct", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@IndexSpaceReservedMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@IndexSpaceUsedMB", System.Data.SqlDbType.Decimal);
                    sqlCmdiuDB.Parameters.Add("@LastBackupFULL", System.Data.SqlDbType.DateTime);
                    sqlCmdiuDB.Parameters.Add("@LastBackupDIFF", System.Data.SqlDbType.DateTime);
                    sqlCmdiuDB.Parameters.Add("@LastBackupLOG", System.Data.SqlDbType.DateTime);
                    sqlCmdiuDB.Parameters.Add("@DatabaseStatus", System.Data.SqlDbType.VarChar, 50);
                    sqlCmdiuDB.Parameters.Add("@IsReadOnly", System.Data.SqlDbType.Bit);
                    sqlCmdiuDB.Parameters.Add("@RecoveryModel", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDB.Parameters.Add("@AutoShrink", System.Data.SqlDbType.Bit);
                    sqlCmdiuDB.Parameters.Add("@AutoUpdateStatistics", System.Data.SqlDbType.Bit);
                    sqlCmdiuDB.Parameters.Add("@AutoCreateStatistics", System.Data.SqlDbType.Bit);
                    sqlCmdiuDB.Parameters.Add("@AutoClose", System.Data.SqlDbType.Bit);
                    sqlCmdiuDB.Parameters.Add("@Trustworthy", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDB.Parameters.Add("@Collation", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDB.Parameters.Add("@CompatibilityLevel", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDB.Parameters.Add("@PageVerify", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDB.Parameters.Add("@CreateDate", System.Data.SqlDbType.DateTime);

                    // Only the instance and database names are converted to strings; the other
                    // values are passed as the DataRow objects and keep their decimal, bit and
                    // datetime types.
                    sqlCmdiuDB.Parameters["@InstanceName"].Value = myInstanceRows["InstanceName"].ToString();
                    sqlCmdiuDB.Parameters["@DatabaseName"].Value = DB_dr["DatabaseName"].ToString();
                    sqlCmdiuDB.Parameters["@TotalSizeMB"].Value = DB_dr["TotalSizeMB"];
                    sqlCmdiuDB.Parameters["@DataSizeMB"].Value = DB_dr["DataSizeMB"];
                    sqlCmdiuDB.Parameters["@DataSpaceUsedMB"].Value = DB_dr["DataSpaceUsedMB"];
                    sqlCmdiuDB.Parameters["@DataSpaceAvailableMB"].Value = DB_dr["DataSpaceAvailableMB"];
                    sqlCmdiuDB.Parameters["@DataSpaceAvailablePct"].Value = DB_dr["DataSpaceAvailablePct"];
                    sqlCmdiuDB.Parameters["@LogSizeMB"].Value = DB_dr["LogSizeMB"];
                    sqlCmdiuDB.Parameters["@LogSpaceUsedMB"].Value = DB_dr["LogSpaceUsedMB"];
                    sqlCmdiuDB.Parameters["@LogSpaceAvailableMB"].Value = DB_dr["LogSpaceAvailableMB"];
                    sqlCmdiuDB.Parameters["@LogSpaceAvailablePct"].Value = DB_dr["LogSpaceAvailablePct"];
                    sqlCmdiuDB.Parameters["@IndexSpaceReservedMB"].Value = DB_dr["IndexSpaceReservedMB"];
                    sqlCmdiuDB.Parameters["@IndexSpaceUsedMB"].Value = DB_dr["IndexSpaceUsedMB"];
                    sqlCmdiuDB.Parameters["@LastBackupFULL"].Value = DB_dr["LastBackupFULL"];
                    sqlCmdiuDB.Parameters["@LastBackupDIFF"].Value = DB_dr["LastBackupDIFF"];
                    sqlCmdiuDB.Parameters["@LastBackupLOG"].Value = DB_dr["LastBackupLOG"];
                    sqlCmdiuDB.Parameters["@DatabaseStatus"].Value = DB_dr["DatabaseStatus"];
                    sqlCmdiuDB.Parameters["@IsReadOnly"].Value = DB_dr["IsReadOnly"];
                    sqlCmdiuDB.Parameters["@RecoveryModel"].Value = DB_dr["RecoveryModel"];
                    sqlCmdiuDB.Parameters["@AutoShrink"].Value = DB_dr["AutoShrink"];
                    sqlCmdiuDB.Parameters["@AutoUpdateStatistics"].Value = DB_dr["AutoUpdateStatistics"];
                    sqlCmdiuDB.Parameters["@AutoCreateStatistics"].Value = DB_dr["AutoCreateStatistics"];
                    sqlCmdiuDB.Parameters["@AutoClose"].Value = DB_dr["AutoClose"];
                    sqlCmdiuDB.Parameters["@Trustworthy"].Value = DB_dr["Trustworthy"];
                    sqlCmdiuDB.Parameters["@Collation"].Value = DB_dr["Collation"];
                    sqlCmdiuDB.Parameters["@CompatibilityLevel"].Value = DB_dr["CompatibilityLevel"];
                    sqlCmdiuDB.Parameters["@PageVerify"].Value = DB_dr["PageVerify"];
                    sqlCmdiuDB.Parameters["@CreateDate"].Value = DB_dr["CreateDate"];

                    sqlCmdiuDB.ExecuteNonQuery();
                }

                // The processor loop ends after this statement, so the file inventory below runs
                // once per instance whatever the processor count.
                DB_conn.Close();
            }

                //Database File Inventory

                SqlCommand myCommandDBF = myConnection.CreateCommand();
                // DatabaseFile is cleared for the instance and refilled from
                // master.dbo.sysaltfiles, so it mirrors the server's current file list.
                myCommandDBF.CommandText = "DELETE FROM DatabaseFile WHERE InstanceName = @InstanceName";
                myCommandDBF.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                myCommandDBF.ExecuteNonQuery();

                SqlConnection DBF_conn = new SqlConnection(@"server=" + myInstanceRows["InstanceName"].ToString() + ";database=master;Integrated Security=SSPI;Pooling=False");

                // sysaltfiles covers the files of every database; size, maxsize and growth are
                // copied as raw values with no unit conversion.
                SqlDataAdapter DBF_da = new SqlDataAdapter("select @InstanceName AS InstanceName,db_name(dbid) as [DatabaseName],filename,size as filesize, maxsize as filemaxsize, growth as filegrowth, [name] as FileLogicalName from master.dbo.sysaltfiles", DBF_conn);
                DBF_da.SelectCommand.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                DataSet DBF_ds = new DataSet();

                DBF_da.SelectCommand.CommandTimeout = 600;

                DBF_da.Fill(DBF_ds);

                foreach (DataRow DBF_dr in DBF_ds.Tables[0].Rows)
                {

                    SqlCommand sqlCmdiuDBF = myConnection.CreateCommand();

                    sqlCmdiuDBF.CommandText = "exec iuDatabaseFile @InstanceName,@DatabaseName,@FileName,@FileSize,@FileMaxSize,@FileGrowth,@FileLogicalName";

                    sqlCmdiuDBF.Parameters.Add("@InstanceName", System.Data.SqlDbType.VarChar, 50);
                    sqlCmdiuDBF.Parameters.Add("@DatabaseName", System.Data.SqlDbType.VarChar, 100);
                    sqlCmdiuDBF.Parameters.Add("@FileName", System.Data.SqlDbType.VarChar, 500);
                    sqlCmdiuDBF.Parameters.Add("@FileSize", System.Data.SqlDbType.Int);
                    sqlCmdiuDBF.Parameters.Add("@FileMaxSize", System.Data.SqlDbType.Int);
                    sqlCmdiuDBF.Parameters.Add("@FileGrowth", System.Data.SqlDbType.Int);
                    sqlCmdiuDBF.Parameters.Add("@FileLogicalName", System.Data.SqlDbType.VarChar, 500);
                    // Names such as 'FileName' and 'FileSize' find the lowercase aliases filename
                    // and filesize because DataRow lookups ignore case.
                    sqlCmdiuDBF.Parameters["@InstanceName"].Value = DBF_dr["InstanceName"].ToString();
                    sqlCmdiuDBF.Parameters["@DatabaseName"].Value = DBF_dr["DatabaseName"].ToString();
                    sqlCmdiuDBF.Parameters["@FileName"].Value = DBF_dr["FileName"].ToString();
                    // The Int parameters receive strings, which SqlClient converts at execution; a
                    // non-numeric value would throw into the outer catch.
                    sqlCmdiuDBF.Parameters["@FileSize"].Value = DBF_dr["FileSize"].ToString();
                    sqlCmdiuDBF.Parameters["@FileMaxSize"].Value = DBF_dr["FileMaxSize"].ToString();
                    sqlCmdiuDBF.Parameters["@FileGrowth"].Value = DBF_dr["FileGrowth"].ToString();
                    sqlCmdiuDBF.Parameters["@FileLogicalName"].Value = DBF_dr["FileLogicalName"].ToString();

                    // Each file gets its own iuDatabaseFile call on the repository connection.
                    sqlCmdiuDBF.ExecuteNonQuery();
                }




            }



            catch (Exception LR_E)
            {
                
                // The exception is recorded as a High alert only when its message contains none of
                // these substrings; a message such as 'Login failed for user ...' is dropped
                // without a trace. String.Contains is ordinal and case-sensitive, which is why
                // 'arithmetic overflow' and 'Arithmetic overflow' both appear. The full message
                // text becomes the AlertName passed to iuAlert.
                if (!(LR_E.Message.Contains("timeout") | LR_E.Message.Contains("0x80010002") | LR_E.Message.Contains("Thread was being aborted") | LR_E.Message.Contains("It is in the middle of a restore") | LR_E.Message.Contains("cannot be opened. It is acting as a mirror database") | LR_E.Message.Contains("Cannot insert duplicate key in object") | LR_E.Message.Contains("An exception occurred in SMO while trying to manage a service") | LR_E.Message.Contains("Incorrect syntax near 'System'") | LR_E.Message.Contains("Incorrect syntax near 'DB'") | LR_E.Message.Contains("Incorrect syntax near 'QDB'") | LR_E.Message.Contains("Incorrect syntax near the keyword 'User'")| LR_E.Message.Contains("Login failed for user") | LR_E.Message.Contains("deadlock victim") | LR_E.Message.Contains("arithmetic overflow") | LR_E.Message.Contains("deadlock victim") | LR_E.Message.Contains("Arithmetic overflow")))
                {

                    // Add Alert to Alert table
                    SqlCommand myUAParam = new SqlCommand();
                    myUAParam.CommandTimeout = 300;
                    myUAParam.Connection = myConnection;
                    // An exception from this insert is not caught and ends the whole method,
                    // leaving later instances unprocessed.
                    myUAParam.CommandText = "exec iuAlert @AlertPriority='High',@AlertInstanceName=@InstanceName,@AlertName=@AlertName";
                    myUAParam.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
                    myUAParam.Parameters.AddWithValue("@AlertName", LR_E.Message.ToString());
                    myUAParam.ExecuteNonQuery();
 
                }

            }

             //Update Instance Last Load
            SqlCommand myCommand9 = new SqlCommand();
            // Runs after the try, so the end stamp is written even when the pass failed. In 'All'
            // mode this keeps a failing instance out of selection for the next three hours, just
            // like a successful one.
            myCommand9.CommandTimeout = 300;
            myCommand9.Connection = myConnection;
            myCommand9.CommandText = "UPDATE [Instance] SET LastLoadRepositoryEnd = getdate() WHERE InstanceName = @InstanceName";
            myCommand9.Parameters.AddWithValue("@InstanceName", myInstanceRows["InstanceName"].ToString());
            myCommand9.ExecuteNonQuery();
        }

        // Closed once, after every selected instance has been processed.
        myConnection.Close();

    }

    /// <summary>
    /// Runs the frequent status checks for every due instance ('All') or for one named instance.
    /// For each instance it stamps LastLoadStatusStart, pulls failed jobs from msdb, clears earlier
    /// connection-error alerts and refreshes FailedScheduledTasks. It then runs
    /// CheckForLockedOutSQLAccounts, records the restart time and long-waiting sessions, and stamps
    /// LastLoadStatusEnd. Caught errors become iuAlert rows unless filtered out.
    /// </summary>
    public static void LoadInstanceStatus(string strInstanceList)
    {
        string strDataConnString = System.Configuration.ConfigurationManager.AppSettings["Application_DataConnString"];

        Database db = DatabaseFactory.CreateDatabase("Application_Data");

        SqlConnection myConnection = new SqlConnection(strDataConnString);

        myConnection.Open();

        DataSet myDataSet = new DataSet();

        if (strInstanceList == "All")
        {

        string checkNotify = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config WITH(NOLOCK) Where ConfigName ='EnableAlerts'").ToString();

        // Picks instances with LoadRepository and DashboardActive both 'True' whose last status
        // load ended more than five minutes ago, oldest start first.
        SqlDataAdapter myInstanceSqlDataAdapter = new SqlDataAdapter("SELECT InstanceName, InstanceVersion FROM Instance WITH(NOLOCK) WHERE LoadRepository = 'True' AND DashboardActive = 'True' AND LastLoadStatusEnd < DATEADD(minute, -5, GETDATE()) ORDER BY LastLoadStatusStart", myConnection);
       
        myInstanceSqlDataAdapter.Fill(myDataSet);
        }
        else
        {
            // Unlike LoadRepository, single-instance mode reads the Instance table, so a name with
            // no row yields an empty set and nothing runs; the name is not uppercased here.
            SqlDataAdapter myInstanceSqlDataAdapter = new SqlDataAdapter("SELECT InstanceName, InstanceVersion FROM Instance WITH(NOLOCK) WHERE InstanceName = @InstanceName", myConnection);
            myInstanceSqlDataAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceList.ToString());

            myInstanceSqlDataAdapter.Fill(myDataSet);
        }

        // Each instance gets its own try, so one failing instance does not stop the rest unless
        // the stamping or alert commands outside that try throw.
        foreach (DataRow myInstanceRows in myDataSet.Tables[0].Rows)
        {
              string strInstanceName = string.Empty;

            strInstanceName = myInstanceRows["InstanceName"].ToString();

            SqlCommand myCommand10 = new SqlCommand();
            myCommand10.CommandTimeout = 300;
            myCommand10.Connection = myConnection;
            myCommand10.CommandText = "UPDATE [Instance] SET LastLoadStatusStart = getdate() WHERE InstanceName = @InstanceName";
            myCommand10.Parameters.AddWithValue("@InstanceName", strInstanceName);
            myCommand10.ExecuteNonQuery();

                // msdb is the target database because the failed-job query reads sysjobs and
                // sysjobservers there.
                string sConn_SQL_Error = "server=" + strInstanceName + ";database=msdb;Integrated Security=SSPI;Pooling=False";

            try
            {

                //Failed Scheduled Task
                SqlConnection sqlConn = new SqlConnection(sConn_SQL_Error);

                // Lists jobs whose last_run_outcome is 0 or 3. last_run_date is an int of the form
                // yyyymmdd and is rebuilt as MM/DD/YYYY from characters 5-6, 7-8 and 1-4.
                // last_run_time is padded to six digits, so 93005 becomes '093005' and then
                // '09:30:05'.
                SqlDataAdapter dAdapter = new SqlDataAdapter("select @InstanceName AS InstanceName,j.job_id, j.[name] AS 'JobName',s.last_outcome_message,SUBSTRING(CAST(s.last_run_date AS CHAR(8)),5,2) + '/' + RIGHT(CAST(s.last_run_date AS CHAR(8)),2) + '/' + LEFT(CAST(s.last_run_date AS CHAR(8)),4)+' '+LEFT(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),2) + ':' + SUBSTRING(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),3,2) + ':' + RIGHT(RIGHT('000000' + CAST(last_run_time AS VARCHAR(10)),6),2) AS 'LastRunDate' from sysjobs j WITH(NOLOCK) inner join sysjobservers s WITH(NOLOCK) on s.job_id = j.job_id where s.last_run_outcome IN (0,3) order by j.[name]", sqlConn);
                dAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceName);

                    DataSet Failed_Job_Results = new DataSet();

                    // If this Fill throws, the alert deletes below are skipped, so
                    // connection-error alerts remain until a later pass reaches the instance.
                    dAdapter.Fill(Failed_Job_Results);

                sqlConn.Close();



                //DELETE old errors
                SqlCommand myCommand1 = new SqlCommand();
                // These deletes run only after the msdb query above succeeded. Alerts recorded
                // from earlier connection failures, matched by message prefix with LIKE, are
                // therefore cleared once the instance answers again.
                myCommand1.CommandTimeout = 300;
                myCommand1.Connection = myConnection;

                //Delete Instance "A network-related or instance-specific error occurred while establishing a connection to SQL Server." Alerts
                myCommand1.CommandText = "DELETE FROM Alert WHERE AlertInstanceName = @InstanceName AND AlertName like 'A network-related or instance-specific error occurred while establishing a connection to SQL Server.%'";
                myCommand1.Parameters.AddWithValue("@InstanceName", strInstanceName);
                myCommand1.ExecuteNonQuery();

                //Delete Instance "The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)" Alerts
                SqlCommand myCommand2 = new SqlCommand();
                myCommand2.CommandTimeout = 300;
                myCommand2.Connection = myConnection;
                myCommand2.CommandText = "DELETE FROM Alert WHERE AlertInstanceName = @InstanceName AND AlertName Like 'The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)%'";
                myCommand2.Parameters.AddWithValue("@InstanceName", strInstanceName);
                myCommand2.ExecuteNonQuery();

                //Delete Instance "The client was unable to establish a connection because of an error during connection initialization process before login" Alerts
                SqlCommand myCommand3 = new SqlCommand();
                myCommand3.CommandTimeout = 300;
                myCommand3.Connection = myConnection;
                myCommand3.CommandText = "DELETE FROM Alert WHERE AlertInstanceName = @InstanceName AND AlertName Like 'The client was unable to establish a connection because of an error during connection initialization process before login%'";
                myCommand3.Parameters.AddWithValue("@InstanceName", strInstanceName);
                myCommand3.ExecuteNonQuery();

                SqlCommand myCommand11 = new SqlCommand();
                SqlCommand myCommand12 = new SqlCommand();
                myCommand11.CommandTimeout = 300;
                myCommand12.CommandTimeout = 300;
                myCommand11.Connection = myConnection;
                myCommand12.Connection = myConnection;

                // Failed jobs are replaced wholesale: the old rows are deleted and every row from
                // the fresh query is inserted.
                myCommand11.CommandText = "DELETE FROM FailedScheduledTasks WHERE InstanceName = @InstanceName";
                myCommand11.Parameters.AddWithValue("@InstanceName", strInstanceName);
                myCommand11.ExecuteNonQuery();

                foreach (DataRow dr in Failed_Job_Results.Tables[0].Rows)
                {
                    myCommand12.CommandText = "INSERT INTO FailedScheduledTasks (InstanceName, JobID, JobName, LastRunOutcome, LastRunDate) VALUES (@InstanceName, @JobID, @JobName, @LastRunOutcome, @LastRunDate)";
                    myCommand12.Parameters.Clear();
                    myCommand12.Parameters.AddWithValue("@InstanceName", dr["InstanceName"].ToString());
                    // 'Job_ID' and 'Last_Outcome_Message' resolve to the query's job_id and
                    // last_outcome_message columns through case-insensitive lookup.
                    myCommand12.Parameters.AddWithValue("@JobID", dr["Job_ID"].ToString());
                    myCommand12.Parameters.AddWithValue("@JobName", dr["JobName"].ToString());
                    myCommand12.Parameters.AddWithValue("@LastRunOutcome", dr["Last_Outcome_Message"].ToString());
                    myCommand12.Parameters.AddWithValue("@LastRunDate", dr["LastRunDate"].ToString());
                    myCommand12.ExecuteNonQuery();
                }






                // Check Database Server Locked Out SQL Account
                CheckForLockedOutSQLAccounts(strInstanceName.ToString());
                    



                   // Waiting or Blocked Processes
                    SqlCommand myCommand69 = new SqlCommand();
                    SqlCommand myCommand30 = new SqlCommand();
                    SqlCommand myCommand28 = new SqlCommand();
                    myCommand69.CommandTimeout = 300;
                    myCommand30.CommandTimeout = 300;
                    myCommand28.CommandTimeout = 300;
                    myCommand69.Connection = myConnection;
                    myCommand30.Connection = myConnection;
                    myCommand28.Connection = myConnection;

                    // Waiting sessions are also replaced wholesale for the instance before the new
                    // set is inserted.
                    myCommand69.CommandText = "DELETE FROM WaitingOrBlockedProcesses WHERE InstanceName = @InstanceName";
                    myCommand69.Parameters.AddWithValue("@InstanceName", strInstanceName);

                    myCommand69.ExecuteNonQuery();

                    // Update Last Time SQL instance was restarted
                    myCommand28.CommandText = "UPDATE [Instance] SET LastSQLServerRestart = (select crdate from master..sysdatabases where name='tempdb') WHERE InstanceName = @InstanceName";
                    // This UPDATE runs on the repository connection, so its subquery reads
                    // tempdb's creation date on that server; the loop further down replaces the
                    // value with the date read from the monitored instance.
                    myCommand28.Parameters.AddWithValue("@InstanceName", strInstanceName);
                    myCommand28.ExecuteNonQuery();

                    //Get waiting or blocked processes
                    string auditConn = "server=" + strInstanceName + ";database=master;Integrated Security=SSPI;Pooling=False";

                    SqlConnection auditSQL_conn = new SqlConnection(auditConn);

                    // Both conditions require waittime over 300000, spid over 50 and a cmd without
                    // 'BRKR TASK'. The second omits only the blocked test, so any session meeting
                    // it qualifies whether or not it is blocked. Style 121 turns the two dates
                    // into text.
                    SqlDataAdapter myAuditSqlDataAdapter = new SqlDataAdapter("select @InstanceName AS InstanceName,p.spid,p.status,p.blocked,d.name as databasename,p.cmd,p.cpu,p.physical_io,p.memusage,p.waittime,p.lastwaittype,last_batch=convert(varchar(26), p.last_batch,121),login_time=convert(varchar(26), p.login_time,121),p.hostname,p.loginame,p.program_name from master.dbo.sysprocesses p WITH(NOLOCK) INNER JOIN master.dbo.sysdatabases d WITH(NOLOCK) on p.dbid = d.dbid where (blocked!=0 and waittime > 300000 and spid >50 and cmd NOT LIKE '%BRKR TASK%') OR (waittime > 300000 and spid > 50 and cmd NOT LIKE '%BRKR TASK%')", auditSQL_conn);
                    myAuditSqlDataAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceName);

                    // tempdb is recreated at each service start, so its creation date serves as
                    // the instance's last restart time.
                    SqlDataAdapter tempdbSQLDataAdapter = new SqlDataAdapter("select crdate from master..sysdatabases where name='tempdb'", auditSQL_conn);

                    DataSet myAuditSet = new DataSet();

                    DataSet tempdbSQLSet = new DataSet();

                    myAuditSqlDataAdapter.Fill(myAuditSet);

                    tempdbSQLDataAdapter.Fill(tempdbSQLSet);

                    auditSQL_conn.Close();

                    // The query returns one row for tempdb, so this loop writes once; the date is
                    // sent as culture-formatted text.
                    foreach (DataRow tempdbSQLDataRow in tempdbSQLSet.Tables[0].Rows)
                    {
                        myCommand28.CommandText = "UPDATE [Instance] SET LastSQLServerRestart = @LastSQLServerRestart WHERE InstanceName = @InstanceName";
                        myCommand28.Parameters.Clear();
                        myCommand28.Parameters.AddWithValue("@LastSQLServerRestart", tempdbSQLDataRow[0].ToString());
                        myCommand28.Parameters.AddWithValue("@InstanceName", strInstanceName);
                        myCommand28.ExecuteNonQuery();
                    }


                    // Values are taken by position, so the column order of the SELECT above must
                    // match these sixteen parameters.
                    foreach (DataRow myAuditDataRow in myAuditSet.Tables[0].Rows)
                    {

                    myCommand30.CommandText = "INSERT INTO WaitingOrBlockedProcesses (InstanceName,spid,status,blocked,databasename,cmd,cpu,physical_io,memusage,waittime,lastwaittype,last_batch,login_time,hostname,loginame,program_name) VALUES (@InstanceName, @spid, @status, @blocked, @databasename, @cmd, @cpu, @physical_io, @memusage, @waittime, @lastwaittype, @last_batch, @login_time, @hostname, @loginame, @program_name)";
                    myCommand30.Parameters.Clear();
                    myCommand30.Parameters.AddWithValue("@InstanceName", myAuditDataRow[0].ToString());
                    myCommand30.Parameters.AddWithValue("@spid", myAuditDataRow[1].ToString());
                    myCommand30.Parameters.AddWithValue("@status", myAuditDataRow[2].ToString());
                    myCommand30.Parameters.AddWithValue("@blocked", myAuditDataRow[3].ToString());
                    myCommand30.Parameters.AddWithValue("@databasename", myAuditDataRow[4].ToString());
                    myCommand30.Parameters.AddWithValue("@cmd", myAuditDataRow[5].ToString());
                    myCommand30.Parameters.AddWithValue("@cpu", myAuditDataRow[6].ToString());
                    myCommand30.Parameters.AddWithValue("@physical_io", myAuditDataRow[7].ToString());
                    myCommand30.Parameters.AddWithValue("@memusage", myAuditDataRow[8].ToString());
                    myCommand30.Parameters.AddWithValue("@waittime", myAuditDataRow[9].ToString());
                    myCommand30.Parameters.AddWithValue("@lastwaittype", myAuditDataRow[10].ToString());
                    myCommand30.Parameters.AddWithValue("@last_batch", myAuditDataRow[11].ToString());
                    myCommand30.Parameters.AddWithValue("@login_time", myAuditDataRow[12].ToString());
                    myCommand30.Parameters.AddWithValue("@hostname", myAuditDataRow[13].ToString());
                    myCommand30.Parameters.AddWithValue("@loginame", myAuditDataRow[14].ToString());
                    myCommand30.Parameters.AddWithValue("@program_name", myAuditDataRow[15].ToString());

                        myCommand30.ExecuteNonQuery();

                    }

            }
            catch (Exception LS_E)
            {

                // Filters like LoadRepository, but this list adds two HRESULT codes and the
                // null-reference message and lacks the lowercase 'arithmetic overflow' entry, so a
                // message containing only that lowercase form is recorded here. Exceptions thrown
                // inside CheckForLockedOutSQLAccounts also land in this catch.
                if (!(LS_E.Message.Contains("timeout") | LS_E.Message.Contains("0x80010002") | LS_E.Message.Contains("0x80070005") | LS_E.Message.Contains("0x800706BA") | LS_E.Message.Contains("Thread was being aborted") | LS_E.Message.Contains("It is in the middle of a restore") | LS_E.Message.Contains("cannot be opened. It is acting as a mirror database") | LS_E.Message.Contains("Cannot insert duplicate key in object") | LS_E.Message.Contains("An exception occurred in SMO while trying to manage a service") | LS_E.Message.Contains("Incorrect syntax near 'System'") | LS_E.Message.Contains("Incorrect syntax near 'DB'") | LS_E.Message.Contains("Incorrect syntax near 'QDB'") | LS_E.Message.Contains("Incorrect syntax near the keyword 'User'") | LS_E.Message.Contains("Object reference not set to an instance of an object") | LS_E.Message.Contains("Login failed for user") | LS_E.Message.Contains("deadlock victim") | LS_E.Message.Contains("Arithmetic overflow")))
                {

                    // Add Alert to Alert table
                    SqlCommand myUAParam5 = new SqlCommand();
                    myUAParam5.CommandTimeout = 300;
                    myUAParam5.Connection = myConnection;

                    myUAParam5.CommandText = "exec iuAlert @AlertPriority='High',@AlertInstanceName=@InstanceName,@AlertName=@AlertName";
                    myUAParam5.Parameters.AddWithValue("@InstanceName", strInstanceName.ToString());
                    myUAParam5.Parameters.AddWithValue("@AlertName", LS_E.Message.ToString());
                    myUAParam5.ExecuteNonQuery();
 
                }
            }
 
            //Update Instance Last Load
            SqlCommand myCommand13 = new SqlCommand();
            // Written after the try, so in 'All' mode a failing instance is also held back for
            // five minutes before it is picked again.
            myCommand13.CommandTimeout = 300;
            myCommand13.Connection = myConnection;
            myCommand13.CommandText = "UPDATE [Instance] SET LastLoadStatusEnd = getdate() WHERE InstanceName = @InstanceName";
            myCommand13.Parameters.AddWithValue("@InstanceName", strInstanceName);
            myCommand13.ExecuteNonQuery();
        }

        myConnection.Close();
    }

    /// <summary>
    /// Mails one alert about an instance when Config EnableAlerts is exactly 'True'. Priority
    /// 'High' addresses the notification list; for a business-critical instance it also copies the
    /// on-call list and puts BusinessCriticalLevel in the subject. 'Medium' and 'Low' address the
    /// notification list with normal and low mail priority. Any other priority leaves the message
    /// without recipients, subject or body before sending. A send failure is caught and reported
    /// through MessageBox.Show.
    /// </summary>
    public static void DBANotificationAlert(string stralert_message, string strInstance, string strPriority)
    {
        // Variables
        Database db = DatabaseFactory.CreateDatabase("Application_Data");
        
        // A missing Config row makes ToString throw here, and an unknown zone id makes
        // FindSystemTimeZoneById throw, before any mail is built; callers such as LoadRepository
        // then see the exception in their own catch.
        string strLocTimeDisplayName1 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string strLocTimeDisplayName2 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string strLocTimeDisplayName3 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string strLocTimeDisplayName4 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string strLocTimezone1ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string strLocTimezone2ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string strLocTimezone3ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string strLocTimezone4ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        // Taken at call time, so the listed clocks show when this alert mail was built.
        DateTimeOffset dateTVLocalTime = DateTimeOffset.Now;

        DateTimeOffset timeTime1 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone1ID.ToString()));
        DateTimeOffset timeTime2 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone2ID.ToString()));
        DateTimeOffset timeTime3 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone3ID.ToString()));
        DateTimeOffset timeTime4 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone4ID.ToString()));

        //Replace Instance for Repository Instance when Instance is null
        if (strInstance.Length < 1)
        {
            strInstance = System.Configuration.ConfigurationManager.AppSettings["Application_DataConnString"].ToString();
        }

        string SQL = "SELECT ConfigValue FROM Config WHERE ConfigName = 'EnableAlerts'";
        // Alerts go out only when the ConfigValue text equals 'True' exactly, so 'true' or '1'
        // leaves them off.
        string alert_check = db.ExecuteScalar(CommandType.Text, SQL).ToString();

        string SQL2 = "SELECT BusinessCritical FROM Instance WHERE InstanceName = @InstanceName";
        DbCommand dbCommand2 = db.GetSqlStringCommand(SQL2);
        db.AddInParameter(dbCommand2, "@InstanceName", DbType.String, strInstance);
        // If no Instance row matches, ExecuteScalar returns null and ToString throws, so the name
        // passed in must exist in Instance. A NULL column value instead becomes an empty string
        // and counts as not business-critical.
        string businessCriticalCheck = db.ExecuteScalar(dbCommand2).ToString();

        string SQL3 = "SELECT BusinessCriticalLevel FROM Instance WHERE InstanceName = @InstanceName";
        DbCommand dbCommand3 = db.GetSqlStringCommand(SQL3);
        db.AddInParameter(dbCommand3, "@InstanceName", DbType.String, strInstance);
        // Read with a separate query but the same parameter, so it also needs an existing Instance
        // row; the level text appears in the subject and body only for business-critical
        // instances.
        string businessCriticalLevel = db.ExecuteScalar(dbCommand3).ToString();
        
        if (alert_check == "True")
        {

            //Standard Email Alert
            System.Net.Mail.MailMessage myMessage = new System.Net.Mail.MailMessage();

            if (strPriority == "High")
            {
                // The notification list goes in To for every High alert, whether or not the
                // instance is business-critical.
                myMessage.To.Add(DBANotificationEMailString().ToString());

                // The check compares text, so the column value must print as 'True' for the CC and
                // the critical subject to apply.
                if (businessCriticalCheck.ToString() == "True")
                {
                    myMessage.CC.Add(DBAOnCallNotificationEMailString().ToString());
                    myMessage.Priority = MailPriority.High;
                    // Example: instance SRV01 with level 'Tier 1' gives the subject 'DBA Alert:
                    // SRV01 Tier 1'.
                    myMessage.Subject = "DBA Alert: " + strInstance.ToString() + " " + businessCriticalLevel.ToString();

                    myMessage.Body = "---------------------------------------------------------  \r\nInstance Name     : " + strInstance.ToString() + " \r\nBusiness Critical : " + businessCriticalLevel.ToString() + " \r\n---------------------------------------------------------  \r\n" + stralert_message.ToString() + " \r\n  \r\n--------------------------------------------------------- \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n---------------------------------------------------------  \r\nEND OF ALERT";
                }
                else
                {
                    myMessage.Priority = MailPriority.High;
                    myMessage.Subject = "DBA Alert: " + strInstance.ToString();
                    myMessage.Body = "---------------------------------------------------------  \r\nInstance Name  : " + strInstance.ToString() + " \r\n---------------------------------------------------------  \r\n" + stralert_message.ToString() + " \r\n  \r\n---------------------------------------------------------  \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n---------------------------------------------------------  \r\nEND OF ALERT";
                }

            }
            else if (strPriority == "Medium")
            {
                // Medium and Low differ only in MailPriority; both use the 'DBA Notification'
                // subject, the same body layout and no CC.
                myMessage.To.Add(DBANotificationEMailString());

                myMessage.Priority = MailPriority.Normal;
                myMessage.Subject = "DBA Notification: " + strInstance.ToString();

                myMessage.Body = "---------------------------------------------------------  \r\nInstance Name  : " + strInstance.ToString() + " \r\n---------------------------------------------------------  \r\n" + stralert_message.ToString() + " \r\n  \r\n---------------------------------------------------------  \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n---------------------------------------------------------  \r\nEND OF ALERT";
            }
            else if (strPriority == "Low")
            {
                myMessage.Subject = "DBA Notification: " + strInstance.ToString();
                myMessage.To.Add(DBANotificationEMailString());

                myMessage.Priority = MailPriority.Low;

                myMessage.Body = "---------------------------------------------------------  \r\nInstance Name  : " + strInstance.ToString() + " \r\n---------------------------------------------------------  \r\n" + stralert_message.ToString() + " \r\n  \r\n---------------------------------------------------------  \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n---------------------------------------------------------  \r\nEND OF ALERT";

            }

            try
            {
                // SEND THE EMAIL
                SmtpClient mySmtpClient = new SmtpClient();
                // The parameterless SmtpClient reads host and credentials from configuration; any
                // send exception is swallowed after the message box, so the caller continues.
                mySmtpClient.Send(myMessage);

            }
            catch
            {
                // notify the user

                MessageBox.Show("There was a problem delivering this email alert.  Ensure that your SMTP Server is configured correctly.");

            }
  
        }

    }

    /// <summary>
    /// Sends one summary mail listing every OPEN alert on an instance with BusinessCritical = 1, to
    /// the notification list with the on-call list copied. Unlike DBANotificationAlert, it does not
    /// consult EnableAlerts.
    /// </summary>
    public static void DBAAlertEMailSummary()
    {
        // Variables
        Database db = DatabaseFactory.CreateDatabase("Application_Data");
        
        string strLocTimeDisplayName1 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string strLocTimeDisplayName2 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string strLocTimeDisplayName3 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string strLocTimeDisplayName4 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string strLocTimezone1ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string strLocTimezone2ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string strLocTimezone3ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string strLocTimezone4ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        DateTimeOffset dateTVLocalTime = DateTimeOffset.Now;

        DateTimeOffset timeTime1 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone1ID.ToString()));
        DateTimeOffset timeTime2 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone2ID.ToString()));
        DateTimeOffset timeTime3 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone3ID.ToString()));
        DateTimeOffset timeTime4 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone4ID.ToString()));

        // Alert names are cut to 40 characters and the last occurrence is converted to CHAR(19)
        // text, which gives fixed-width pieces for each summary line.
        DbCommand dbCommand = db.GetSqlStringCommand("SELECT a.AlertInstanceName As 'InstanceName', LEFT(a.AlertName,40) AS 'Alert', CONVERT (CHAR(19), a.AlertLastOccurance) as 'LastOccurance' FROM Alert a INNER JOIN Instance i on i.InstanceName = a.AlertInstanceName WHERE AlertStatus = 'Open' AND i.BusinessCritical = 1");

        DataSet dataSet1 = db.ExecuteDataSet(dbCommand);

        DataTable dataTable1 = dataSet1.Tables[0];

        // With no open business-critical alerts, the method returns without building a mail.
        if (dataTable1.Rows.Count >= 1)
        {

            // Capacity and maximum capacity are both 8192 characters, and Append throws once the
            // text would exceed that. A line with a 19-character time, a 12-character instance
            // name and a 40-character alert is 2 + 19 + 3 + 12 + 1 + 40 + 3 = 80 characters, so
            // roughly 100 such lines fit, counting the newline appended later.
            StringBuilder myStringBuilder = new StringBuilder(8192, 8192);

            foreach (DataRow dRow12 in dataTable1.Rows)
            {
                // Double quotes in the time and instance name are replaced with backslashes; the
                // alert text is appended unchanged.
                myStringBuilder.Append("  " + dRow12[2].ToString().Replace("\"", "\\") + " - " + dRow12[0].ToString().Replace("\"", "\\") + " " + dRow12[1].ToString() + " \r\n");

            }

            // BUILD THE MAIL MESSAGE
            System.Net.Mail.MailMessage myMessage = new MailMessage();

            // Both lists must be non-empty, because MailAddressCollection.Add rejects an empty
            // string.
            myMessage.To.Add(DBANotificationEMailString().ToString());
            myMessage.CC.Add(DBAOnCallNotificationEMailString().ToString());

            myMessage.Subject = "DBA Alert: OPEN ALERT SUMMARY (BUSINESS CRITICAL)";
            myMessage.BodyEncoding = System.Text.Encoding.UTF8;

            // Append(NewLine) adds a newline to the builder, and the concatenation then uses the
            // builder's text, so the alert list ends with an extra line break.
            myMessage.Body = "---------------------------------------------------------  \r\nDBA Alert   : OPEN ALERT SUMMARY (BUSINESS CRITICAL) \r\n---------------------------------------------------------  \r\nThe following BUSINESS CRITICAL Alerts are OPEN and NOT Acknowledged: \r\n---------------------------------------------------------  \r\n" + myStringBuilder.Append(System.Environment.NewLine) + "  \r\n---------------------------------------------------------  \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n---------------------------------------------------------  \r\nEND OF ALERT";

            try
            {
                // SEND THE EMAIL
                SmtpClient MySmtpClient = new SmtpClient();
                // A delivery failure is caught and reported once, with no retry.
                MySmtpClient.Send(myMessage);
            }
            catch
            {
                MessageBox.Show("There was a problem delivering this email alert.  Ensure that your SMTP Server is configured correctly.");
            }
        }
    }

    /// <summary>
    /// Rebuilds LOGIN_SQL for one instance from syslogins, then marks SQL logins that are locked or
    /// expired and mails the notification list once per such login. Both remote queries run on a
    /// non-pooled connection to the instance's master database. Repository writes go through a
    /// connection opened from the appSettings string. Only the sending is guarded by a try, so
    /// callers such as LoadInstanceStatus handle every other exception.
    /// </summary>
    public static void CheckForLockedOutSQLAccounts(string strInstanceName)
    {

        Database db = DatabaseFactory.CreateDatabase("Application_Data");
        string strDataConnString = System.Configuration.ConfigurationManager.AppSettings["Application_DataConnString"];

        string strLocTimeDisplayName1 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1DisplayName'").ToString();
        string strLocTimeDisplayName2 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2DisplayName'").ToString();
        string strLocTimeDisplayName3 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3DisplayName'").ToString();
        string strLocTimeDisplayName4 = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4DisplayName'").ToString();

        string strLocTimezone1ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time1TimeZoneID'").ToString();
        string strLocTimezone2ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time2TimeZoneID'").ToString();
        string strLocTimezone3ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time3TimeZoneID'").ToString();
        string strLocTimezone4ID = db.ExecuteScalar(CommandType.Text, "SELECT ConfigValue FROM Config Where ConfigName ='Time4TimeZoneID'").ToString();

        DateTimeOffset dateTVLocalTime = DateTimeOffset.Now;

        DateTimeOffset timeTime1 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone1ID.ToString()));
        DateTimeOffset timeTime2 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone2ID.ToString()));
        DateTimeOffset timeTime3 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone3ID.ToString()));
        DateTimeOffset timeTime4 = TimeZoneInfo.ConvertTime(dateTVLocalTime, TimeZoneInfo.FindSystemTimeZoneById(strLocTimezone4ID.ToString()));

        // Delete old data
        DbCommand dbCommand2 = db.GetSqlStringCommand("DELETE FROM [LOGIN_SQL] WHERE InstanceName = @InstanceName");
        // The delete runs through the Enterprise Library database object before the remote
        // queries; if those queries then fail, LOGIN_SQL stays empty for the instance until the
        // next successful run.
        db.AddInParameter(dbCommand2, "@InstanceName", DbType.String, strInstanceName.ToString());
        db.ExecuteNonQuery(dbCommand2);

        // Connect to SQL
        SqlConnection myConnection = new SqlConnection(strDataConnString);
        myConnection.Open();

        SqlCommand myCommand3 = new SqlCommand();
        // myCommand4a keeps the default 30-second timeout; myCommand3 is given 300 seconds below.
        SqlCommand myCommand4a = myConnection.CreateCommand();

        myCommand3.CommandTimeout = 300;

        myCommand3.Connection = myConnection;

        // master is the database for both remote queries; the connection is non-pooled and uses
        // Windows authentication.
        string sConn_SQL = "server=" + strInstanceName + ";database=master;Integrated Security=SSPI;Pooling=False";

        SqlConnection myVCSQLConnection = new SqlConnection(sConn_SQL);

        // LOGINPROPERTY reports lock and expiry state, and the WHERE keeps only rows where either
        // is 1. sys.sql_logins holds only SQL-authenticated logins, so Windows logins never appear
        // in this set.
        SqlDataAdapter dAdapter = new SqlDataAdapter("select @InstanceName AS InstanceName, [name] AS LOGINNAME, LOGINPROPERTY([name],'isExpired') AS isExpired,LOGINPROPERTY([name],'IsLocked') AS IsLocked,LOGINPROPERTY([name],'LockoutTime') AS LockoutTime,is_policy_checked, is_expiration_checked,[default_database_name],create_date, modify_date FROM sys.sql_logins WITH(NOLOCK) WHERE LOGINPROPERTY([name],'isExpired') = 1 or LOGINPROPERTY([name],'IsLocked') = 1", myVCSQLConnection);
        dAdapter.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceName);

        // syslogins covers all logins, Windows ones included; this set feeds the inserts.
        SqlDataAdapter dAdapterlogin = new SqlDataAdapter("select @InstanceName AS InstanceName,[name] AS LOGINNAME,isntname,dbname AS default_database_name, createdate, updatedate FROM syslogins WITH(NOLOCK)", myVCSQLConnection);
        dAdapterlogin.SelectCommand.Parameters.AddWithValue("@InstanceName", strInstanceName);

        DataSet Locked_Results = new DataSet();

        DataSet IS_AccountResults = new DataSet();

        // Each Fill opens the closed connection and closes it again when it finishes.
        dAdapter.Fill(Locked_Results);

        dAdapterlogin.Fill(IS_AccountResults);

        myVCSQLConnection.Close();

        // The inserts come first so that the UPDATE for locked or expired logins below finds an
        // existing row to fill in.
        foreach (DataRow dr in IS_AccountResults.Tables[0].Rows)
        {

            myCommand4a.CommandText = "INSERT INTO LOGIN_SQL (InstanceName, LoginName,isntname,[default_database_name],create_date,modify_date) VALUES (@InstanceName, @LoginName, @isntname, @default_database_name, @create_date, @modify_date)";
            myCommand4a.Parameters.Clear();
            myCommand4a.Parameters.AddWithValue("@InstanceName", dr["InstanceName"].ToString());
            myCommand4a.Parameters.AddWithValue("@LoginName", dr["LoginName"].ToString());
            myCommand4a.Parameters.AddWithValue("@isntname", dr["isntname"].ToString());
            myCommand4a.Parameters.AddWithValue("@default_database_name", dr["default_database_name"].ToString());
            myCommand4a.Parameters.AddWithValue("@create_date", dr["createdate"].ToString());
            myCommand4a.Parameters.AddWithValue("@modify_date", dr["updatedate"].ToString());
            myCommand4a.ExecuteNonQuery();

        }

        foreach (DataRow dr in Locked_Results.Tables[0].Rows)
        {
            // Re-tests the flags the query already filtered on, comparing their text to '1';
            // 'isLocked' resolves to the IsLocked column because lookups ignore case.
            if ((dr["isLocked"].ToString()) == "1" | (dr["isExpired"].ToString()) == "1")
            {
                // Every value is sent as text; a NULL LockoutTime arrives as DBNull, whose
                // ToString makes it an empty string.
                myCommand3.CommandText = "UPDATE LOGIN_SQL SET isExpired = @isExpired, IsLocked = @IsLocked, LockoutTime = @LockoutTime, is_policy_checked = @is_policy_checked, is_expiration_checked = @is_expiration_checked, [default_database_name] = @default_database_name, create_date = @create_date, modify_date = @modify_date WHERE InstanceName = @InstanceName AND loginname = @loginname";
                myCommand3.Parameters.Clear();
                myCommand3.Parameters.AddWithValue("@isExpired", dr["isExpired"].ToString());
                myCommand3.Parameters.AddWithValue("@IsLocked", dr["isLocked"].ToString());
                myCommand3.Parameters.AddWithValue("@LockoutTime", dr["LockoutTime"].ToString());
                myCommand3.Parameters.AddWithValue("@is_policy_checked", dr["is_policy_checked"].ToString());
                myCommand3.Parameters.AddWithValue("@is_expiration_checked", dr["is_expiration_checked"].ToString());
                myCommand3.Parameters.AddWithValue("@default_database_name", dr["default_database_name"].ToString());
                myCommand3.Parameters.AddWithValue("@create_date", dr["create_date"].ToString());
                myCommand3.Parameters.AddWithValue("@modify_date", dr["modify_date"].ToString());
                myCommand3.Parameters.AddWithValue("@InstanceName", dr["InstanceName"].ToString());
                myCommand3.Parameters.AddWithValue("@loginname", dr["loginname"].ToString());
                myCommand3.ExecuteNonQuery();

                // Notify Targeted Contacts
                // BUILD THE MAIL MESSAGE
                System.Net.Mail.MailMessage myMessage = new MailMessage();

                // One mail per locked or expired login is sent on every call, with no check for an
                // earlier mail, so a login that stays locked is reported on each status pass.
                myMessage.To.Add(DBANotificationEMailString());

                myMessage.Subject = "DBA Alert: SQL Account LOCKED OUT or EXPIRED";

                myMessage.Body = "----------------------------------------------------- \r\n       Alert   : SQL Account LOCKED OUT or EXPIRED \r\n----------------------------------------------------- \r\n SQL Instance  : " + dr["InstanceName"].ToString() + " \r\n  SQL Account  : " + dr["loginname"].ToString() + " \r\n  \r\n----------------------------------------------------- \r\n " + strLocTimeDisplayName1.ToString().PadRight(13) + " : " + timeTime1.DateTime.ToString() + " \r\n " + strLocTimeDisplayName2.ToString().PadRight(13) + " : " + timeTime2.DateTime.ToString() + " \r\n " + strLocTimeDisplayName3.ToString().PadRight(13) + " : " + timeTime3.DateTime.ToString() + " \r\n " + strLocTimeDisplayName4.ToString().PadRight(13) + " : " + timeTime4.DateTime.ToString() + " \r\n----------------------------------------------------- \r\nEND OF MESSAGE \r\n";

                try
                {
                    // SEND THE EMAIL
                    SmtpClient mySmtpClient2 = new SmtpClient();
                    mySmtpClient2.Send(myMessage);
                }
                catch
                {
                    MessageBox.Show("There was a problem delivering this email alert.  Ensure that your SMTP Server is configured correctly.");
                }


            }
        }

        // Closes the repository connection; the monitored-instance connection was already closed
        // after the two Fills.
        myConnection.Close();
    }
}
