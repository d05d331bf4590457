using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class TimeZoneSet : System.Web.UI.Page
{
    /// <summary>
    /// Runs on first load only, so the list is built once and keeps its items and selection through
    /// the drop-down's own postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.Title = "Evolve/DBA - TimeZone";

            String cacheValues = DataAccess.GetTimeZoneNames();
            String[] arrTz = cacheValues.Split(',');
            // Each TimeZoneList entry must look like "value_text", for example "5_Eastern" gives
            // value "5" and text "Eastern". An entry without an underscore makes index 1 throw.
            string[] arrtzTotalList = ConfigurationSettings.AppSettings["TimeZoneList"].Split(',');
            for (int i = 0; i < arrtzTotalList.Length; i++)
            {
                string[] timeZoneArr = arrtzTotalList[i].Split('_');
                ListItem newItem = new ListItem(timeZoneArr[1], timeZoneArr[0]);
                // Whether or not its value appears among the names from DataAccess, every
                // configured entry is added once and in config order.
                if (arrTz.Length > 0)
                {
                    bool flag = false;
                    foreach (string tz in arrTz)
                    {
                        if (timeZoneArr[0] == tz)
                        {
                            DDLTimeZone.Items.Add(newItem);
                            flag = true;
                            break;
                        }

                    }
                    if (flag == false)
                        DDLTimeZone.Items.Add(newItem);
                }
                else
                    DDLTimeZone.Items.Add(newItem); 
                
            }
            // Full name and e-mail are looked up by the login name, so they must be keyed the same
            // way as User.Identity.Name.
            lblLogin.Text = User.Identity.Name;
            lblFullName.Text = "<b>Full Name: </b>" + DataAccess.GetFullName(User.Identity.Name);
            lblEMailAddress.Text = "<b>EMail Address: </b>" + DataAccess.GetEmailAddress(User.Identity.Name);
            
        } 
    }
    protected void DDLTimeZone_SelectedIndexChanged(object sender, EventArgs e)
    {
        
    }
}
