/*
 * Tests that the portal gathers data from the monitored LOCALHOST instance, either through the
 * instance page's Collect Data Now postback or through the scheduler console run as a separate
 * process, and that a login locked on the instance is flagged afterwards. Each test changes the
 * instance directly through Repo.OnInstance, starts a load, then reads the portal's pages and
 * matches their HTML with regular expressions. Effects that send mail are checked with
 * Dba.MailsSince against a time taken just before the action. The shared InstancePagesFixture
 * makes sure LOCALHOST is monitored and that a contact flagged for notification exists.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

// Every test drives the one site and the same monitored instances, so the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Collect Data Now, the console's scheduled LoadRepository All, and a login locked on the instance.</summary>
public class CollectDataTests : IClassFixture<InstancePagesFixture>
{
    /// <summary>
    /// The first eight hex digits of a GUID in "N" form (no hyphens), so each created database name
    /// is unique to one run.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);


    /// <summary>
    /// Opens the LOCALHOST detail page first so the form state the postback needs is loaded, then
    /// fires btnLoadRepository; the caller gets the client on the resulting page and must dispose
    /// it.
    /// </summary>
    static async Task<PortalClient> CollectDataNow()
    {
        PortalClient ann = await Dba.Admin("InstanceDetail.aspx?InstanceName=LOCALHOST");
        await ann.PostBack("btnLoadRepository");
        Assert.Equal(HttpStatusCode.OK, ann.Status);
        return ann;
    }

    /// <summary>
    /// Re-gets the detail page because the previous postback may have left the client on a page
    /// whose form has no btnViewDatabases.
    /// </summary>
    static async Task<string> Databases(PortalClient ann)
    {
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        return await ann.PostBack("btnViewDatabases");
    }

    /// <summary>
    /// Returns the one table row that links to DatabaseName=&lt;database&gt;" and an empty string
    /// when there is none. The tempered token stops a match from running across an earlier
    /// &lt;/tr&gt;, and the closing quote keeps "Sales" from matching a row for a database such as
    /// SalesArchive.
    /// </summary>
    static string Row(string html, string database) =>
        Regex.Match(html, "<tr(?:(?!</tr>).)*?DatabaseName=" + Regex.Escape(database) + "\".*?</tr>", RegexOptions.Singleline).Value;

    /// <summary>
    /// Text of the first element whose id ends with id, since the portal prefixes control ids; for
    /// &lt;span id="ctl00_x_lblPortNumber"&gt;1433&lt;/span&gt; it returns "1433", and it returns
    /// "" when nothing matches.
    /// </summary>
    static string Label(string html, string id) => Regex.Match(html, id + "\"[^>]*>([^<]*)<").Groups[1].Value;

    [Fact]
    public async Task Collect_Data_Now_loads_drives_configuration_databases_and_logins()
    {
        using var ann = await CollectDataNow();
        string config = await ann.PostBack("btnViewConfiguration");
        // The major version must be from 11 to 19.
        Assert.Matches("^1[1-9]\\.\\d+\\.\\d+", Label(config, "lblVersion"));
        Assert.Contains("Edition", Label(config, "lblEdition"));
        Assert.NotEqual("", Label(config, "lblArchitecture"));
        // A positive whole number with no leading zero.
        Assert.Matches("^[1-9]\\d*$", Label(config, "lblMemory"));
        Assert.Equal("1433", Label(config, "lblPortNumber"));
        Assert.Equal("DBA", Label(config, "lblInstanceDomainName"));
        Assert.NotEqual("", Label(config, "lblOSVersion"));
        // Inside the drive grid, some row must pair a path starting with "/" with a numeric cell.
        Assert.Matches("(?s)gvDriveSpaceUsage\"(?:(?!</table>).)*<td[^>]*>/[^<]*</td><td[^>]*>[0-9.]+</td>", await ann.PostBack("btnDriveUsage"));

        string html = await Databases(ann);
        // The Sales row must show a positive decimal size such as 8.00.
        Assert.Matches("<td[^>]*>[1-9]\\d*\\.\\d+</td>", Row(html, "Sales"));
        Assert.NotEqual("", Row(html, "master"));
        await ann.Get("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=HR");
        Assert.Matches("\\d+/\\d+/\\d{4}", Label(ann.Html, "lblLastBackupFULL"));

        await ann.Get("SQLAccountDetail.aspx?InstanceName=LOCALHOST&LoginName=app_sales");
        Assert.Contains(">Sales</span>", ann.Html);
    }

    [Fact]
    public async Task A_database_created_on_the_instance_appears_and_once_dropped_is_removed_with_a_mail()
    {
        string name = "Collect_" + Tag();
        Assert.True(Repo.OnInstance("CREATE DATABASE [" + name + "]").Item1);
        using var ann = await CollectDataNow();
        Assert.NotEqual("", Row(await Databases(ann), name));

        // Mails count when their file is stamped at or after this time; the one-second back-off
        // leaves slack in the comparison.
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        Assert.True(Repo.OnInstance("DROP DATABASE [" + name + "]").Item1);
        // Repeats Collect Data Now on the same client, because Databases left it on the listing
        // postback.
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        await ann.PostBack("btnLoadRepository");
        Assert.Equal("", Row(await Databases(ann), name));
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("DBA Alert: " + name + " Database Deleted") && m.Contains("LOCALHOST"));
    }

    /// <summary>Runs the console beside the site: mono Scheduler/bin/Debug/net48/Scheduler.exe args (Kerberos from run/krb5).</summary>
    static void Scheduler(string args)
    {
        // Walks up from the test output folder until it finds one containing Scheduler; TrimEnd is
        // needed because BaseDirectory ends in "/", and without it GetDirectoryName would return
        // the same folder.
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "Scheduler")))
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        // Starts from that root so the relative path to Scheduler.exe resolves.
        var start = new ProcessStartInfo("mono", "Scheduler/bin/Debug/net48/Scheduler.exe " + args) { WorkingDirectory = root };
        start.Environment["KRB5_CONFIG"] = Path.Combine(root, "run/krb5/krb5.conf");
        start.Environment["KRB5CCNAME"] = "FILE:" + Path.Combine(root, "run/krb5/ccache");
        using Process console = Process.Start(start);
        // Allows 300000 ms, five minutes; false means the console was still running.
        Assert.True(console.WaitForExit(300000));
        Assert.Equal(0, console.ExitCode);
    }

    [Fact]
    public async Task The_console_LoadRepository_All_loads_the_flagged_instances_whose_last_load_is_old_enough()
    {
        string due = "Due_" + Tag(), early = "Early_" + Tag();
        // The client only needs a signed-in session; Databases opens the detail page itself.
        using var ann = await Dba.Admin("About.aspx");
        Assert.True(Repo.OnInstance("CREATE DATABASE [" + due + "]").Item1);
        // The last load of LOCALHOST as it stands four hours later.
        Repo.Sql("UPDATE Instance SET LastLoadRepositoryEnd = DATEADD(hour, -4, GETDATE()) WHERE InstanceName = 'LOCALHOST'");
        // With the last load backdated, this run treats LOCALHOST as due and loads the database
        // created above.
        Scheduler("LoadRepository All");
        Assert.NotEqual("", Row(await Databases(ann), due));

        // The previous run has just reset LastLoadRepositoryEnd, so the assertion below expects
        // LOCALHOST not to be due again.
        Assert.True(Repo.OnInstance("CREATE DATABASE [" + early + "]").Item1);
        Scheduler("LoadRepository All");
        Assert.Equal("", Row(await Databases(ann), early));
        // Drops both test databases in one batch; the result is not checked.
        Repo.OnInstance("DROP DATABASE [" + due + "] DROP DATABASE [" + early + "]");
    }

    [Fact]
    public async Task A_login_locked_by_wrong_passwords_stays_flagged_after_Collect_Data_Now()
    {
        // Three wrong passwords are expected to trip the instance's lockout policy for this login.
        for (int i = 0; i < 3; i++)
            Repo.OnInstance("SELECT 1", "report_reader", "wrong");
        Assert.Contains("locked out", Repo.OnInstance("SELECT 1", "report_reader", "Reports#Pass2024").Item2);
        using var ann = await CollectDataNow();
        await ann.Get("Dashboard.aspx");
        // The count's first digit must be 1 to 9, so at least one flagged login is required.
        Assert.Matches("EXPIRED or LOCKED OUT SQL Logins: [1-9]", ann.Html);
        // The link is HTML-encoded in the page, so the query separator appears as &amp;.
        Assert.Contains("SQLAccountDetail.aspx?InstanceName=LOCALHOST&amp;LoginName=report_reader\"", await ann.PostBack("btnViewLockedOutSqlAccounts"));
    }
}
