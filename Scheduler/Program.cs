using System;

/// <summary>
/// The scheduled start of the repository jobs that no page calls: run by cron (or by hand) with
/// the site's own configuration (Web.config is this program's .config).
///   Scheduler.exe LoadRepository [All|InstanceName]
///   Scheduler.exe LoadInstanceStatus [All|InstanceName]
///   Scheduler.exe DBAAlertEMailSummary
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        string strJob = args.Length > 0 ? args[0] : "";
        string strInstanceList = args.Length > 1 ? args[1] : "All";

        switch (strJob)
        {
            case "LoadRepository":
                Utility.LoadRepository(strInstanceList);
                return 0;
            case "LoadInstanceStatus":
                Utility.LoadInstanceStatus(strInstanceList);
                return 0;
            case "DBAAlertEMailSummary":
                Utility.DBAAlertEMailSummary();
                return 0;
            default:
                Console.Error.WriteLine("Usage: Scheduler.exe LoadRepository|LoadInstanceStatus [All|InstanceName] | DBAAlertEMailSummary");
                return 1;
        }
    }
}
