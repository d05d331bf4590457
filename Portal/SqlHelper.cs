/// <summary>
/// Settings shared by the SqlClient commands of the dashboard code.
/// </summary>
public static class SqlHelper
{
    public const int DEFAULT_CMD_TIMEOUT = 30;
}
