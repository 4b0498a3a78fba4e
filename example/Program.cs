// A caller's part for rooms and sessions: its entities and DbContext on PostgreSQL, its AutoMapper
// configuration, and the library's consumers on MassTransit's in-memory bus.
// Usage: dotnet run --project example -- "Hall A" "Room 2"
using AutoMapper;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core;
using dalrimex.Programme.Core.Bus.Replication.Rooms;
using dalrimex.Programme.Core.Bus.Replication.Sessions;
using dalrimex.Programme.Core.Domain.Rooms;
using dalrimex.Programme.Core.Domain.Sessions;
using dalrimex.Programme.Core.Persistence;
using MassTransit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

// Without a room name there is nothing to publish, so the program exits with code 1 before it
// touches the database or the bus.
if (args.Length == 0)
{
    Console.Error.WriteLine("Give one or more room names.");
    return 1;
}

// The connection settings come from the PROGRAMME_DB variable or a local default, and the database
// name is always replaced with programme_example.
var connectionString = new NpgsqlConnectionStringBuilder(
    Environment.GetEnvironmentVariable("PROGRAMME_DB") ?? "Host=localhost;Username=postgres;Password=postgres")
{ Database = "programme_example" }.ConnectionString;

// ProgrammeContext is also registered as DbContext, so anything that asks for a DbContext in a
// scope gets that scope's ProgrammeContext.
await using var provider = new ServiceCollection()
    .AddDbContext<ProgrammeContext>(o => o.UseNpgsql(connectionString, n => n.MapProgrammeEnums()))
    .AddScoped<DbContext>(sp => sp.GetRequiredService<ProgrammeContext>())
    .AddAutoMapper(cfg =>
    {
        // Each map turns a message this program publishes into the caller's entity:
        // RoomEvent.Created for the items of a bulk create, RoomEvent.Updated for the rename, and
        // SessionEvent.Created for the session.
        cfg.CreateMap<RoomEvent.Created, Room>();
        cfg.CreateMap<RoomEvent.Updated, Room>();
        cfg.CreateMap<SessionEvent.Created, Session>();
    })
    .AddScoped<SagaBusContext>()
    .AddScoped<IRoomConsumerService, RoomConsumerServiceBase<Room>>()
    .AddScoped<ISessionConsumerService, SessionConsumerServiceBase<Session>>()
    .AddMassTransit(x =>
    {
        // The three consumers match the three message kinds published below, and
        // ConfigureEndpoints gives each one a receive endpoint on the in-memory bus.
        x.AddConsumer<RoomEventConsumerBase.BulkCreated>();
        x.AddConsumer<RoomEventConsumerBase.Updated>();
        x.AddConsumer<SessionEventConsumerBase.Created>();
        x.UsingInMemory((context, cfg) => cfg.ConfigureEndpoints(context));
    })
    .BuildServiceProvider();

// The context is scoped, so it is resolved from a scope of its own. EnsureCreatedAsync creates the
// database and its tables only when the database does not exist yet, and it leaves an existing one
// unchanged.
await using (var scope = provider.CreateAsyncScope())
{
    await scope.ServiceProvider.GetRequiredService<ProgrammeContext>().Database.EnsureCreatedAsync();
}

var bus = provider.GetRequiredService<IBusControl>();
// The bus starts only after the schema exists, so consumers never write before the tables are
// there.
await bus.StartAsync();
// All records of this run share one EventId, and every later query filters on it, so rows left by
// earlier runs in the same database are ignored.
var eventId = Guid.NewGuid();
var now = DateTime.UtcNow;
// Arguments "Hall A" "Room 2" give room-1 "Hall A" with Order 1 and room-2 "Room 2" with Order 2.
var rooms = args.Select((name, i) => new RoomEvent.Created
{
    Id = Guid.NewGuid(), EventId = eventId, Key = $"room-{i + 1}", Name = name, Order = i + 1, CreatedAt = now, LastModifiedAt = now,
}).ToList();

// Publish returns once the message is sent, not once it is consumed, so Until polls the database
// until every room is stored.
await bus.Publish(new RoomEvent.BulkCreated { Data = rooms });
await Until(c => c.Set<Room>().CountAsync(r => r.EventId == eventId).ContinueWith(t => t.Result == rooms.Count));

