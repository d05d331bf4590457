/*
 * Drives the portal's pages through a signed-in client, filling form fields, sending postbacks and
 * checking the returned HTML with regular expressions. Most tests start from an administrator
 * client, act on the LOCALHOST instance or one of its SQL Agent jobs, then reload a page to
 * confirm the change was stored. Helpers find a job's grid row, follow its JobDetail link and
 * count history outcome cells, so job tests compare counts before and after an action. Some tests
 * also read mails sent since a timestamp, or query the repository directly, to cross-check the
 * page. The last test checks a second, non-administrator user's limits.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The pages served by their precompiled classes: InstanceDetail, ContactAdd, JobDetail, AdvancedSearch,
/// ServicePackDetailSQL and LoginPasswordList.</summary>
public class PrecompiledPagesTests : IClassFixture<InstancePagesFixture>
{
    /// <summary>
    /// Eight hex characters of a fresh GUID make notes, names and logins unique per run, so
    /// assertions are not satisfied by rows left from earlier runs.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>The grid rows of the SQL Agent job on LOCALHOST's InstanceDetail jobs list.</summary>
    static async Task<string> JobRow(PortalClient ann, string job)
    {
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        // The jobs grid is only rendered after the btnViewJobs postback, so the plain Get alone
        // would not contain it.
        await ann.PostBack("btnViewJobs");
        // The lazy match cannot cross a closing </tr>, so it returns only the row whose link text
        // is exactly the job name; with no such row it returns the empty string.
        return Regex.Match(ann.Html, "<tr(?:(?!</tr>).)*?>" + Regex.Escape(job) + "</a>.*?</tr>", RegexOptions.Singleline).Value;
    }

    static async Task<PortalClient> OpenJob(string job)
    {
        var ann = await Dba.Admin("About.aspx");
        string row = await JobRow(ann, job);
        // The href is HTML-encoded in the page (&amp; for &), so it is decoded before being
        // requested; the assertion then checks the detail heading names the job.
        await ann.Get(WebUtility.HtmlDecode(Regex.Match(row, "href=\"(JobDetail\\.aspx\\?[^\"]+)\"").Groups[1].Value));
        Assert.Contains(">" + job + "</span>", ann.Html);
        return ann;
    }

    /// <summary>
    /// Counts cells whose whole text is one of the outcome words, standing in for the number of
    /// history rows; cells with any other content are not counted.
    /// </summary>
    static int HistoryRows(string html) => Regex.Matches(html, "<td[^>]*>(Failed|Succeeded|Retry|Canceled|In-Progress|Unknown)</td>").Count;

    [Fact]
    public async Task InstanceDetail_shows_the_instance_its_drives_databases_jobs_and_notes()
    {
        string note = "note " + Tag();
        using var ann = await Dba.Admin("AddInstanceNote.aspx?InstanceName=LOCALHOST");
        ann.Set("txtNote", note);
        await ann.PostBack("btnAddNote");
        // Adding a note lands back on InstanceDetail, so the following checks run on that page
        // without another Get.
        Assert.Equal("/InstanceDetail.aspx", ann.Url.AbsolutePath);
        Assert.Contains(">LOCALHOST</span>", ann.Html);
        Assert.Contains(note, ann.Html);
        Assert.Contains("InstanceSysProcesses.aspx?InstanceName=LOCALHOST", ann.Html);
        Assert.Contains("SendEMail.aspx?TO=", ann.Html);
        Assert.Contains("AddInstanceNote.aspx?InstanceName=LOCALHOST", ann.Html);
        // A numeric cell must appear inside gvDriveSpaceUsage before its closing table tag, so an
        // empty drives grid fails.
        Assert.Matches("(?s)gvDriveSpaceUsage\"(?:(?!</table>).)*<td[^>]*>[0-9.]+</td>", await ann.PostBack("btnDriveUsage"));
        Assert.Contains("DatabaseDetail.aspx?InstanceName=LOCALHOST&amp;DatabaseName=master\"", await ann.PostBack("btnViewDatabases"));
        Assert.Contains(">Nightly backup - Sales</a>", await ann.PostBack("btnViewJobs"));
    }

    [Fact]
    public async Task InstanceDetail_updates_the_description_and_business_critical_settings()
    {
        string tag = Tag();
        using var ann = await Dba.Admin("InstanceDetail.aspx?InstanceName=LOCALHOST");
        ann.Set("txtShortDescription", "described " + tag);
        ann.Set("chkboxBusinessCritical", "on");
        // The checkbox postback comes before reading ddlBusinessCriticalLevel, since the options
        // are read from the page it returns.
        await ann.PostBack("chkboxBusinessCritical");
        string level = ann.Options("ddlBusinessCriticalLevel").Last().Key;
        ann.Set("ddlBusinessCriticalLevel", level);
        ann.Set("txtBusinessCriticalReason", "reason " + tag);
        await ann.PostBack("lnkUpdate");

        // A fresh Get rereads the stored values rather than what the update postback echoed back.
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        Assert.Equal("described " + tag, ann.Field("txtShortDescription"));
        Assert.Equal("on", ann.Field("chkboxBusinessCritical"));
        Assert.Equal(level, ann.Field("ddlBusinessCriticalLevel"));
        Assert.Equal("reason " + tag, ann.Field("txtBusinessCriticalReason"));
    }

    [Fact]
    public async Task InstanceDetail_deletes_a_note()
    {
        string note = "note " + Tag();
        using var ann = await Dba.Admin("AddInstanceNote.aspx?InstanceName=LOCALHOST");
        ann.Set("txtNote", note);
        await ann.PostBack("btnAddNote");
        // Takes n from the Delete$n postback argument in the note's own row; the tempered match
        // stops at </tr>, so a later row's Delete link is not taken.
        string row = Regex.Match(ann.Html, Regex.Escape(note) + "(?:(?!</tr>).)*?Delete\\$(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        // Sends the GridView1 postback with that argument, as clicking the row's Delete link
        // would.
        await ann.PostBack("GridView1", "Delete$" + row);
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        Assert.DoesNotContain(note, ann.Html);
    }

    [Fact]
    public async Task InstanceDetail_deletes_the_instance_and_mails_the_DBAs()
    {
        // One second back, so a mail stamped almost at this moment is still returned by
        // MailsSince.
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var ann = await Dba.Admin("InstanceList.aspx?Where=Total");
        // LOCALHOST,1433 is added only when missing, so the test can be repeated and always has an
        // instance to delete; the trailing quote stops longer names from matching.
        if (!ann.Html.Contains("InstanceName=LOCALHOST,1433\""))
            await InstancePagesTests.AddInstance(ann, "LOCALHOST,1433");
        await ann.Get("InstanceDetail.aspx?InstanceName=LOCALHOST,1433");
        Assert.Contains(">LOCALHOST,1433</span>", ann.Html);
        await ann.PostBack("btnDelete");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        await ann.Get("InstanceList.aspx?Where=Total");
        Assert.DoesNotContain("InstanceName=LOCALHOST,1433\"", ann.Html);
        // The mail must carry the alert subject and the signed-in administrator's display name.
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("DBA Alert: LOCALHOST,1433 Instance Deleted") && m.Contains("Ann Archer"));
    }

    [Fact]
    public async Task ContactAdd_adds_a_DBA_contact_that_shows_on_site_administration()
    {
        string name = "Contact " + Tag();
        using var ann = await Dba.Admin("ContactAdd.aspx");
        ann.Set("txtDBAContactName", name);
        ann.Set("txtDBAOfficePhone", "555-0199");
        ann.Set("txtDBAContactEmail", "contact@dba.example");
        await ann.Post("btnAdd");
        Assert.Equal("/siteadministration.aspx", ann.Url.AbsolutePath);
        // The link must carry a numeric DBAContactID and exactly the new name as its text.
        Assert.Matches("ContactDetail\\.aspx\\?DBAContactID=\\d+\">" + Regex.Escape(name) + "<", ann.Html);
    }

    [Fact]
    public async Task JobDetail_shows_the_job_its_steps_and_its_history()
    {
        using var ann = await OpenJob("Purge HR audit");
        Assert.Contains("Deletes old rows from the HR audit table.", ann.Html);
        Assert.Contains(ann.Options("ddlStep"), o => o.Value == "1 - Purge audit rows");
        Assert.Matches("<td[^>]*>Failed</td>", ann.Html);
        Assert.Contains("InstanceDetail.aspx?InstanceName=LOCALHOST\"", ann.Html);
    }

    [Fact]
    public async Task JobDetail_restarts_the_job_adding_to_its_history_and_mails_the_DBAs()
    {
        DateTime since = DateTime.UtcNow.AddSeconds(-1);
        using var ann = await OpenJob("Purge HR audit");
        // The count and the detail URL are kept first, because starting the job redirects to the
        // Dashboard.
        int runs = HistoryRows(ann.Html);
        string job = ann.Url.PathAndQuery;
        await ann.Post("btnStartJob");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        Assert.Contains(Dba.MailsSince(since), m => m.Contains("DBA Alert: SQL Job Re-Started") && m.Contains("Purge HR audit"));
        // Polls up to 20 times, 500 ms apart (about ten seconds), stopping once the count differs,
        // since the new history row may appear after the redirect; ann.Html then holds the last
        // page fetched.
        for (int i = 0; i < 20 && HistoryRows(await ann.Get(job)) == runs; i++)
            await Task.Delay(500);
        // Exactly one more run is required; if polling timed out the count still equals runs and
        // this fails.
        Assert.Equal(runs + 1, HistoryRows(ann.Html));
    }

    [Fact]
    public async Task JobDetail_clears_the_job_history()
    {
        using var ann = await OpenJob("Nightly backup - Sales");
        string job = ann.Url.PathAndQuery;
        await ann.PostBack("btnClearHistory");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        Assert.Equal(0, HistoryRows(await ann.Get(job)));
    }

    [Fact]
    public async Task JobDetail_MSDB_OK_resets_the_last_outcome_to_succeeded()
    {
        using var ann = await OpenJob("Purge HR audit");
        await ann.PostBack("BtnMSDB_OK");
        Assert.Equal("/Dashboard.aspx", ann.Url.AbsolutePath);
        // JobRow reloads the InstanceDetail jobs grid, so the outcome is read from the list, not
        // the detail page.
        Assert.Contains(">Succeeded<", await JobRow(ann, "Purge HR audit"));
    }

    static async Task<string> Search(PortalClient portal)
    {
        // The search button's name carries a container prefix ending in $btnSearch, so it is found
        // in the page rather than written out.
        string button = Regex.Match(portal.Html, "name=\"([^\"]*\\$btnSearch)\"").Groups[1].Value;
        // An image input submits click coordinates as name.x and name.y instead of a name=value
        // pair; any coordinates do, here 5 and 5.
        portal.Fields[button + ".x"] = "5";
        portal.Fields[button + ".y"] = "5";
        // No submit field is named, so the coordinate fields alone select the search.
        return await portal.Post(null);
    }

    [Fact]
    public async Task AdvancedSearch_without_criteria_lists_all_and_with_a_criterion_matching_nothing_finds_none()
    {
        using var ann = await Dba.Admin("AdvancedSearch.aspx");
        string html = await Search(ann);
        Assert.Matches("Results Found: [1-9]", html);
        Assert.Contains("InstanceDetail.aspx?InstanceName=LOCALHOST\"", html);

        // The checkbox's postback comes before its text box is filled, as on the page.
        ann.Set("WhereInstanceName1", "on");
        await ann.PostBack("WhereInstanceName1");
        ann.Set("txtInstanceName1", "NoSuchInstance" + Tag());
        html = await Search(ann);
        // A criterion matching nothing must still give 200, not an error page.
        Assert.Equal(HttpStatusCode.OK, ann.Status);
        Assert.Contains("Results Found: 0", html);
        Assert.DoesNotContain("InstanceDetail.aspx?InstanceName=", html);
    }

    [Fact]
    public async Task AdvancedSearch_finds_the_databases_matching_a_name()
    {
        using var ann = await Dba.Admin("AdvancedSearch.aspx");
        ann.Set("optSearchType", "Database");
        // optSearchType$1 is the second radio item's postback target, which switches to database
        // search.
        await ann.PostBack("optSearchType$1");
        ann.Set("WhereDatabaseName", "on");
        await ann.PostBack("WhereDatabaseName");
        // "mode" is a partial name: model contains it and master does not, so the checks show the
        // filter matches substrings.
        ann.Set("txtDatabaseName", "mode");
        string html = await Search(ann);
        Assert.Matches("Results Found: [1-9]", html);
        Assert.Contains("DatabaseDetail.aspx?InstanceName=LOCALHOST&amp;DatabaseName=model\"", html);
        Assert.DoesNotContain("DatabaseName=master\"", html);
    }

    [Fact]
    public async Task AdvancedSearch_database_columns_come_back_and_over_1_GB_lists_exactly_the_databases_over_1000_MB()
    {
        using var ann = await Dba.Admin("AdvancedSearch.aspx");
        ann.Set("optSearchType", "Database");
        await ann.PostBack("optSearchType$1");
        // Finds a SelectList checkbox whose value ends in PrimaryContactEmail; posting its own
        // value as the field ticks it, adding that column to the search.
        var column = Regex.Match(ann.Html, "name=\"([^\"]*\\$SelectList\\$\\d+)\" value=\"([^\"]*PrimaryContactEmail)\"");
        Assert.True(column.Success);
        ann.Fields[column.Groups[1].Value] = column.Groups[2].Value;
        Assert.Matches("Results Found: [1-9]", await Search(ann));

        ann.Set("WhereSizeMB", "on");
        await ann.PostBack("WhereSizeMB");
        ann.Set("ddlDatabaseSizeMB", "> 1000");
        string html = await Search(ann);
        var found = Regex.Matches(html, "DatabaseDetail\\.aspx\\?InstanceName=([^&\"]+)&amp;DatabaseName=([^\"]+)\"");
        // The expected count comes straight from the database, joined to Instance so databases
        // without an instance row are left out.
        int over = Convert.ToInt32(Repo.Sql("SELECT COUNT(*) FROM [Database] d INNER JOIN [Instance] i ON i.InstanceName = d.InstanceName WHERE d.TotalSizeMB > 1000"));
        Assert.Contains("Results Found: " + over, html);
        Assert.Equal(over, found.Count);
        // Each listed database is rechecked against its stored size, so a wrong row cannot hide
        // behind a correct count.
        foreach (Match row in found)
            Assert.True(Convert.ToDecimal(Repo.Sql("SELECT TotalSizeMB FROM [Database] WHERE InstanceName = @p0 AND DatabaseName = @p1", row.Groups[1].Value, row.Groups[2].Value)) > 1000);
    }

    [Fact]
    public async Task ServicePackDetailSQL_lists_the_instances_of_a_version()
    {
        using var ann = await Dba.Admin("InstanceDetail.aspx?InstanceName=LOCALHOST");
        await ann.PostBack("btnViewConfiguration");
        // The version shown in the configuration view is reused as the query value for
        // ServicePackDetailSQL.
        string version = Regex.Match(ann.Html, "lblVersion\"[^>]*>([^<]+)<").Groups[1].Value;
        Assert.NotEqual("", version);
        string html = await ann.Get("ServicePackDetailSQL.aspx?InstanceVersion=" + Uri.EscapeDataString(version));
        Assert.Contains("InstanceDetail.aspx?InstanceName=LOCALHOST\"", html);
        Assert.Contains(">" + version + "<", html);
        Assert.DoesNotContain("InstanceDetail.aspx?InstanceName=", await ann.Get("ServicePackDetailSQL.aspx?InstanceVersion=0.0"));
    }

    [Fact]
    public async Task LoginPasswordList_lists_the_vault_logins_with_their_passwords_and_links_to_the_detail()
    {
        string login = "list_" + Tag(), password = "Pw-" + Tag();
        using var ann = await Dba.Admin("LoginPasswordAdd.aspx");
        ann.Set("txtLogin", login);
        ann.Set("txtDescription", "listed");
        ann.Set("txtPassword", password);
        await ann.PostBack("btnAddLogin");
        string html = await ann.Get("LoginPasswordList.aspx");
        // Login and password are only letters, digits, '_' and '-', so they sit unescaped in the
        // pattern; the password must be in the same row as the login's link.
        Assert.Matches("(?s)href=\"LoginPasswordDetail\\.aspx\\?Login=" + login + "\">" + login + "</a>(?:(?!</tr>).)*>" + password + "<", html);
    }

    [Fact]
    public async Task Non_admin_is_denied_the_vault_and_sees_instance_and_job_read_only()
    {
        using var bob = await Repo.SignIn("DBA\\bob");
        await bob.Get("LoginPasswordList.aspx");
        Assert.Equal("/AccessDenied.aspx", bob.Url.AbsolutePath);
        string html = await bob.Get("InstanceDetail.aspx?InstanceName=LOCALHOST");
        Assert.Contains(">LOCALHOST</span>", html);
        Assert.DoesNotContain("btnDelete", html);
        Assert.DoesNotContain("lnkUpdate", html);
        html = await bob.Get("JobDetail.aspx?InstanceName=LOCALHOST&JobID=8F1C2D3E-4A5B-4C6D-8E7F-9A0B1C2D3E02");
        Assert.Contains(">Purge HR audit</span>", html);
        // The start button is rendered disabled and the MSDB reset button not at all for a
        // non-administrator.
        Assert.Matches("name=\"[^\"]*btnStartJob\"[^>]*disabled", html);
        Assert.DoesNotContain("BtnMSDB_OK", html);
    }
}
