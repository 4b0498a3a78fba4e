/*
 * Checks the schema that the library's entity configurations build in a PostgreSQL database of the
 * test class's own. Two tests split the model's concrete entity types by schema, fill one instance
 * of each by reflection, save them all in one call and read each back by key through a second
 * context. The other tests insert rows that break a key check constraint or the per-event unique
 * index on search filters and assert which constraint PostgreSQL names, send every member of each
 * programme enum through the data source, and run the key regexes on sample strings.
 */
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Clashes;
using dalrimex.Programme.Core.Domain.Numberings;
using dalrimex.Programme.Core.Domain.SearchFilters;
using dalrimex.Programme.Core.Domain.Sessions;
using dalrimex.Programme.Core.Domain.TagTypes;
using dalrimex.Programme.Core.Persistence;
using dalrimex.Programme.Core.Tests.Support;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.Programme.Core.Tests;

/// <summary>
/// The Database fixture is shared by every test in the class, so rows saved by one test are still
/// there for the next one.
/// </summary>
public sealed class SchemaTests(Database database) : IClassFixture<Database>
{
    /// <summary>
    /// Adding a configuration to the model or dropping one changes the count and fails this test.
    /// </summary>
    [Fact]
    public Task Every_programme_configuration_creates_its_table_and_a_row_round_trips() =>
        RoundTrips(schema => schema == "programme", expected: 23);

    /// <summary>
    /// An entity type with no schema at all also passes this filter, so it is counted here.
    /// </summary>
    [Fact]
    public Task Every_abstracts_configuration_creates_its_table_and_a_row_round_trips() =>
        RoundTrips(schema => schema != "programme", expected: 10);

    /// <summary>
    /// One row of every concrete entity in the schemas, every property set, stored and read back.
    /// </summary>
    private async Task RoundTrips(Func<string?, bool> inSchema, int expected)
    {
        // The writing context keeps its saved instances tracked, so reading back uses a second
        // context.
        await using var context = database.Context();
        // Abstract CLR types are skipped because Filled has to instantiate each type.
        var entityTypes = context.Model.GetEntityTypes().Where(e => !e.ClrType.IsAbstract && inSchema(e.GetSchema())).ToList();
        // The count is checked before any row is written, so a wrong model fails here and not in
        // SaveChangesAsync.
        Assert.Equal(expected, entityTypes.Count);
        // One filled row per type, in the same order as entityTypes, which the Zip below depends
        // on.
        var rows = entityTypes.Select(e => Filled(e.ClrType)).ToList();
        // All rows go in one SaveChangesAsync, so one bad property or column fails the whole
        // batch.
        context.AddRange(rows);
        await context.SaveChangesAsync();

        // A fresh context tracks nothing, so FindAsync has to query the database instead of
        // returning the instance that was just added.
        await using var reader = database.Context();
        foreach (var (entityType, row) in entityTypes.Zip(rows))
        {
            // Key values are read from the row in the key's property order, so composite keys work
            // too, as FindAsync expects.
            var key = entityType.FindPrimaryKey()!.Properties.Select(p => p.PropertyInfo!.GetValue(row)).ToArray();
            Assert.Equal(row, await reader.FindAsync(entityType.ClrType, key));
        }
    }

    /// <summary>
    /// Builds an instance with every writable property set to a fixed value chosen by type, so each
    /// column is written and can be compared after reading back.
    /// </summary>
    private static object Filled(Type type)
    {
        // Needs a public parameterless constructor on every entity type.
        var row = Activator.CreateInstance(type)!;
        foreach (var property in type.GetProperties().Where(p => p.CanWrite))
        {
            // Nullable properties get the value of their underlying type, so an int? column gets
            // 7, not null.
            var valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            // A string gets its own property name (Title gets "Title") and an enum gets its last
            // declared member. Any type not listed must be convertible from the int 7 (int, long,
            // decimal and the like).
            property.SetValue(row, valueType switch
            {
                _ when valueType == typeof(string) => property.Name,
                _ when valueType == typeof(Guid) => Guid.NewGuid(),
                _ when valueType == typeof(DateTime) => Audited.Now.AddDays(1),
                _ when valueType == typeof(TimeSpan) => TimeSpan.FromMinutes(95),
                _ when valueType == typeof(TimeOnly) => new TimeOnly(14, 45),
                _ when valueType == typeof(bool) => true,
                _ when valueType.IsEnum => Enum.GetValues(valueType).GetValue(Enum.GetValues(valueType).Length - 1),
                _ => Convert.ChangeType(7, valueType),
            });
        }

        // Every writable property is set, nullable ones included, so a column that drops or
        // changes a value fails the comparison.
        return row;
    }

    /// <summary>
    /// Both rows are valid apart from the space in Key, so only the key check constraint can refuse
    /// them.
    /// </summary>
    [Fact]
    public async Task A_key_with_a_space_is_refused_by_the_check_constraint()
    {
        // The constraint name comes from the PostgreSQL error, so the test also fails if a
        // different constraint refuses the row.
        await Refused(new Session { Id = Guid.NewGuid(), EventId = Case.EventId, Key = "talk 01" }, "chk_session_key");
        await Refused(new Presentation { Id = Guid.NewGuid(), EventId = Case.EventId, Key = "talk 01", Title = "t" }, "chk_presentation_key");
    }

