using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;

public partial class AddInstance : System.Web.UI.Page
{
    /// <summary>
    /// No setup on load; the verify and add steps run from the two button click handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
