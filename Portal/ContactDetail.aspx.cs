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

    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
         this.Title = "Evolve/DBA - DBA Contact Detail";
         lblLogin.Text = User.Identity.Name;
         GetDBAContactDetails();

        }
    }
    /// <summary>
    /// Loads the single contact row into the public fields and the form. If the table has no rows,
    /// the fields stay at null and 0, and both boxes stay unchecked.
    /// </summary>
    private void GetDBAContactDetails()
    {
        SqlConnection cnAdmin;
        SqlCommand cmADMPopulate;

        String sqlstmtADMPopulate;
        // TOP 1 means that if several rows exist, only one is read, in no defined order.
        sqlstmtADMPopulate = "SELECT TOP 1 [DBA Contact Name],[DBA Office Phone],[DBA Mobile Phone],[DBA Home Phone],[DBA Contact Email]," +
                            "[DBA Notification Flag],[DBA OnCall Contact Email],[DBA OnCall Flag] FROM [Evolve].[ConfigDBAContactDetail]";

        cnAdmin = new SqlConnection(DataAccess.EvolveConnection());
        cmADMPopulate = new SqlCommand(sqlstmtADMPopulate, cnAdmin);
        cmADMPopulate.CommandType = CommandType.Text;
        cnAdmin.Open();
        SqlDataReader dr = cmADMPopulate.ExecuteReader();

        // With TOP 1 this loop runs at most once. The two flag columns must hold text that parses
        // as an integer, or Convert.ToInt32 throws.
        while (dr.Read())
        {
            DBA_Contact_Name = dr["DBA Contact Name"].ToString();
            DBA_Office_Phone = dr["DBA Office Phone"].ToString();
            DBA_Mobile_Phone = dr["DBA Mobile Phone"].ToString();
            DBA_Home_Phone = dr["DBA Home Phone"].ToString();
            DBA_Contact_Email = dr["DBA Contact Email"].ToString();
            DBA_Notification_Flag = Convert.ToInt32(dr["DBA Notification Flag"].ToString());
            DBA_OnCall_Contact_Email = dr["DBA OnCall Contact Email"].ToString();
            DBA_OnCall_Flag = Convert.ToInt32(dr["DBA OnCall Flag"].ToString());
        }
        cmADMPopulate.Dispose();
        cnAdmin.Dispose();

        // The literal "na" marks a blank field in the table and is shown as an empty box.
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

        // Only the value 1 checks the box; any other number leaves it unchecked.
        if (DBA_Notification_Flag == 1)
        { chkboxDBANotificationFlag.Checked = true; }

        if (DBA_OnCall_Contact_Email == "na")
        { txtDBAOnCallContactEmail.Text = ""; }
        else
        { txtDBAOnCallContactEmail.Text = DBA_OnCall_Contact_Email; }

        if (DBA_OnCall_Flag == 1)
        { chkboxDBAOnCallFlag.Checked = true; }
    
    }
 
    /// <summary>
    /// Writes the form back over the contact row. Empty boxes are saved as empty strings, not as
    /// "na".
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The e-mail validators must pass first. An empty box is not checked by a
        // RegularExpressionValidator, so blank addresses are still saved.
        if (!Page.IsValid)
        { return; }

        SqlConnection cnAdminUpdate;
        SqlCommand cmADMUpdate;

        String sqlstmtADMUpdate;
        string DBA_Contact_Name = DataAccess.RemoveSingleQuotes(txtDBAContactName.Text);
        // Any single quote still left after RemoveSingleQuotes is stripped here, so no stored
        // value contains one.
        DBA_Contact_Name = DBA_Contact_Name.Replace("'", "");

        string DBA_Office_Phone = DataAccess.RemoveSingleQuotes(txtDBAOfficePhone.Text);
        DBA_Office_Phone = DBA_Office_Phone.Replace("'", "");

        string DBA_Mobile_Phone = DataAccess.RemoveSingleQuotes(txtDBAMobilePhone.Text);
        DBA_Mobile_Phone = DBA_Mobile_Phone.Replace("'", "");

        string DBA_Home_Phone = DataAccess.RemoveSingleQuotes(txtDBAHomePhone.Text);
        DBA_Home_Phone = DBA_Home_Phone.Replace("'", "");

        string DBA_Contact_Email = DataAccess.RemoveSingleQuotes(txtDBAContactEmail.Text);
        DBA_Contact_Email = DBA_Contact_Email.Replace("'", "");

        string DBA_OnCall_Contact_Email = DataAccess.RemoveSingleQuotes(txtDBAOnCallContactEmail.Text);
        DBA_OnCall_Contact_Email = DBA_OnCall_Contact_Email.Replace("'", "");

        if (chkboxDBANotificationFlag.Checked == true)
        { DBA_Notification_Flag = 1; }
        else
        { DBA_Notification_Flag = 0; }

        if (chkboxDBAOnCallFlag.Checked == true)
        { DBA_OnCall_Flag = 1; }
        else
        { DBA_OnCall_Flag = 0; }

        // There is no WHERE clause, so every row in the table receives these values. The table is
        // expected to hold one row.
        sqlstmtADMUpdate = "UPDATE [Evolve].[ConfigDBAContactDetail] SET [DBA Contact Name] = @DBA_Contact_Name, [DBA Office Phone] = @DBA_Office_Phone," +
            " [DBA Mobile Phone] = @DBA_Mobile_Phone, [DBA Home Phone] = @DBA_Home_Phone, [DBA Contact Email] = @DBA_Contact_Email," +
            " [DBA Notification Flag] = @DBA_Notification_Flag, [DBA OnCall Contact Email] = @DBA_OnCall_Contact_Email, [DBA OnCall Flag] = @DBA_OnCall_Flag";


        cnAdminUpdate = new SqlConnection(DataAccess.EvolveConnection());
        cmADMUpdate = new SqlCommand(sqlstmtADMUpdate, cnAdminUpdate);
        cmADMUpdate.CommandType = CommandType.Text;
        // The connection is opened before the parameters are added. Execution only needs it to be
        // open by the time ExecuteNonQuery runs.
        cnAdminUpdate.Open();

        cmADMUpdate.Parameters.Add("@DBA_Contact_Name", SqlDbType.VarChar).Value = DBA_Contact_Name;
        cmADMUpdate.Parameters.Add("@DBA_Office_Phone", SqlDbType.VarChar).Value = DBA_Office_Phone;
        cmADMUpdate.Parameters.Add("@DBA_Mobile_Phone", SqlDbType.VarChar).Value = DBA_Mobile_Phone;
        cmADMUpdate.Parameters.Add("@DBA_Home_Phone", SqlDbType.VarChar).Value = DBA_Home_Phone;
        cmADMUpdate.Parameters.Add("@DBA_Contact_Email", SqlDbType.VarChar).Value = DBA_Contact_Email;
        cmADMUpdate.Parameters.Add("@DBA_Notification_Flag", SqlDbType.Int).Value = DBA_Notification_Flag;
        cmADMUpdate.Parameters.Add("@DBA_OnCall_Contact_Email", SqlDbType.VarChar).Value = DBA_OnCall_Contact_Email;
        cmADMUpdate.Parameters.Add("@DBA_OnCall_Flag", SqlDbType.Int).Value = DBA_OnCall_Flag;

        cmADMUpdate.ExecuteNonQuery();
        cmADMUpdate.Dispose();
        cnAdminUpdate.Dispose();

    }
    /// <summary>
    /// Only the form is cleared. The database row changes only when Update is clicked after this.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        txtDBAContactName.Text = "";
        txtDBAOfficePhone.Text = "";
        txtDBAMobilePhone.Text = "";
        txtDBAHomePhone.Text = "";
        txtDBAContactEmail.Text = "";
        chkboxDBANotificationFlag.Checked = false;
        txtDBAOnCallContactEmail.Text = "";
        chkboxDBAOnCallFlag.Checked = false;
    }
    protected void btnTestNotificationEMail_Click(object sender, EventArgs e)
    {

    }
    protected void btnTestAlertEM_Click(object sender, EventArgs e)
    {

    }
}
