using System.Configuration;

/// <summary>
/// Data access helpers the contact detail code calls.
/// </summary>
public static class DataAccess
{
    public static string EvolveConnection()
    {
        return ConfigurationManager.ConnectionStrings["Application_Data"].ConnectionString;
    }
}