// The session goes in the first room and starts at 09:00 UTC on the day after the run, for one
// hour.
var session = new SessionEvent.Created
{
    Id = Guid.NewGuid(), EventId = eventId, RoomId = rooms[0].Id, Key = "opening", Title = "Opening session",
    StartDate = now.Date.AddDays(1).AddHours(9), Duration = TimeSpan.FromHours(1), DatePartUsed = DatePartUsed.Date,
    CreatedAt = now, LastModifiedAt = now,
};
// The rooms are already stored before this message is sent.
await bus.Publish(session);
await Until(c => c.Set<Session>().AnyAsync(s => s.Id == session.Id));

// With a single argument the first room and the last room are the same, so the session's own room
// gets renamed.
var last = rooms[^1];
var renamed = last.Name + " (renamed)";
await bus.Publish(new RoomEvent.Updated
{
    Id = last.Id, EventId = eventId, Key = last.Key, Name = renamed, Order = last.Order, CreatedAt = now, LastModifiedAt = now,
});
// The row already exists, so the check waits for the new name as well as the id.
await Until(c => c.Set<Room>().AnyAsync(r => r.Id == last.Id && r.Name == renamed));
// The bus stops before the report, so no consumer is still writing while the rows are read.
await bus.StopAsync();

await using (var scope = provider.CreateAsyncScope())
{
    var context = scope.ServiceProvider.GetRequiredService<ProgrammeContext>();
    foreach (var room in await context.Set<Room>().Where(r => r.EventId == eventId).OrderBy(r => r.Order).ToListAsync())
    {
        Console.WriteLine($"Room {room.Key}: {room.Name}");
    }

    foreach (var stored in await context.Set<Session>().Where(s => s.EventId == eventId).ToListAsync())
    {
        // The room name comes from the local list of published messages, not from the database, so
        // it shows the name from before the rename. The u format prints the start as "yyyy-MM-dd
        // HH:mm:ssZ".
        Console.WriteLine($"Session {stored.Key}: {stored.Title} in {rooms.Single(r => r.Id == stored.RoomId).Name}, {stored.StartDate:u}");
    }
}

return 0;

// Waits until the bus has consumed what was published: the stored rows show it.
async Task Until(Func<DbContext, Task<bool>> stored)
{
    // Polls about every 100 ms for up to 30 seconds, and the delay runs only after a check has
    // failed.
    for (var deadline = DateTime.UtcNow.AddSeconds(30); DateTime.UtcNow < deadline; await Task.Delay(100))
    {
        // Each attempt gets a new scope and context, so no result cached by a previous attempt is
        // reused.
        await using var scope = provider.CreateAsyncScope();
        if (await stored(scope.ServiceProvider.GetRequiredService<ProgrammeContext>()))
        {
            return;
        }
    }

    // The exception is not caught, so a message that is never consumed ends the program.
    throw new TimeoutException("The bus did not consume the message in time.");
}

/// <summary>
/// The caller's room entity; its table comes from RoomConfiguration&lt;Room&gt; in the context
/// below.
/// </summary>
public sealed class Room : IRoom
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public int? Capacity { get; set; }
    public int? Order { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public string LastModifiedBy { get; set; }
    public DateTime LastModifiedAt { get; set; }
}

/// <summary>
/// The caller's session entity; its table comes from SessionConfiguration&lt;Session&gt; in the
/// context below.
/// </summary>
public sealed class Session : ISession
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid? SessionTemplateId { get; set; }
    public Guid? RoomId { get; set; }
    public string? Code { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public SessionStatus Status { get; set; }
    public bool IsPublished { get; set; }
    public DateTime? PublicationDate { get; set; }
    public string? Title { get; set; }
    public int? Order { get; set; }
    public bool IsPrivate { get; set; }
    public string? Description { get; set; }
    public string? OrganizedBy { get; set; }
    public int? ExpectedAudience { get; set; }
    public bool? IsAbstract { get; set; }
    public DatePartUsed? DatePartUsed { get; set; }
    public TimeSpan? Duration { get; set; }
    public bool ShouldApplySessionTemplate { get; set; }
    public string? InternalComment { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
    public string CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public string LastModifiedBy { get; set; }
    public DateTime LastModifiedAt { get; set; }
}

public sealed class ProgrammeContext(DbContextOptions<ProgrammeContext> options) : DbContext(options)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The extension is declared in the model, so creating the database also creates the
        // uuid-ossp extension.
        modelBuilder.HasPostgresExtension("uuid-ossp");
        modelBuilder.ApplyConfiguration(new RoomMapping());
        modelBuilder.ApplyConfiguration(new SessionMapping());
    }

    /// <summary>
    /// These empty subclasses only close the library's generic configurations over this program's
    /// entities.
    /// </summary>
    private sealed class RoomMapping : RoomConfiguration<Room>;

    private sealed class SessionMapping : SessionConfiguration<Session>;
}