    /// <summary>
    /// A search filter's scope and name are unique within its event: another event may reuse them.
    /// </summary>
    [Fact]
    public async Task Search_filter_names_are_unique_per_event_and_scope()
    {
        // Two different event ids: the second row has the same scope and name as the first, and
        // its successful save shows that another event may reuse them.
        var (first, second) = (Guid.NewGuid(), Guid.NewGuid());
        await using (var context = database.Context())
        {
            // Both rows are saved in their own context, which is disposed before the conflicting
            // insert.
            context.AddRange(Filter(first), Filter(second));
            await context.SaveChangesAsync();
        }

        // A third row in the first event, with the same scope and name, runs into the unique
        // index.
        await Refused(Filter(first), "IX_SearchFilter_EventId_Scope_Name");

        static SearchFilter Filter(Guid eventId) =>
            new() { Id = Guid.NewGuid(), EventId = eventId, Scope = SearchFilterScope.Session, Name = "Mine", Value = "{}" };
    }

    /// <summary>
    /// Saves the single row in a fresh context and expects EF Core's DbUpdateException to wrap a
    /// PostgresException that names the given constraint.
    /// </summary>
    private async Task Refused(object row, string constraint)
    {
        // A new context for each attempt, so the refused row is never tracked by a context that is
        // used later.
        await using var context = database.Context();
        context.Add(row);
        // EF Core wraps the server error, so the PostgresException is the inner exception.
        var error = await Assert.ThrowsAsync<DbUpdateException>(() => context.SaveChangesAsync());
        Assert.Equal(constraint, Assert.IsType<PostgresException>(error.InnerException).ConstraintName);
    }

    /// <summary>
    /// The data source (RegisterProgrammeEnums) names the types that the model (MapProgrammeEnums)
    /// created, and every member crosses them both ways.
    /// </summary>
    [Fact]
    public async Task Programme_enums_round_trip_as_postgres_enum_types()
    {
        // These go straight through the data source and bypass EF Core, so they test the enum
        // registration on the NpgsqlDataSourceBuilder.
        await RoundTrips<DatePartUsed>("date_part_used");
        await RoundTrips<ActivityInvitationStatus>("activity_invitation_status");
        await RoundTrips<ProgrammeRole>("programme_role");
        await RoundTrips<ProgrammeEntity>("programme_entity");
        await RoundTrips<ClashType>("clash_type");
        await RoundTrips<NumberingScope>("numbering_scope");
    }

    /// <summary>
    /// For each member of T, sends it as a typed parameter and checks that it comes back unchanged
    /// and that PostgreSQL types it as the schema-qualified enum.
    /// </summary>
    private async Task RoundTrips<T>(string typeName) where T : struct, Enum
    {
        foreach (var value in Enum.GetValues<T>())
        {
            // $1 is a positional parameter used twice: once to read the value back and once to ask
            // PostgreSQL for its type name.
            await using var command = database.DataSource.CreateCommand("SELECT $1, pg_typeof($1)::text");
            // An unnamed generic parameter binds to $1, and its CLR type T selects the registered
            // enum mapping.
            command.Parameters.Add(new NpgsqlParameter<T> { TypedValue = value });
            await using var reader = await command.ExecuteReaderAsync();
            Assert.True(await reader.ReadAsync());
            Assert.Equal(value, reader.GetFieldValue<T>(0));
            // pg_typeof returns the type name with its schema, for example programme.clash_type.
            Assert.Equal($"programme.{typeName}", reader.GetString(1));
        }
    }

    [Fact]
    public void Key_rules_accept_letters_digits_underscores_and_hyphens_only()
    {
        // Each entity's pair of regexes: one that validates a key, one that strips the characters
        // a key may not contain.
        foreach (var (keyRegex, replaceRegex) in new[]
                 {
                     (SessionConfiguration.KeyRegex(), SessionConfiguration.KeyReplaceRegex()),
                     (PresentationConfiguration.KeyRegex(), PresentationConfiguration.KeyReplaceRegex()),
                     (FacultyConfiguration.KeyRegex(), FacultyConfiguration.KeyReplaceRegex()),
                 })
        {
            // Mixed case, a digit, an underscore and a hyphen are all accepted.
            Assert.Matches(keyRegex, "Talk_01-a");
            // The empty string matches, so emptiness is not enforced by the regex.
            Assert.Matches(keyRegex, "");
            // A space and a non-ASCII letter are each enough for a key to be refused.
            Assert.DoesNotMatch(keyRegex, "talk 01");
            Assert.DoesNotMatch(keyRegex, "café");
            // Removing every character that is not allowed takes out the space, the dot, the slash
            // and the é: "Talk 0.1-a_b/é" becomes "Talk01-a_b".
            Assert.Equal("Talk01-a_b", replaceRegex.Replace("Talk 0.1-a_b/é", ""));
        }
    }
}
