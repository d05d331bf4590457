/*
 * Orders the run so collections whose name ends in SignInTests come before all others, and their
 * tests by ordinal method name. OrderBy is stable, so other collections keep their given order.
 */
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("SignInFirst", "Portal.Tests")]

/// <summary>Runs SignInTests first, and its tests by name: the first person to register becomes the administrator.</summary>
public class SignInFirst : ITestCollectionOrderer, ITestCaseOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
        collections.OrderBy(c => c.DisplayName.EndsWith(nameof(SignInTests)) ? 0 : 1);

    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase =>
        testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
}

[TestCaseOrderer("SignInFirst", "Portal.Tests")]
public class SignInTests
{
    [Fact]
    public async Task First_sign_in_registers_through_TimeZoneSet_with_the_directory_name_and_mail_and_is_administrator()
    {
        // A bare client is built rather than using Repo.SignIn, because registration itself is
        // under test.
        using var ann = new PortalClient("DBA\\ann");
        await ann.Get("AddBulletin.aspx");
        Assert.Equal("/TimeZoneSet.aspx", ann.Url.AbsolutePath);
        Assert.Contains("Ann Archer", ann.Html);
        Assert.Contains("ann@dba.local", ann.Html);

        // Choosing a time zone and posting back completes registration and returns to the page
        // first requested.
        ann.Set("DDLTimeZone", ann.Options("DDLTimeZone").Last().Key);
        await ann.PostBack("DDLTimeZone");
        Assert.Equal("/AddBulletin.aspx", ann.Url.AbsolutePath);
    }

    [Fact]
    public async Task Person_missing_from_the_directory_is_still_sent_to_TimeZoneSet()
    {
        using var nobody = new PortalClient("DBA\\nobody");
        await nobody.Get("About.aspx");
        Assert.Equal(System.Net.HttpStatusCode.OK, nobody.Status);
        Assert.Equal("/TimeZoneSet.aspx", nobody.Url.AbsolutePath);
    }

    [Fact]
    public async Task Second_person_registers_as_non_administrator_and_gets_AccessDenied_on_AddBulletin()
    {
        using var bob = await Repo.SignIn("DBA\\bob");
        await bob.Get("AddBulletin.aspx");
        Assert.Equal("/AccessDenied.aspx", bob.Url.AbsolutePath);
    }
}
