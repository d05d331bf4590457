/*
 * Holds the Repo helpers shared by every test class, together with the dashboard tests. Repo
 * registers each portal user once per test run, always the administrator account first. It runs
 * SQL directly on the repository database and on the instance, and reads the mail files the site
 * drops in the pickup folder. The dashboard tests insert repository rows directly, press dashboard
 * buttons through PortalClient and match the returned HTML; several of them delete the rows they
 * inserted.
 */
using System.Collections.Concurrent;
using Microsoft.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>What the tests need beside the pages: DBA\ann registered first (so administrator), repository rows the
/// scheduled loads would write, and the mails in the pickup folder.</summary>
public static class Repo
{
    /// <summary>
    /// One Lazy&lt;Task&gt; per user. GetOrAdd keeps only one of any Lazy objects built in a race,
    /// and that Lazy starts its task once, so concurrent callers await the same registration. A
    /// failed registration stays cached and fails every later await for that user.
    /// </summary>
    static readonly ConcurrentDictionary<string, Lazy<Task>> registered = new();

    /// <summary>Registers user once (through TimeZoneSet), DBA\ann before anyone else.</summary>
    static Task Registered(string user) => registered.GetOrAdd(user, u => new Lazy<Task>(async () =>
    {
        // Makes the administrator account register before anyone else; the recursion ends because
        // that account skips this check.
        if (u != "DBA\\ann")
            await Registered("DBA\\ann");
        // A first sign-in lands on TimeZoneSet, and PortalClient.SignIn picks a zone there, which
        // completes registration.
        using var client = new PortalClient(u);
        await client.SignIn("About.aspx");
    })).Value;

    /// <summary>A client signed in as user, after DBA\ann (the administrator).</summary>
    public static async Task<PortalClient> SignIn(string user = "DBA\\ann")
    {
        // Registration happens only once; every call still returns a new client with its own
        // cookie jar, so sessions are never shared.
        await Registered(user);
        var client = new PortalClient(user);
        await client.SignIn("About.aspx");
        return client;
    }

    /// <summary>Runs T-SQL on the repository (values as @p0, @p1 ...) and returns the first column of the first row.</summary>
    public static object Sql(string text, params object[] values)
    {
        // Each call opens and disposes its own connection to the Application_Data repository.
        using var connection = new SqlConnection("Data Source=127.0.0.1,1433;Initial Catalog=Application_Data;User ID=sa;Password=DbaPortal1;Encrypt=False");
        connection.Open();
        using var command = new SqlCommand(text, connection);
        // values are bound in order as @p0, @p1 and so on; AddWithValue infers the SQL type from
        // each value, so a bool is sent as bit.
        for (int i = 0; i < values.Length; i++)
            command.Parameters.AddWithValue("@p" + i, values[i]);
        // Returns null when the statement yields no row, as an INSERT or UPDATE does.
        return command.ExecuteScalar();
    }

    /// <summary>The instance side: opens LOCALHOST as sa (or as login) and runs text; false with the server's message when refused.</summary>
    public static (bool, string) OnInstance(string text, string login = "sa", string password = "DbaPortal1")
    {
        // No catalog is named, so the login's default database is used. Pooling=False makes every
        // call a fresh login, which lets failed passwords count toward lockout and lets the server
        // report the login's current state.
        using var connection = new SqlConnection("Data Source=127.0.0.1,1433;User ID=" + login + ";Password=" + password + ";Encrypt=False;Pooling=False");
        // Only SqlException is caught, and a refused login surfaces from Open as one; its message
        // goes back as Item2.
        try
        {
            connection.Open();
            using var command = new SqlCommand(text, connection);
            command.ExecuteNonQuery();
            return (true, "");
        }
        catch (SqlException e) { return (false, e.Message); }
    }

    /// <summary>The mails in the pickup folder that hold every one of texts.</summary>
    public static List<string> Mails(params string[] texts) =>
        Directory.GetFiles("/tmp/dbaportal/mail", "*.eml").Select(File.ReadAllText).Where(m => texts.All(m.Contains)).ToList();

    /// <summary>The value the page's form holds for the control id.</summary>
    public static string Field(this PortalClient page, string id) => page.Fields.First(f => f.Key == id || f.Key.EndsWith("$" + id)).Value;
}

