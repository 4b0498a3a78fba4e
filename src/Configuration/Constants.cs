/*
 * Holds the PostgreSQL schema names for programme data and for abstracts.
 */
namespace dalrimex.Programme.Core.Configuration;

public static class Constants
{
    public static class Postgres
    {
        public const string Schema = "programme";
        public const string AbstractSchema = "abstracts";
    }
}
