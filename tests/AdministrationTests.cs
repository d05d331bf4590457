/*
 * Drives the site administration pages through signed-in PortalClient sessions and checks each
 * change by reading it back: from a fresh page load, from a second user's session, or straight
 * from the database through Repo.Sql. Tests that change site-wide settings read the current values
 * first and post them back at the end. Rows the tests insert carry a random Tag suffix, so they
 * can be found and removed without touching other data. The logo upload sends its own multipart
 * request through an HttpClient that carries Basic credentials.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class AdministrationTests
{
    /// <summary>
    /// Eight characters of a new GUID in N format, which has no hyphens, so the slice is all hex;
    /// this makes names and logins unique per run, so asserts and cleanup match only this test's
    /// data.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public async Task Application_name_and_footer_are_saved_and_show_in_the_header_and_footer()
    {
        using var ann = await Repo.SignIn();
        await ann.Get("siteadministration.aspx");
        // The current values are kept so the last four steps can put the shared settings back.
        string name = ann.Field("txtAppName"), footer = ann.Field("txtFooterText"), tag = Tag();
        ann.Set("txtAppName", "Portal " + tag);
        Assert.Contains(">Portal " + tag + "</span>", await ann.PostBack("btnUpdateAppName"));
        ann.Set("txtFooterText", "Footer " + tag);
        await ann.PostBack("btnUpdateFooterText");

        // A separate session as another user proves the values were stored, not just echoed to the
        // session that posted them.
        using var bob = await Repo.SignIn("DBA\\bob");
        Assert.Contains(">Portal " + tag + "</span>", bob.Html);
        Assert.Contains(">Footer " + tag + "</span>", bob.Html);

        ann.Set("txtAppName", name);
        await ann.PostBack("btnUpdateAppName");
        ann.Set("txtFooterText", footer);
        await ann.PostBack("btnUpdateFooterText");
    }

    [Fact]
    public async Task Time_display_name_and_zone_are_each_saved_by_their_own_button()
    {
        using var ann = await Repo.SignIn();
        await ann.Get("siteadministration.aspx");
        string name = ann.Field("txtTime1Display"), zone = ann.Field("DDLTimeZone2"), tag = Tag();
        // The new zone must differ from the current one, so the later read-back can only pass if
        // the save worked.
        string other = ann.Options("DDLTimeZone2").First(o => o.Key != zone && o.Key.Contains('/')).Key;
        ann.Set("txtTime1Display", "Zone " + tag);
        await ann.PostBack("btnUpdateTime2Display1");
        ann.Set("DDLTimeZone2", other);
        await ann.PostBack("btnUpdateTime2TimeZone");

        await ann.Get("siteadministration.aspx");
        Assert.Equal("Zone " + tag, ann.Field("txtTime1Display"));
        Assert.Equal(other, ann.Field("DDLTimeZone2"));

        ann.Set("txtTime1Display", name);
        await ann.PostBack("btnUpdateTime2Display1");
        ann.Set("DDLTimeZone2", zone);
        await ann.PostBack("btnUpdateTime2TimeZone");
    }

    /// <summary>
    /// Every request from this client carries the same fixed Basic credentials for a DBA account,
    /// so requests made outside PortalClient are still signed in.
    /// </summary>
    static HttpClient Http() => new HttpClient { BaseAddress = PortalClient.Base, DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("DBA\\ann:x"))) } };

    /// <summary>Posts the siteadministration form as multipart with the file, as the browser does for the upload.</summary>
    static async Task<string> ChangeLogo(PortalClient ann, byte[] gif)
    {
        // Posting btnChangeLogo first must yield a form with a field ending in $GetLogo, or First
        // throws; that field's full name then addresses both the file part and the upload button.
        await ann.Get("siteadministration.aspx");
        await ann.Post("btnChangeLogo");
        string file = ann.Fields.Keys.First(k => k.EndsWith("$GetLogo"));
        using var form = new MultipartFormDataContent();
        foreach (var f in ann.Fields.Where(f => f.Key != file))
            form.Add(new StringContent(f.Value), f.Key);
        // The button name is the file field's name with its last segment swapped, so both share
        // one prefix; sending it with the value Upload makes the post count as a click on
        // btnUpdateLogo.
        form.Add(new StringContent("Upload"), file.Replace("$GetLogo", "$btnUpdateLogo"));
        form.Add(new ByteArrayContent(gif) { Headers = { ContentType = new MediaTypeHeaderValue("image/gif") } }, file, "logo.gif");
        using var http = Http();
        using var response = await http.PostAsync(ann.Url, form);
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task Logo_is_changed_by_an_upload_to_Image_CompanyLogo_gif()
    {
        using var ann = await Repo.SignIn();
        using var http = Http();
        // The current logo bytes are saved so the last step can upload them again.
        byte[] old = await http.GetByteArrayAsync("Image/CompanyLogo.gif");
        byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAD/AAAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");
        Assert.Contains("Company Logo successfully updated", await ChangeLogo(ann, gif));
        Assert.Equal(gif, await http.GetByteArrayAsync("Image/CompanyLogo.gif"));
        await ChangeLogo(ann, old);
    }

    [Fact]
    public async Task Site_administration_lists_contacts_and_users_with_links_to_their_pages_and_to_the_admin_pages()
    {
        string name = "Contact " + Tag();
        Repo.Sql("INSERT INTO DBAContact (DBAContactName, DBAOfficePhone) VALUES (@p0, '555-0101')", name);
        using var ann = await Repo.SignIn();
        string html = await ann.Get("siteadministration.aspx");
        // The DBAContactID in the link may be any number, since the insert leaves the ID to the
        // database.
        Assert.Matches("ContactDetail\\.aspx\\?DBAContactID=\\d+\">" + Regex.Escape(name) + "<", html);
        // The ampersand appears as &amp; because the query string sits inside an HTML attribute.
        Assert.Contains("UserDetail.aspx?UserDomain=DBA&amp;UserNetworkLogin=ann\">DBA\\ann<", html);
        foreach (string page in new[] { "AddInstance", "LoginPasswordList", "DatabaseVerificationAdmin", "rptServicePack", "ContactAdd" })
            Assert.Contains("href=\"" + page + ".aspx\"", html);
        Repo.Sql("DELETE FROM DBAContact WHERE DBAContactName = @p0", name);
    }

    static async Task<PortalClient> OpenContact(string name, string mail)
    {
        // The on-call address is built in SQL as 'oncall-' plus the notification address, which
        // the mail test expects.
        Repo.Sql("INSERT INTO DBAContact (DBAContactName, DBAContactEMail, DBAOnCallContactEMail) VALUES (@p0, @p1, 'oncall-' + @p1)", name, mail);
        var ann = await Repo.SignIn();
        string html = await ann.Get("siteadministration.aspx");
        // The contact's ID is taken from its link on the admin page, and the name field then
        // confirms the right row was opened.
        await ann.Get("ContactDetail.aspx?DBAContactID=" + Regex.Match(html, "DBAContactID=(\\d+)\">" + Regex.Escape(name) + "<").Groups[1].Value);
        Assert.Equal(name, ann.Field("txtDBAContactName"));
        return ann;
    }

    [Fact]
    public async Task Contact_is_updated_then_deleted_through_ContactDetail()
    {
        string tag = Tag(), name = "Contact " + tag;
        using var ann = await OpenContact(name, tag + "@dba.local");
        ann.Set("txtDBAOfficePhone", "555-" + tag);
        // Saving redirects to siteadministration.aspx, whose list must show the new phone number.
        string html = await ann.PostBack("btnUpdate");
        Assert.Equal("/siteadministration.aspx", ann.Url.AbsolutePath);
        Assert.Contains("555-" + tag, html);

        // The lookahead keeps the name out of the match, so only this contact's ContactDetail URL
        // is passed to Get.
        await ann.Get(Regex.Match(html, "ContactDetail\\.aspx\\?DBAContactID=\\d+(?=\">" + Regex.Escape(name) + "<)").Value);
        html = await ann.PostBack("btnDelete");
        Assert.Equal("/siteadministration.aspx", ann.Url.AbsolutePath);
        Assert.DoesNotContain(name, html);
    }

    [Fact]
    public async Task Contact_test_mails_go_to_the_notification_and_on_call_addresses()
    {
        string tag = Tag(), name = "Contact " + tag;
        using var ann = await OpenContact(name, tag + "@dba.local");
        await ann.PostBack("btnTestNotificationEMail");
        // Single requires exactly one matching mail for the tagged address, which no other run can
        // have produced.
        Assert.Single(Repo.Mails(tag + "@dba.local", "TEST NOTIFICATION MESSAGE"));
        await ann.PostBack("btnTestAlertEM");
        Assert.Single(Repo.Mails("oncall-" + tag + "@dba.local", "TEST ALERT MESSAGE"));
        Repo.Sql("DELETE FROM DBAContact WHERE DBAContactName = @p0", name);
    }

    [Fact]
    public async Task User_admin_flag_and_time_zone_are_changed_through_UserDetail()
    {
        (await Repo.SignIn("DBA\\carl")).Dispose();
        using var ann = await Repo.SignIn();
        const string page = "UserDetail.aspx?UserDomain=DBA&UserNetworkLogin=carl";
        await ann.Get(page);
        Assert.Equal("Carl", Regex.Match(ann.Html, "lblUserFullName\">(\\w+)").Groups[1].Value);
        string zone = ann.Options("DDLTimeZone").First(o => o.Key != ann.Field("DDLTimeZone") && o.Key.Contains('/')).Key;
        ann.Set("isAdministrator", "on");
        await ann.PostBack("isAdministrator");
        ann.Set("DDLTimeZone", zone);
        await ann.PostBack("DDLTimeZone");

        await ann.Get(page);
        Assert.Contains(ann.Fields.Keys, k => k.EndsWith("$isAdministrator"));
        Assert.Equal(zone, ann.Field("DDLTimeZone"));
        // A checked box shows up as a field ending in $isAdministrator; removing it mimics a
        // browser post with the box unchecked, so posting back clears the flag.
        ann.Fields.Remove(ann.Fields.Keys.First(k => k.EndsWith("$isAdministrator")));
        await ann.PostBack("isAdministrator");
        await ann.Get(page);
        Assert.DoesNotContain(ann.Fields.Keys, k => k.EndsWith("$isAdministrator"));

        // A user without the flag may open their own UserDetail page but is sent to
        // AccessDenied.aspx for another account's page.
        using var bob = await Repo.SignIn("DBA\\bob");
        await bob.Get("UserDetail.aspx?UserDomain=DBA&UserNetworkLogin=bob");
        Assert.Equal("/UserDetail.aspx", bob.Url.AbsolutePath);
        await bob.Get(page);
        Assert.Equal("/AccessDenied.aspx", bob.Url.AbsolutePath);
    }

    [Fact]
    public async Task User_is_deleted_through_UserDetail()
    {
        (await Repo.SignIn("DBA\\carl")).Dispose();
        using var ann = await Repo.SignIn();
        await ann.Get("UserDetail.aspx?UserDomain=DBA&UserNetworkLogin=carl");
        string html = await ann.PostBack("btnDelete");
        Assert.Equal(HttpStatusCode.OK, ann.Status);
        // Lower-casing lets the check pass whatever letter case the redirect target uses.
        Assert.Equal("/siteadministration.aspx", ann.Url.AbsolutePath.ToLowerInvariant());
        Assert.DoesNotContain("UserNetworkLogin=carl", html);
    }

    static async Task<PortalClient> AddLogin(string login, string password)
    {
        // The login is added with a fixed description; the open client is returned for the caller
        // to dispose.
        var ann = await Repo.SignIn();
        await ann.Get("LoginPasswordAdd.aspx");
        ann.Set("txtLogin", login);
        ann.Set("txtDescription", "Vault test");
        ann.Set("txtPassword", password);
        await ann.PostBack("btnAddLogin");
        Assert.Equal("/LoginPasswordList.aspx", ann.Url.AbsolutePath);
        return ann;
    }

    [Fact]
    public async Task Vault_password_added_comes_back_decrypted_and_is_stored_encrypted()
    {
        string login = "vault_" + Tag(), password = "Secret-" + Tag();
        using var ann = await AddLogin(login, password);
        await ann.Get("LoginPasswordDetail.aspx?Login=" + login);
        // The detail page shows the password in plain text again, so what is stored must be
        // decryptable.
        Assert.Equal(password, ann.Field("txtPassword"));
        var stored = (byte[])Repo.Sql("SELECT EncryptedPassword FROM LoginPassword WHERE [Login] = @p0", login);
        // Neither a UTF-16 nor an ASCII reading of the stored bytes may contain the password, so
        // it is not kept as plain text in either encoding.
        Assert.DoesNotContain(password, Encoding.Unicode.GetString(stored));
        Assert.DoesNotContain(password, Encoding.ASCII.GetString(stored));
    }

    [Fact]
    public async Task Vault_password_is_updated_then_deleted_through_LoginPasswordDetail()
    {
        string login = "vault_" + Tag(), password = "Changed-" + Tag();
        using var ann = await AddLogin(login, "Secret");
        await ann.Get("LoginPasswordDetail.aspx?Login=" + login);
        ann.Set("txtPassword", password);
        await ann.PostBack("btnUpdate");
        await ann.Get("LoginPasswordDetail.aspx?Login=" + login);
        Assert.Equal(password, ann.Field("txtPassword"));
        await ann.PostBack("btnDelete");
        Assert.Equal("/LoginPasswordList.aspx", ann.Url.AbsolutePath);
        Assert.Equal(0, Convert.ToInt32(Repo.Sql("SELECT COUNT(*) FROM LoginPassword WHERE [Login] = @p0", login)));
    }

    [Fact]
    public async Task Service_pack_report_groups_instances_by_version_and_OS_with_links_to_the_detail_lists()
    {
        string tag = Tag(), instance = "SPTEST" + tag, os = "Test OS " + tag;
        Repo.Sql("INSERT INTO Instance (InstanceName, LoadRepository, DashboardActive, InstanceVersion, InstanceServicePack, InstanceOSVersion) VALUES (@p0, 0, 0, '11.0.2100.60', 'RTM', @p1)", instance, os);
        // The finally block removes the inserted instance even when an assertion throws.
        try
        {
            using var ann = await Repo.SignIn();
            string html = await ann.Get("rptServicePack.aspx");
            Assert.Contains("SQL Server 2012", html);
            Assert.Contains("ServicePackDetailSQL.aspx?InstanceVersion=11.0.2100.60", html);
            string link = Regex.Match(html, "href=\"(ServicePackDetailOS\\.aspx\\?OSVersion=[^\"]*)\">" + Regex.Escape(os) + "<").Groups[1].Value;
            // The href is HTML-encoded in the page, so it is decoded before it is requested.
            html = await ann.Get(WebUtility.HtmlDecode(link));
            Assert.Contains("InstanceDetail.aspx?InstanceName=" + instance, html);
            Assert.Contains(os, html);
        }
        finally
        {
            Repo.Sql("DELETE FROM Instance WHERE InstanceName = @p0", instance);
        }
    }
}
