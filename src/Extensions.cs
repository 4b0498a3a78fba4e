/*
 * Maps six programme enum types to PostgreSQL enum types at two levels: the Npgsql data source
 * builder and the Entity Framework Core options builder. Each level gets the same six enums, with
 * names passed through NpgSqlExtensions.ToSnakeCase.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Configuration;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Clashes;
using dalrimex.Programme.Core.Domain.Numberings;
using dalrimex.Programme.Core.Domain.Sessions;
using dalrimex.Programme.Core.Domain.TagTypes;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;

namespace dalrimex.Programme.Core;

public static class Extensions
{
    /// <summary>
    /// Qualifies each enum at the data source level. It joins the schema and the type name with a
    /// dot before conversion, so the whole qualified name passes through ToSnakeCase.
    /// </summary>
    public static void RegisterProgrammeEnums(this NpgsqlDataSourceBuilder builder, string schema = Constants.Postgres.Schema)
    {
        // When an enum is added or removed here, make the same change in MapProgrammeEnums so that
        // both levels list the same types.
        builder.MapEnum<DatePartUsed>(NpgSqlExtensions.ToSnakeCase(schema + ".DatePartUsed"));
        builder.MapEnum<ActivityInvitationStatus>(NpgSqlExtensions.ToSnakeCase(schema + ".ActivityInvitationStatus"));
        builder.MapEnum<ProgrammeRole>(NpgSqlExtensions.ToSnakeCase(schema + ".ProgrammeRole"));
        builder.MapEnum<ProgrammeEntity>(NpgSqlExtensions.ToSnakeCase(schema + ".ProgrammeEntity"));
        builder.MapEnum<ClashType>(NpgSqlExtensions.ToSnakeCase(schema + ".ClashType"));
        builder.MapEnum<NumberingScope>(NpgSqlExtensions.ToSnakeCase(schema + ".NumberingScope"));
    }

    /// <summary>
    /// Maps the enums for Entity Framework Core. Only the bare type name is converted; the schema
    /// goes in unchanged as a separate argument.
    /// </summary>
    public static void MapProgrammeEnums(this NpgsqlDbContextOptionsBuilder builder, string schema = Constants.Postgres.Schema)
    {
        builder.MapEnum<DatePartUsed>(NpgSqlExtensions.ToSnakeCase("DatePartUsed"), schema);
        builder.MapEnum<ActivityInvitationStatus>(NpgSqlExtensions.ToSnakeCase("ActivityInvitationStatus"), schema);
        builder.MapEnum<ProgrammeRole>(NpgSqlExtensions.ToSnakeCase("ProgrammeRole"), schema);
        builder.MapEnum<ProgrammeEntity>(NpgSqlExtensions.ToSnakeCase("ProgrammeEntity"), schema);
        builder.MapEnum<ClashType>(NpgSqlExtensions.ToSnakeCase("ClashType"), schema);
        builder.MapEnum<NumberingScope>(NpgSqlExtensions.ToSnakeCase("NumberingScope"), schema);
        
    }
}
