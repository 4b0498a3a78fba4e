// The caller's DbContext over every configuration of the library, and a PostgreSQL database of its
// own for each test class, created and dropped around the class.
using dalrimex.Programme.Core.Persistence;
using dalrimex.Programme.Core.Persistence.Abstracts;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace dalrimex.Programme.Core.Tests.Support;

/// <summary>
/// The model is built from the mapping classes declared below in this assembly.
/// </summary>
public sealed class ProgrammeDbContext(DbContextOptions<ProgrammeDbContext> options) : DbContext(options)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Created together with the schema by EnsureCreatedAsync.
        modelBuilder.HasPostgresExtension("uuid-ossp");
        // Picks up every IEntityTypeConfiguration in this assembly, which means the mapping
        // classes at the end of this file.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(ProgrammeDbContext).Assembly);
    }
}

public sealed class Database : IAsyncLifetime
{
    /// <summary>
    /// The server, without a database; each test class adds a database name of its own.
    /// </summary>
    public static readonly string Server =
        Environment.GetEnvironmentVariable("PROGRAMME_DB") ?? "Host=localhost;Username=postgres;Password=postgres";

    /// <summary>
    /// Each fixture instance gets a database with a new name, so test classes do not share tables.
    /// </summary>
    public Database()
    {
        var builder = new NpgsqlDataSourceBuilder(
            new NpgsqlConnectionStringBuilder(Server) { Database = $"programme_test_{Guid.NewGuid():N}" }.ConnectionString);
        // Enum mappings must be registered before Build; once built, the data source's type
        // mappings are fixed.
        builder.RegisterProgrammeEnums();
        DataSource = builder.Build();
    }

    /// <summary>
    /// Shared by every context and raw command of the fixture; disposed last.
    /// </summary>
    public NpgsqlDataSource DataSource { get; }

    /// <summary>
    /// The EF Core model needs its own enum mapping (MapProgrammeEnums) next to the data source
    /// registration, so that EF Core and the raw commands use the same enum types.
    /// </summary>
    public void Configure(DbContextOptionsBuilder options) => options.UseNpgsql(DataSource, o => o.MapProgrammeEnums());

    /// <summary>
    /// A new, untracked context each call; the caller disposes it.
    /// </summary>
    public ProgrammeDbContext Context()
    {
        var options = new DbContextOptionsBuilder<ProgrammeDbContext>();
        Configure(options);
        return new ProgrammeDbContext(options.Options);
    }

    /// <summary>
    /// Runs before the class's tests and creates the database, the extension and every table from
    /// the model, without migrations.
    /// </summary>
    public async Task InitializeAsync()
    {
        await using var context = Context();
        await context.Database.EnsureCreatedAsync();
    }

    /// <summary>
    /// Drops the database while the data source can still connect, then disposes the data source.
    /// </summary>
    public async Task DisposeAsync()
    {
        await using (var context = Context())
        {
            await context.Database.EnsureDeletedAsync();
        }

        await DataSource.DisposeAsync();
    }
}

/// <summary>
/// Each mapping closes one of the library's generic configurations over the caller's entity type;
/// ApplyConfigurationsFromAssembly finds them even though they are internal.
/// </summary>
internal sealed class ActivityMapping : ActivityConfiguration<Activity>;
internal sealed class InvitableActivityMapping : InvitableActivityConfiguration<InvitableActivity>;
internal sealed class ChairMapping : ChairConfiguration<Chair>;
internal sealed class SpeakerMapping : SpeakerConfiguration<Speaker>;
internal sealed class ConvocationMapping : ConvocationConfiguration<Convocation>;
internal sealed class InvitationReplacementMapping : InvitationReplacementConfiguration<InvitationReplacement>;
internal sealed class AgendaMapping : AgendaConfiguration<Agenda>;
internal sealed class AnomalyMapping : AnomalyConfiguration<Anomaly>;
internal sealed class AnomalySettingsMapping : AnomalySettingsConfiguration<AnomalySettings>;
internal sealed class ClashMapping : ClashConfiguration<Clash>;
internal sealed class ClashSettingsMapping : ClashSettingsConfiguration<ClashSettings>;
internal sealed class FunctionalKeyMapping : FunctionalKeyConfiguration<FunctionalKey>;
internal sealed class NumberingPrefixCounterMapping : NumberingPrefixCounterConfiguration<NumberingPrefixCounter>;
internal sealed class NumberingTagPrefixMapping : NumberingTagPrefixConfiguration<NumberingTagPrefix>;
internal sealed class PresentationMapping : PresentationConfiguration<Presentation>;
internal sealed class ProgrammeOnlineSettingsMapping : ProgrammeOnlineSettingsConfiguration<ProgrammeOnlineSettings>;
internal sealed class RoomMapping : RoomConfiguration<Room>;
internal sealed class SearchFilterMapping : SearchFilterConfiguration<SearchFilter>;
internal sealed class SessionMapping : SessionConfiguration<Session>;
internal sealed class SessionTemplateMapping : SessionTemplateConfiguration<SessionTemplate>;
internal sealed class SettingsMapping : SettingsConfiguration<Settings>;
internal sealed class TagMapping : TagConfiguration<Tag>;
internal sealed class TagGroupMapping : TagGroupConfiguration<TagGroup>;
internal sealed class TagTypeMapping : TagTypeConfiguration<TagType>;
internal sealed class TokenMapping : TokenConfiguration<Token>;
/// <summary>
/// The configurations from the Abstracts namespace; SchemaTests counts their entity types
/// separately from the programme schema.
/// </summary>
internal sealed class AbstractAbstractKeywordMapping : AbstractAbstractKeywordConfiguration<AbstractAbstractKeyword>;
internal sealed class AbstractCategoryMapping : AbstractCategoryConfiguration<AbstractCategory>;
internal sealed class AbstractMapping : AbstractConfiguration<Abstract>;
internal sealed class AbstractKeywordMapping : AbstractKeywordConfiguration<AbstractKeyword>;
internal sealed class AbstractThemeAbstractKeywordMapping : AbstractThemeAbstractKeywordConfiguration<AbstractThemeAbstractKeyword>;
internal sealed class AbstractThemeMapping : AbstractThemeConfiguration<AbstractTheme>;
internal sealed class AbstractTypeMapping : AbstractTypeConfiguration<AbstractType>;
internal sealed class AuthorMapping : AuthorConfiguration<Author>;
internal sealed class CoAuthorMapping : CoAuthorConfiguration<CoAuthor>;
internal sealed class DepositaryMapping : DepositaryConfiguration<Depositary>;
