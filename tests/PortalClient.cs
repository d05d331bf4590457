/*
 * Acts as a scripted browser for the ASP.NET site. Every request passes through Send, which
 * follows redirects itself and then calls ReadForm to rebuild Fields from the final page; a Set
 * therefore only lasts until the next response, and must come after the Get or PostBack that
 * loaded the page it targets. Post sends a copy of Fields, plus one submit button when named, to
 * the first form's action, while PostBack first fills the ASP.NET __EVENTTARGET and
 * __EVENTARGUMENT fields. Short control IDs are resolved to the full names found in the current
 * HTML, and all parsing is done with regular expressions.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>A browser for the running site: keeps cookies, signs in as DOMAIN\user with Basic, posts a page's form back.</summary>
public sealed class PortalClient : IDisposable
{
    public static readonly Uri Base = new Uri("http://127.0.0.1:8080/");
    /// <summary>
    /// One HttpClient for each client, with its own cookie container, so session cookies persist
    /// from one request to the next.
    /// </summary>
    readonly HttpClient http;
    readonly AuthenticationHeaderValue auth;
    public HttpStatusCode Status { get; private set; }
    public Uri Url { get; private set; } = Base;
    public string Html { get; private set; } = "";
    /// <summary>Every field the last page's form would send: hidden inputs, text, checked boxes, selects, textareas.</summary>
    public Dictionary<string, string> Fields { get; } = new();

    public PortalClient(string user)
    {
        // Automatic redirects are off so Send follows each 3xx itself, attaching the Basic header
        // on every hop and recording the final Url; the three-minute timeout leaves room for long
        // loads.
        http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
        { Timeout = TimeSpan.FromMinutes(3) };
        // The header carries base64 of user + ":x", so a user name sent as DBA\bob is sent as
        // DBA\bob:x.
        auth = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":x")));
    }

    public Task<string> Get(string page) => Send(HttpMethod.Get, new Uri(Base, page), null);

    /// <summary>Gets the page; a user not yet registered lands on TimeZoneSet, picks a zone and comes back.</summary>
    public async Task<string> SignIn(string page)
    {
        await Get(page);
        // A user who is not yet registered gets TimeZoneSet with status 200; the last zone in the
        // list is chosen and posted as an automatic postback.
        if (Url.AbsolutePath.EndsWith("/TimeZoneSet.aspx", StringComparison.OrdinalIgnoreCase) && Status == HttpStatusCode.OK)
        {
            Set("DDLTimeZone", Options("DDLTimeZone").Last().Key);
            await PostBack("DDLTimeZone");
        }
        return Html;
    }

    /// <summary>Sets a field by its full name or by the control ID at the end of it (ctl00$ContentPlaceHolder1$ID).</summary>
    public void Set(string name, string value) => Fields[FieldName(name)] = value;

    /// <summary>Posts the form back as a link button or AutoPostBack control named target would.</summary>
    public Task<string> PostBack(string target, string argument = "")
    {
        // Resolved to the full name, so "btnAddNote" becomes a name such as
        // ctl00$ContentPlaceHolder1$btnAddNote.
        Fields["__EVENTTARGET"] = FieldName(target);
        Fields["__EVENTARGUMENT"] = argument;
        return Post(null);
    }

    /// <summary>Posts the form back, submitted by the button named button (or by no button).</summary>
    public Task<string> Post(string button)
    {
        // A copy, so the button's name and value never stay in Fields.
        var data = new Dictionary<string, string>(Fields);
        if (button != null)
        {
            // The first submit input whose name is button or ends in $button; the exception names
            // the page when there is none.
            Match b = Tags("input").FirstOrDefault(t => Attr(t, "type") == "submit" && Matches(Attr(t, "name"), button))
                ?? throw new InvalidOperationException("no button " + button + " on " + Url);
            data[Attr(b, "name")] = Attr(b, "value") ?? "";
        }
        // First throws when the page has no form.
        Match form = Tags("form").First();
        // Resolved against the current Url after decoding entities such as &amp;; a form without
        // an action posts back to the current path and query.
        var action = new Uri(Url, WebUtility.HtmlDecode(Attr(form, "action") ?? Url.PathAndQuery));
        return Send(HttpMethod.Post, action, new FormUrlEncodedContent(data));
    }

    /// <summary>The options of the select named name: Key is the value, Value the text.</summary>
    public List<KeyValuePair<string, string>> Options(string name)
    {
        // Matches the select by its resolved full name; Singleline lets the options span lines.
        Match select = Regex.Match(Html, "<select[^>]*name=\"" + Regex.Escape(FieldName(name)) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
        return Regex.Matches(select.Groups[1].Value, "<option([^>]*)>(.*?)</option>", RegexOptions.Singleline)
            .Select(o => new KeyValuePair<string, string>(WebUtility.HtmlDecode(Attr(o, "value") ?? ""), WebUtility.HtmlDecode(o.Groups[2].Value))).ToList();
    }

    async Task<string> Send(HttpMethod method, Uri url, HttpContent content)
    {
        // Stops after the response for hop 11, so at most 12 requests are sent; if that twelfth
        // response is still a 3xx, it is left as Status.
        for (int hops = 0; ; hops++)
        {
            // A new request message on every hop, because HttpClient refuses to send the same
            // message twice.
            var request = new HttpRequestMessage(method, url) { Content = content };
            request.Headers.Authorization = auth;
            using HttpResponseMessage response = await http.SendAsync(request);
            Status = response.StatusCode;
            Url = url;
            Html = await response.Content.ReadAsStringAsync();
            // Integer division puts all 3xx codes in one class: 302 / 100 = 3.
            if ((int)Status / 100 != 3 || hops > 10)
                break;
            // Location may be relative, so it is resolved against the URL just requested; each
            // following hop is a GET with no body.
            url = new Uri(url, response.Headers.Location);
            method = HttpMethod.Get;
            content = null;
        }
        // Fields are rebuilt only from the final response.
        ReadForm();
        return Html;
    }

    void ReadForm()
    {
        // Cleared first, so nothing from the previous page is posted again.
        Fields.Clear();
        foreach (Match t in Tags("input"))
        {
            string name = Attr(t, "name"), type = (Attr(t, "type") ?? "text").ToLowerInvariant();
            // Skips what a browser would not send: unnamed inputs, buttons, and unchecked
            // checkboxes or radios.
            if (name == null || type is "submit" or "image" or "button" or "reset" || (type is "checkbox" or "radio" && Attr(t, "checked") == null))
                continue;
            // A checked box or radio with no value attribute sends "on".
            Fields[name] = WebUtility.HtmlDecode(Attr(t, "value") ?? (type is "checkbox" or "radio" ? "on" : ""));
        }
        foreach (Match s in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(s.Groups[2].Value, "<option([^>]*)>", RegexOptions.Singleline);
            // The selected option, or the first when none is marked.
            Match chosen = options.FirstOrDefault(o => Attr(o, "selected") != null) ?? options.FirstOrDefault();
            if (Attr(s, "name") != null && chosen != null)
                Fields[Attr(s, "name")] = WebUtility.HtmlDecode(Attr(chosen, "value") ?? "");
        }
        // Textarea contents are decoded, with any leading line breaks trimmed.
        foreach (Match a in Regex.Matches(Html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            if (Attr(a, "name") != null)
                Fields[Attr(a, "name")] = WebUtility.HtmlDecode(a.Groups[2].Value.TrimStart('\r', '\n'));
    }

    /// <summary>
    /// Searches name="..." attributes and __doPostBack arguments, plain or with &amp;#39;, and
    /// takes the first name equal to name or ending in $name; otherwise name is returned unchanged.
    /// </summary>
    string FieldName(string name) =>
        Regex.Matches(Html, "(?:name=\"|__doPostBack\\((?:'|&#39;))([^\"'&]+)").Select(m => m.Groups[1].Value).FirstOrDefault(n => Matches(n, name)) ?? name;

    /// <summary>
    /// The "$" boundary keeps "Update" from matching "btnUpdate"; the comparison is case-sensitive.
    /// </summary>
    static bool Matches(string fullName, string name) => fullName != null && (fullName == name || fullName.EndsWith("$" + name));

    /// <summary>
    /// Opening tags only, matched without regard to case; group 1 holds the attributes, and \b
    /// keeps "form" from matching "&lt;formview".
    /// </summary>
    IEnumerable<Match> Tags(string tag) => Regex.Matches(Html, "<" + tag + "\\b([^>]*)>", RegexOptions.IgnoreCase);

    /// <summary>
    /// Returns a quoted value, or the name itself for a bare attribute such as checked, or null; an
    /// unquoted value is also read as null.
    /// </summary>
    static string Attr(Match tag, string name)
    {
        Match m = Regex.Match(tag.Groups[1].Value, "(?:^|\\s)" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
        if (m.Success)
            return m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
        return Regex.IsMatch(tag.Groups[1].Value, "\\s" + name + "(\\s|/|$)", RegexOptions.IgnoreCase) ? name : null;
    }

    /// <summary>
    /// Disposes the HttpClient, and the handler with it.
    /// </summary>
    public void Dispose() => http.Dispose();
}
