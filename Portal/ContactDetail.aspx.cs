/*
 * Loads DBA contact settings from the configuration table and shows them in the page's text boxes
 * and check boxes. GetDBAContactDetails reads the row into the public fields first, then copies
 * each field into its control, showing the stored text "na" as an empty box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class DBAContactDetail : System.Web.UI.Page
{
    public String DBA_Contact_Name;
    public String DBA_Office_Phone;
    public String DBA_Mobile_Phone;
    public String DBA_Home_Phone;
    public String DBA_Contact_Email;
    public String DBA_OnCall_Contact_Email;
    public Int32 DBA_Notification_Flag;
    public Int32 DBA_OnCall_Flag;

    private void GetDBAContactDetails()
    {
        SqlConnection cnAdmin;
        SqlCommand cmADMPopulate;

        String sqlstmtADMPopulate;
        // TOP 1 has no ORDER BY, so if the table holds several rows, which one is returned is not
        // fixed by the query.
        sqlstmtADMPopulate = "SELECT TOP 1 [DBA Contact Name],[DBA Office Phone],[DBA Mobile Phone],[DBA Home Phone],[DBA Contact Email]," +
                            "[DBA Notification Flag],[DBA OnCall Contact Email],[DBA OnCall Flag] FROM [Evolve].[ConfigDBAContactDetail]";

        cnAdmin = new SqlConnection(DataAccess.EvolveConnection());
        cmADMPopulate = new SqlCommand(sqlstmtADMPopulate, cnAdmin);
        cmADMPopulate.CommandType = CommandType.Text;
        cnAdmin.Open();
        SqlDataReader dr = cmADMPopulate.ExecuteReader();

        // TOP 1 makes this loop run at most once; with no rows the fields keep their prior values,
        // null strings and zero flags on a fresh page object.
        while (dr.Read())
        {
            DBA_Contact_Name = dr["DBA Contact Name"].ToString();
            DBA_Office_Phone = dr["DBA Office Phone"].ToString();
            DBA_Mobile_Phone = dr["DBA Mobile Phone"].ToString();
            DBA_Home_Phone = dr["DBA Home Phone"].ToString();
            DBA_Contact_Email = dr["DBA Contact Email"].ToString();
            // Going through ToString means a DBNull becomes an empty string, which Convert.ToInt32
            // rejects with a FormatException.
            DBA_Notification_Flag = Convert.ToInt32(dr["DBA Notification Flag"].ToString());
            DBA_OnCall_Contact_Email = dr["DBA OnCall Contact Email"].ToString();
            DBA_OnCall_Flag = Convert.ToInt32(dr["DBA OnCall Flag"].ToString());
        }
        cmADMPopulate.Dispose();
        cnAdmin.Dispose();

        // "na" marks a value as not set, so a stored "na" shows as an empty box while any other
        // text, such as a phone number, is shown as is.
        if (DBA_Contact_Name == "na")
        { txtDBAContactName.Text = ""; }
        else
        { txtDBAContactName.Text = DBA_Contact_Name; }

        if (DBA_Office_Phone == "na")
        { txtDBAOfficePhone.Text = ""; }
        else
        { txtDBAOfficePhone.Text = DBA_Office_Phone; }

        if ( DBA_Mobile_Phone == "na")
        { txtDBAMobilePhone.Text = ""; }
        else
        { txtDBAMobilePhone.Text = DBA_Mobile_Phone; }

        if ( DBA_Home_Phone == "na")
        { txtDBAHomePhone.Text = ""; }
        else
        { txtDBAHomePhone.Text = DBA_Home_Phone; }

        if (DBA_Contact_Email == "na")
        { txtDBAContactEmail.Text = ""; }
        else
        { txtDBAContactEmail.Text = DBA_Contact_Email; }

        // Only a flag of exactly 1 ticks the box; any other value leaves it as it was, and this
        // code never unticks it.
        if (DBA_Notification_Flag == 1)
        { chkboxDBANotificationFlag.Checked = true; }

        if (DBA_OnCall_Contact_Email == "na")
        { txtDBAOnCallContactEmail.Text = ""; }
        else
        { txtDBAOnCallContactEmail.Text = DBA_OnCall_Contact_Email; }

        if (DBA_OnCall_Flag == 1)
        { chkboxDBAOnCallFlag.Checked = true; }
    
    }
}
