using System.Web;
using System.Web.UI;

/// <summary>
/// Shows a message as a browser alert on the page being rendered; does nothing outside a page request.
/// </summary>
public static class MessageBox
{
    public static void Show(string text)
    {
        Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
        if (page == null)
            return;
        page.ClientScript.RegisterStartupScript(typeof(MessageBox), "MessageBox" + text,
            "alert(" + HttpUtility.JavaScriptStringEncode(text, true) + ");", true);
    }
}
