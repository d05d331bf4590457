// Stand-in for IIS Windows authentication: asks for Basic credentials and sets User to DOMAIN\user (no password check).
using System;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace WindowsAuthentication
{
    public class WindowsAuthenticationModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.AuthenticateRequest += OnAuthenticateRequest;
        }

        public void Dispose()
        {
        }

        void OnAuthenticateRequest(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            string header = app.Request.Headers["Authorization"];
            if (header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string user = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                int colon = user.IndexOf(':');
                if (colon >= 0)
                    user = user.Substring(0, colon);
                if (user.Length > 0)
                {
                    if (user.IndexOf('\\') < 0)
                        user = "DBA\\" + user;
                    // This stub sets a GenericPrincipal with no roles, so IsInRole is always
                    // false; IIS sets a WindowsPrincipal that carries the account's Windows
                    // groups.
                    app.Context.User = new GenericPrincipal(new GenericIdentity(user, "Basic"), new string[0]);
                    return;
                }
            }
            app.Response.StatusCode = 401;
            app.Response.AddHeader("WWW-Authenticate", "Basic realm=\"DBA\"");
            app.CompleteRequest();
        }
    }
}
