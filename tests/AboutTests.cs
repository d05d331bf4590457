/*
 * Signs a user in straight to About.aspx and checks that it returns OK at that path with the
 * header image, the site administration link and a mailto contact link.
 */
using Xunit;

public class AboutTests
{
    [Fact]
    public async Task About_renders_inside_the_master_page_with_its_contact_link()
    {
        using var portal = new PortalClient("DBA\\carl");
        string html = await portal.SignIn("About.aspx");

        Assert.Equal(System.Net.HttpStatusCode.OK, portal.Status);
        Assert.Equal("/About.aspx", portal.Url.AbsolutePath);
        Assert.Contains("Images/HeaderBackGround.jpg", html);
        Assert.Contains("href=\"siteadministration.aspx\"", html);
        Assert.Contains("href=\"mailto:contact@dbportal.example?subject=", html);
    }
}
