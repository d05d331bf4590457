/*
 * Holds the Dba sign-in and mail helpers, the shared fixture and the tests for the instance,
 * database, login, verification and mail pages. The fixture runs once per test class that uses it:
 * it adds a notification contact and adds LOCALHOST only if the instance list lacks it. Each test
 * reaches a page through Dba.Admin, fills fields with Set after the response that produced them,
 * and posts with PostBack or Post. It then checks the landing path, the HTML, the re-read form
 * fields, rows in the repository, or .eml files stamped after a recorded time.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Signs in as DBA\ann, the first user registered (Repo.SignIn sees to that) and so the administrator.</summary>
public static class Dba
{
    /// <summary>
    /// The pickup folder the site writes .eml files to; Repo.Mails reads the same path.
    /// </summary>
    public const string MailFolder = "/tmp/dbaportal/mail";

    /// <summary>
    /// Signs in as the administrator and returns the client already on page; the caller disposes
    /// it.
    /// </summary>
    public static async Task<PortalClient> Admin(string page)
    {
        PortalClient portal = await Repo.SignIn();
        await portal.Get(page);
        return portal;
    }

    /// <summary>The .eml files the site wrote since the given time.</summary>
    public static string[] MailsSince(DateTime utc) => Directory.Exists(MailFolder)
        ? Directory.GetFiles(MailFolder, "*.eml").Where(f => File.GetLastWriteTimeUtc(f) >= utc).Select(File.ReadAllText).ToArray()
        : new string[0];
}

/// <summary>A DBA contact flagged for notification (the alert mails need one) and the monitored instance LOCALHOST.</summary>
public sealed class InstancePagesFixture : IAsyncLifetime
{
    /// <summary>
    /// xUnit runs this before the first test of each class that declares the fixture, so every run
    /// adds the contact again through ContactAdd.
    /// </summary>
    public async Task InitializeAsync()
    {
        using var ann = await Dba.Admin("ContactAdd.aspx");
        ann.Set("txtDBAContactName", "Ann Admin");
        ann.Set("txtDBAContactEmail", "dba-team@dba.example");
        // "on" is the value a browser sends for a checked box.
        ann.Set("chkboxDBANotificationFlag", "on");
        await ann.Post("btnAdd");
        await ann.Get("InstanceList.aspx?Where=Total");
        // The closing quote keeps an entry such as LOCALHOST,14331 from counting as LOCALHOST.
        if (!ann.Html.Contains("InstanceName=LOCALHOST\""))
            await InstancePagesTests.AddInstance(ann, "LOCALHOST");
    }

    public Task DisposeAsync() => Task.CompletedTask;
}

public class InstancePagesTests : IClassFixture<InstancePagesFixture>
{
    /// <summary>
    /// The contact address for added instances, which the verification and unlock tests then use.
    /// </summary>
    const string Owner = "owner@dba.example";

    /// <summary>
    /// Each response rebuilds the form fields, so the description and contact fields are set only
    /// after the verify postback has returned the page that carries them.
    /// </summary>
    public static async Task AddInstance(PortalClient portal, string name)
    {
        await portal.Get("AddInstance.aspx");
        portal.Set("txtInstanceName", name);
        await portal.PostBack("btnVerifyInstance");
        portal.Set("txtShortDescription", "test instance " + name);
        portal.Set("txtInstanceContactEMail", Owner);
        await portal.PostBack("btnAddInstance");
    }

    [Fact]
    public async Task InstanceList_lists_the_instances_with_links_to_InstanceDetail()
    {
        using var portal = await Dba.Admin("InstanceList.aspx?Where=Monitored");
        Assert.Contains("Results Found:", portal.Html);
        Assert.Contains("InstanceDetail.aspx?InstanceName=LOCALHOST\"", portal.Html);
        await portal.Get("InstanceList.aspx?Where=NOTMonitored");
        // The NOTMonitored list must not include LOCALHOST.
        Assert.DoesNotContain("InstanceName=LOCALHOST\"", portal.Html);
    }

    [Fact]
    public async Task AddInstance_verifies_adds_and_mails_then_refuses_the_same_instance()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var portal = await Dba.Admin("AddInstance.aspx");
        // Adds a second instance on port 14331; the mail and list checks show the site stores the
        // name upper-cased.
        await AddInstance(portal, "localhost,14331");
        Assert.Equal("/InstanceDetail.aspx", portal.Url.AbsolutePath);
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("New Instance: LOCALHOST,14331"));
        await portal.Get("InstanceList.aspx?Where=Total");
        Assert.Contains("InstanceName=LOCALHOST,14331\"", portal.Html);

        await portal.Get("AddInstance.aspx");
        portal.Set("txtInstanceName", "LOCALHOST,14331");
        await portal.PostBack("btnVerifyInstance");
        // Verifying the same name again is refused; the message is HTML-decoded before comparison.
        Assert.Contains("LOCALHOST,14331 already exists in the repository.", WebUtility.HtmlDecode(portal.Html));
    }

    [Fact]
    public async Task AddInstanceNote_adds_a_note_that_shows_on_InstanceDetail()
    {
        string note = "instance note " + Guid.NewGuid();
        using var portal = await Dba.Admin("AddInstanceNote.aspx?InstanceName=LOCALHOST");
        portal.Set("txtNote", note);
        await portal.PostBack("btnAddNote");
        Assert.Equal("/InstanceDetail.aspx", portal.Url.AbsolutePath);
        Assert.Contains(note, portal.Html);

        // An ampersand in the name is sent as %26 and must come back HTML-encoded on the page.
        Assert.Contains(">R&amp;D<", await portal.Get("AddInstanceNote.aspx?InstanceName=R%26D"));
    }

    [Fact]
    public async Task InstanceSysProcesses_shows_processes_and_locks_and_refreshes_them()
    {
        using var portal = await Dba.Admin("InstanceSysProcesses.aspx?InstanceName=LOCALHOST");
        Assert.Contains(">loginame<", portal.Html);
        Assert.Contains(">lockType<", portal.Html);
        // Both refresh postbacks must keep the grids' column headers.
        await portal.PostBack("btnRefresh");
        Assert.Equal(HttpStatusCode.OK, portal.Status);
        Assert.Contains(">loginame<", portal.Html);
        await portal.PostBack("btnRefreshLocks");
        Assert.Equal(HttpStatusCode.OK, portal.Status);
        Assert.Contains(">lockType<", portal.Html);
    }

    [Fact]
    public async Task AddDatabaseNote_adds_a_note_that_shows_on_DatabaseDetail()
    {
        string note = "database note " + Guid.NewGuid();
        using var portal = await Dba.Admin("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=master");
        // On DatabaseDetail this button opens AddDatabaseNote.aspx, whose own btnAddNote control
        // is resolved from the new HTML by the next postback.
        await portal.PostBack("btnAddNote");
        Assert.Equal("/AddDatabaseNote.aspx", portal.Url.AbsolutePath);
        portal.Set("txtNote", note);
        await portal.PostBack("btnAddNote");
        Assert.Equal("/DatabaseDetail.aspx", portal.Url.AbsolutePath);
        Assert.Contains(note, portal.Html);
    }

    [Fact]
    public async Task DatabaseDetail_updates_the_contact_backup_frequencies_and_flags()
    {
        using var portal = await Dba.Admin("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=model");
        portal.Set("txtPrimaryContactEMail", "model-owner@dba.example");
        portal.Set("txtBackupFrequencyFULL", "24");
        portal.Set("chkIsAudited", "on");
        await portal.PostBack("btnUpdate");
        Assert.Contains("Database Updated Successfully", portal.Html);
        await portal.Get("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=model");
        Assert.Equal("model-owner@dba.example", portal.Field("txtPrimaryContactEMail"));
        Assert.Equal("24", portal.Field("txtBackupFrequencyFULL"));
        // Only checked boxes are read back into the fields, so Field throws here if the flag was
        // not saved.
        Assert.Equal("on", portal.Field("chkIsAudited"));
    }

    [Fact]
    public async Task DatabaseDetail_deletes_the_database_and_mails_the_DBAs()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var portal = await Dba.Admin("DatabaseDetail.aspx?InstanceName=LOCALHOST&DatabaseName=msdb");
        // Deleting msdb sends the client to InstanceDetail, whose HTML must no longer link to it.
        await portal.PostBack("btnDelete");
        Assert.Equal("/InstanceDetail.aspx", portal.Url.AbsolutePath);
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("DBA Alert: msdb Database Deleted"));
        Assert.DoesNotContain("DatabaseName=msdb\"", portal.Html);
    }

    [Fact]
    public async Task DatabaseVerification_a_contact_verifies_the_listed_databases()
    {
        using var portal = await Dba.Admin("DatabaseVerificationAdmin.aspx");
        Assert.Contains("DatabaseVerification.aspx?PrimaryContactEmail=" + Owner, portal.Html);
        await portal.Get("DatabaseVerification.aspx?PrimaryContactEMail=" + Owner);
        // The full name of the first row's checkbox in the grid is read from the page.
        string row = Regex.Match(portal.Html, "name=\"([^\"]*RowLevelCheckBox)\"").Groups[1].Value;
        portal.Set("chkVerify", "on");
        await portal.PostBack("chkVerify");
        // Set after the chkVerify postback, because that response clears and rebuilds the fields.
        portal.Set(row, "on");
        await portal.PostBack("btnSubmitVerification");
        Assert.Equal("/DatabaseVerificationComplete.aspx", portal.Url.AbsolutePath);
        await portal.Get("DatabaseVerification.aspx?PrimaryContactEMail=" + Owner);
        portal.Set("optViewAllOrUnverified", "All");
        // The event target of a radio list item is its control name plus "$" and the item index,
        // so "$1" is the second option.
        await portal.PostBack("optViewAllOrUnverified$1");
        Assert.Contains("Ann Archer", portal.Html);
    }


    /// <summary>Locks the login by bad passwords and writes its LOGIN_SQL row as the status load does, then opens SQLAccountDetail.</summary>
    static async Task<PortalClient> OpenLocked(string login, bool expired = false)
    {
        // Three bad passwords lock the login; for an expired login the loop does not run.
        for (int i = 0; i < 3 && !expired; i++)
            Repo.OnInstance("SELECT 1", login, "wrong");
        // Deletes and then inserts, so repeated calls leave one row; @p1 is isExpired and @p2
        // IsLocked, so expired:true stores isExpired 1 and IsLocked 0.
        Repo.Sql("DELETE FROM LOGIN_SQL WHERE InstanceName = 'LOCALHOST' AND LoginName = @p0 " +
            "INSERT INTO LOGIN_SQL (InstanceName, LoginName, isExpired, IsLocked, LockoutTime, is_policy_checked, is_expiration_checked, default_database_name) VALUES ('LOCALHOST', @p0, @p1, @p2, GETDATE(), 1, 1, 'master')",
            login, expired, !expired);
        PortalClient portal = await Dba.Admin("SQLAccountDetail.aspx?InstanceName=LOCALHOST&LoginName=" + login);
        // The unlock and un-expire mails go to this address.
        portal.Set("txtEMailAddress", Owner);
        return portal;
    }

    [Fact]
    public async Task SQLAccountDetail_unlocks_a_locked_login_each_of_the_three_ways()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var keep = await OpenLocked("app_sales");
        // The instance must refuse the original password before the unlock.
        Assert.Contains("account is currently locked out", Repo.OnInstance("SELECT 1", "app_sales", "Sales#Pass2024").Item2);
        await keep.PostBack("btnUnlockLogin");
        Assert.Equal("/Dashboard.aspx", keep.Url.AbsolutePath);
        // The first unlock, with the default option, must make the original password work again.
        Assert.True(Repo.OnInstance("SELECT 1", "app_sales", "Sales#Pass2024").Item1);

        using var change = await OpenLocked("app_sales");
        change.Set("rdoUnlockType", "1");
        // Option 1 sets a new password, given in txtNewPassword.
        await change.PostBack("rdoUnlockType$1");
        change.Set("txtNewPassword", "Sales#New2025");
        await change.PostBack("btnUnlockLogin");
        Assert.True(Repo.OnInstance("SELECT 1", "app_sales", "Sales#New2025").Item1);

        using var generic = await OpenLocked("app_sales");
        // Option 2 lets the site assign the password and mail it.
        generic.Set("rdoUnlockType", "2");
        await generic.PostBack("rdoUnlockType$2");
        await generic.PostBack("btnUnlockLogin");
        // From this test's mails for the login, reads the word after "SQL Password  : " (two
        // spaces) and drops blanks, the literal "Not" and the option-1 password; Single requires
        // exactly one value to remain.
        string assigned = Dba.MailsSince(since).Where(m => m.Contains("app_sales")).Select(m => Regex.Match(m, "SQL Password  : (\\S+)").Groups[1].Value)
            .Single(p => p is not ("" or "Not" or "Sales#New2025"));
        Assert.NotEqual("P@ssw0rd", assigned);
        // The assigned password logs in only to be told it must be changed.
        Assert.Contains("must be changed", Repo.OnInstance("SELECT 1", "app_sales", assigned).Item2);

        // After the unlocks the login's LOGIN_SQL row is gone.
        Assert.Equal(0, Convert.ToInt32(Repo.Sql("SELECT COUNT(*) FROM LOGIN_SQL WHERE InstanceName = 'LOCALHOST' AND LoginName = 'app_sales'")));
        string[] mails = Dba.MailsSince(since).Where(m => m.Contains("SQL Account Unlocked") && m.Contains("app_sales")).ToArray();
        // One unlock mail for each of the three ways.
        Assert.Equal(3, mails.Length);
        Assert.Contains(mails, m => m.Contains("Sales#New2025"));
        Assert.Contains(mails, m => m.Contains(assigned));
    }

    [Fact]
    public async Task SQLAccountDetail_un_expires_an_expired_login()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var portal = await OpenLocked("report_reader", expired: true);
        await portal.PostBack("btnUnExpireAccount");
        Assert.Equal("/Dashboard.aspx", portal.Url.AbsolutePath);
        // The un-expire removes the login's LOGIN_SQL row.
        Assert.Equal(0, Convert.ToInt32(Repo.Sql("SELECT COUNT(*) FROM LOGIN_SQL WHERE InstanceName = 'LOCALHOST' AND LoginName = 'report_reader'")));
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("SQL Account Un-Expired") && m.Contains("report_reader"));
    }

    [Fact]
    public async Task SendEMail_sends_the_mail_to_the_instance_contacts()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        // The TO, TYPE and Instance query values fill in the form; the subject is checked as
        // filled in.
        using var portal = await Dba.Admin("SendEMail.aspx?TO=" + Owner + "&TYPE=INSTANCE&Instance=LOCALHOST");
        Assert.Equal("DBA Instance EMail - LOCALHOST", portal.Field("txtSubject"));
        portal.Set("chkAllDatabaseContacts", "on");
        // This box posts back automatically, and the To field must then hold the instance contact.
        await portal.PostBack("chkAllDatabaseContacts");
        Assert.Contains(Owner, portal.Field("txtTo"));
        await portal.PostBack("btnSend");
        Assert.Contains("EMail sent successfully.", portal.Html);
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("DBA Instance EMail - LOCALHOST") && m.Contains(Owner));
    }
}
