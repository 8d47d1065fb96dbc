/*
 * Holds shared string constants: the Postgres schema name and a JWT claim key.
 */
namespace solneVik.Permissions.Configuration;

public static class Constants
{
    public static class Postgres
    {
        public const string Schema = "permissions";
    }

    public const string JwtClientId = "client_id";
}