/// <summary>
/// Runs with no class fixture, against whatever the repository already holds.
/// </summary>
public class DashboardTests
{
    static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public async Task Bulletin_added_shows_on_the_dashboard_and_is_edited_then_deleted_through_BulletinDetail()
    {
        using var ann = await Repo.SignIn();
        string text = "Bulletin " + Tag();
        await ann.Get("Dashboard.aspx");
        // The button leads to AddBulletin.aspx, which the next assertion checks.
        await ann.PostBack("btnAddBulletin");
        Assert.Equal("/AddBulletin.aspx", ann.Url.AbsolutePath);
        Assert.Contains("Ann Archer", ann.Html);
        ann.Set("txtBulletin", text);
        // Submits through the real submit button, not a __doPostBack event.
        string html = await ann.Post("btnAddBulletin");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        // Captures the BulletinID from the link in the same row as this run's unique text; the
        // tempered token stops at </tr>, so an ID from another bulletin's row is never taken.
        string id = Regex.Match(html, Regex.Escape(text) + "(?:(?!</tr>).)*?BulletinDetail\\.aspx\\?BulletinID=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        Assert.NotEqual("", id);

        await ann.Get("BulletinDetail.aspx?BulletinID=" + id);
        Assert.Equal(text, ann.Field("txtBulletin"));
        ann.Set("txtBulletin", text + " edited");
        html = await ann.Post("btnUpdate");
        Assert.Contains(text + " edited", html);

        await ann.Get("BulletinDetail.aspx?BulletinID=" + id);
        html = await ann.Post("btnDelete");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        // The bulletin text must be gone from the dashboard after deletion.
        Assert.DoesNotContain(text, html);
    }

    [Fact]
    public async Task Open_alert_is_acknowledged_with_an_empty_comment_then_resolved_and_each_step_mails_the_DBAs()
    {
        // Adds the notification contact only if it is missing, so reruns do not duplicate it; the
        // alert mails need a flagged recipient.
        Repo.Sql("IF NOT EXISTS (SELECT * FROM DBAContact WHERE DBAContactEMail = 'dba-list@dba.local') INSERT INTO DBAContact (DBAContactName, DBAContactEMail, DBANotificationFlag) VALUES ('DBA list', 'dba-list@dba.local', 1)");
        string alert = "TEST ALERT " + Tag();
        // Raises the alert through the iuAlert procedure, with the unique name bound as @p0.
        Repo.Sql("exec iuAlert @AlertPriority='High',@AlertInstanceName='LOCALHOST',@AlertName=@p0", alert);
        using var ann = await Repo.SignIn();
        await ann.Get("Dashboard.aspx");
        string html = await ann.PostBack("btnViewAlerts");
        // Takes the AlertID from the link that precedes this alert's name within the same row.
        string id = Regex.Match(html, "AlertDetail\\.aspx\\?AlertID=(\\d+)[^>]*>(?:(?!</tr>).)*?" + Regex.Escape(alert), RegexOptions.Singleline).Groups[1].Value;
        Assert.NotEqual("", id);

        html = await ann.Get("AlertDetail.aspx?AlertID=" + id);
        Assert.Contains(">OPEN<", html);
        // An empty comment is sent; the assertion at 232 shows the site then fills it with an
        // "Actioned By:" line naming the user.
        ann.Set("txtResolution", "");
        await ann.Post("btnAcknowledge");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        html = await ann.Get("AlertDetail.aspx?AlertID=" + id);
        Assert.Contains(">ACKNOWLEDGED<", html);
        Assert.Equal("Actioned By: Ann Archer", ann.Field("txtResolution"));
        // Single holds because the alert name is unique, so mails from earlier runs do not match.
        Assert.Single(Repo.Mails("DBA Alert: Alert Acknowledgement", alert, "dba-list@dba.local"));

        ann.Set("txtResolution", "Disk cleaned up");
        await ann.Post("btnResolve");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        html = await ann.Get("AlertDetail.aspx?AlertID=" + id);
        Assert.Contains(">RESOLVED<", html);
        Assert.Single(Repo.Mails("DBA Alert: Alert Resolved", alert, "Disk cleaned up"));
    }

    [Fact]
    public async Task Alerts_switch_turns_alerting_off_and_on()
    {
        using var ann = await Repo.SignIn();
        // Reads the current state and then toggles twice, expecting the opposite state and then
        // the original one, so alerting ends as it was found; for example, on gives Disabled and
        // then Enabled.
        bool on = (await ann.Get("Dashboard.aspx")).Contains("Alerts Enabled");
        string[] states = on ? new[] { "Alerts Disabled", "Alerts Enabled" } : new[] { "Alerts Enabled", "Alerts Disabled" };
        foreach (string state in states)
        {
            await ann.PostBack("lnkAlertStatus");
            Assert.Contains(state, await ann.Get("Dashboard.aspx"));
        }
    }

    [Fact]
    public async Task Clear_empties_the_failed_tasks_and_blocked_processes_panels()
    {
        // Inserts a failed job and a blocked process straight into the repository so both panels
        // have something to clear.
        Repo.Sql("INSERT INTO FailedScheduledTasks (InstanceName, JobID, JobName, LastRunOutcome, LastRunDate) VALUES ('LOCALHOST', NEWID(), 'Nightly backup', 'Failed', '20260101')");
        Repo.Sql("INSERT INTO WaitingOrBlockedProcesses (InstanceName, spid, blocked, databasename, cmd, cpu, physical_io, memusage, waittime) VALUES ('LOCALHOST', 61, 60, 'master', 'SELECT', 1, 1, 1, 5000)");
        using var ann = await Repo.SignIn();
        Assert.Contains("Failed Scheduled Task Count:", await ann.Get("Dashboard.aspx"));
        // The id's odd casing must match the page exactly, because control names are compared with
        // case.
        Assert.Contains("Nightly backup", await ann.PostBack("btnViewFailedScheduledTAsks"));
        Assert.Contains("No Scheduled Task Errors", await ann.PostBack("btnClearFailedScheduledTasks"));
        Assert.Contains("Waiting or Blocked Processes:", ann.Html);
        await ann.PostBack("btnViewWaitingOrBlockedProcesses");
        Assert.Contains("No Waiting or Blocked Processes", await ann.PostBack("btnClearWaitingBlockedProcesses"));
    }

    [Fact]
    public async Task Non_admin_sees_the_dashboard_without_the_admin_parts()
    {
        // The administrator sees the alert switch and the bulletin button, which the second
        // account must not see.
        using var ann = await Repo.SignIn();
        string html = await ann.Get("Dashboard.aspx");
        Assert.Contains("lnkAlertStatus", html);
        Assert.Contains("btnAddBulletin", html);

        Repo.Sql("INSERT INTO FailedScheduledTasks (InstanceName, JobID, JobName, LastRunOutcome, LastRunDate) VALUES ('LOCALHOST', NEWID(), 'Weekly index rebuild', 'Failed', '20260102')");
        // Registered after the administrator, this account is not an administrator.
        using var bob = await Repo.SignIn("DBA\\bob");
        html = await bob.Get("Dashboard.aspx");
        Assert.Equal(HttpStatusCode.OK, bob.Status);
        Assert.Contains("InstanceList.aspx?Where=Monitored", html);
        Assert.DoesNotContain("lnkAlertStatus", html);
        Assert.DoesNotContain("btnAddBulletin", html);
        Assert.DoesNotContain("tblLockedOutAccounts", html);

        html = await bob.PostBack("btnViewFailedScheduledTAsks");
        // The row is deleted before the assertions, so a failing assertion does not leave it
        // behind.
        Repo.Sql("DELETE FROM FailedScheduledTasks WHERE JobName = 'Weekly index rebuild'");
        Assert.Contains("Weekly index rebuild", html);
        Assert.DoesNotContain("btnClearFailedScheduledTasks", html);
    }

    [Fact]
    public async Task Backup_report_lists_a_database_with_a_backup_frequency_and_no_backup_yet()
    {
        string database = "never_backed_up_" + Tag();
        // Creates a repository-only database row with a 24-hour FULL frequency and no backup
        // recorded, which the report must list.
        Repo.Sql("INSERT INTO [Database] (InstanceName, DatabaseName, BackupFrequencyFULL) VALUES ('LOCALHOST', @p0, 24)", database);
        using var ann = await Repo.SignIn();
        await ann.Get("Dashboard.aspx");
        string html = await ann.PostBack("btnBackupReport");
        // Removed before the assertion, for the same reason as above.
        Repo.Sql("DELETE FROM [Database] WHERE DatabaseName = @p0", database);
        Assert.Contains(database, html);
    }
}
