// How a caller joins the library to MassTransit's in-memory bus: the library's consumers and consumer
// services, the caller's DbContext and AutoMapper configuration, and a saga that runs the library's
// get-all activities when their responses arrive.
using AutoMapper;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Bus.Replication.Chairs;
using dalrimex.Programme.Core.Bus.Replication.Presentations;
using dalrimex.Programme.Core.Bus.Replication.Rooms;
using dalrimex.Programme.Core.Bus.Replication.Sessions;
using dalrimex.Programme.Core.Bus.Replication.SessionTemplates;
using dalrimex.Programme.Core.Bus.Replication.Speakers;
using dalrimex.Programme.Core.Bus.Replication.Tags;
using dalrimex.Programme.Core.Bus.Replication.TagTypes;
using dalrimex.Programme.Core.Bus.Saga;
using dalrimex.Programme.Core.Bus.Saga.Chairs;
using dalrimex.Programme.Core.Bus.Saga.Presentations;
using dalrimex.Programme.Core.Bus.Saga.Rooms;
using dalrimex.Programme.Core.Bus.Saga.Sessions;
using dalrimex.Programme.Core.Bus.Saga.Speakers;
using dalrimex.Programme.Core.Bus.Saga.Tags;
using dalrimex.Programme.Core.Bus.Saga.TagTypes;
using MassTransit;
using MassTransit.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace dalrimex.Programme.Core.Tests.Support;

/// <summary>
/// The AutoMapper profile that turns sample entity rows into the library's messages and messages
/// back into entities.
/// </summary>
public sealed class ProgrammeProfile : Profile
{
    /// <summary>
    /// For each entity, every nested Created, Updated, Deleted or Data type of its event and
    /// get-all contracts is mapped to and from the entity.
    /// </summary>
    public ProgrammeProfile()
    {
        // Both ways: the tests build the library's messages from sample rows.
        foreach (var (entity, contracts) in new[]
                 {
                     (typeof(Chair), new[] { typeof(ChairEvent), typeof(ChairGetAll) }),
                     (typeof(Presentation), [typeof(PresentationEvent), typeof(PresentationGetAll)]),
                     (typeof(Room), [typeof(RoomEvent), typeof(RoomGetAll)]),
                     (typeof(Session), [typeof(SessionEvent), typeof(SessionGetAll)]),
                     (typeof(Speaker), [typeof(SpeakerEvent), typeof(SpeakerGetAll)]),
                     (typeof(Tag), [typeof(TagEvent), typeof(TagGetAll)]),
                     (typeof(TagType), [typeof(TagTypeEvent), typeof(TagTypeGetAll)]),
                 })
        {
            // Only nested types with those four names are mapped, so wrapper types such as
            // Response, IdsResponse or the bulk events get no map.
            foreach (var message in contracts.SelectMany(c => c.GetNestedTypes())
                         .Where(t => t.Name is "Created" or "Updated" or "Deleted" or "Data"))
            {
                // The message-to-entity direction is what the library's consumers use when they
                // store a message.
                CreateMap(message, entity);
                CreateMap(entity, message);
            }
        }

        // SessionTemplate has no contract pair in the list above, so it gets only a map onto
        // itself.
        CreateMap<SessionTemplate, SessionTemplate>();
    }
}

/// <summary>
/// A saga with a single step: the first get-all response for a correlation id creates the instance,
/// runs the library's activity for that response type and moves to Synced.
/// </summary>
public sealed class SyncStateMachine : MassTransitStateMachine<SagaState>
{
    public SyncStateMachine()
    {
        // CurrentState on SagaState holds the state name.
        InstanceState(x => x.CurrentState);
        // Each response type, full list or ids, gets its own event and activity, fourteen pairs in
        // all.
        Runs<ChairGetAll.Response, ChairGetAllActivityBase>();
        Runs<ChairGetAll.IdsResponse, ChairGetAllIdsActivityBase<Chair>>();
        Runs<PresentationGetAll.Response, PresentationGetAllActivityBase>();
        Runs<PresentationGetAll.IdsResponse, PresentationGetAllIdsActivityBase<Presentation>>();
        Runs<RoomGetAll.Response, RoomGetAllActivityBase>();
        Runs<RoomGetAll.IdsResponse, RoomGetAllIdsActivityBase<Room>>();
        Runs<SessionGetAll.Response, SessionGetAllActivityBase>();
        Runs<SessionGetAll.IdsResponse, SessionGetAllIdsActivityBase<Session>>();
        Runs<SpeakerGetAll.Response, SpeakerGetAllActivityBase>();
        Runs<SpeakerGetAll.IdsResponse, SpeakerGetAllIdsActivityBase<Speaker>>();
        Runs<TagGetAll.Response, TagGetAllActivityBase>();
        Runs<TagGetAll.IdsResponse, TagGetAllIdsActivityBase<Tag>>();
        Runs<TagTypeGetAll.Response, TagTypeGetAllActivityBase>();
        Runs<TagTypeGetAll.IdsResponse, TagTypeGetAllIdsActivityBase<TagType>>();
    }

    /// <summary>
    /// Filled in by the MassTransitStateMachine base constructor, which assigns its public State
    /// properties.
    /// </summary>
    public State Synced { get; private set; } = null!;

    /// <summary>
    /// Registers an event for TResponse and, in the initial state, runs TActivity and then moves to
    /// Synced.
    /// </summary>
    private void Runs<TResponse, TActivity>()
        where TResponse : class
        where TActivity : class, IStateMachineActivity<SagaState, TResponse>
    {
        // The full type name gives each event a distinct name. Correlation reads the message's
        // CorrelationId, so a response published without one cannot be routed to a saga.
        var received = Event<TResponse>(typeof(TResponse).FullName!, e => e.CorrelateById(c => c.CorrelationId!.Value));
        // OfType resolves the activity from the message's container scope, so its dependencies
        // must be registered in BusHost.
        Initially(When(received).Activity(x => x.OfType<TActivity>()).TransitionTo(Synced));
    }
}

/// <summary>
/// Builds the service provider and starts the in-memory bus; the caller owns the provider and
/// disposes it.
/// </summary>
public static class BusHost
{
    /// <summary>
    /// Registers what the library needs from a caller: the DbContext, the mapper, a consumer
    /// service per entity, the consumers and the saga.
    /// </summary>
    public static async Task<ServiceProvider> Start(Database database)
    {
        // Scope validation is on, so a scoped service resolved from the root provider throws
        // rather than being shared.
        var provider = new ServiceCollection()
            .AddDbContext<ProgrammeDbContext>(database.Configure)
            .AddScoped<DbContext>(sp => sp.GetRequiredService<ProgrammeDbContext>())
            .AddAutoMapper(cfg => cfg.AddProfile<ProgrammeProfile>())
            .AddScoped<SagaBusContext>()
            .AddScoped<IChairConsumerService, ChairConsumerServiceBase<Chair>>()
            .AddScoped<IPresentationConsumerService, PresentationConsumerServiceBase<Presentation>>()
            .AddScoped<IRoomConsumerService, RoomConsumerServiceBase<Room>>()
            .AddScoped<ISessionConsumerService, SessionConsumerServiceBase<Session>>()
            .AddScoped<ISpeakerConsumerService, SpeakerConsumerServiceBase<Speaker>>()
            .AddScoped<ITagConsumerService, TagConsumerServiceBase<Tag>>()
            .AddScoped<ITagTypeConsumerService, TagTypeConsumerServiceBase<TagType>>()
            .AddScoped<ISessionTemplateConsumerService, SessionTemplateConsumerServiceBase<SessionTemplate>>()
            .AddMassTransitTestHarness(x =>
            {
                // The first message of a kind waits on query and mapping compilation: no test ends for
                // want of activity before a minute.
                x.SetTestTimeouts(TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
                // Registers every consumer type in the assembly that holds ChairEventConsumerBase.
                x.AddConsumers(typeof(ChairEventConsumerBase).Assembly);
                // Saga instances live in memory only as long as this provider.
                x.AddSagaStateMachine<SyncStateMachine, SagaState>().InMemoryRepository();
            })
            .BuildServiceProvider(true);
        // The harness must be started before anything is published.
        await provider.GetRequiredService<ITestHarness>().Start();
        return provider;
    }

    /// <summary>
    /// Publishes the message and waits until the bus has consumed it, without a fault.
    /// </summary>
    public static async Task<IReceivedMessage> Consume(this ITestHarness harness, object message, Guid? correlationId = null)
    {
        // A message id of its own lets the lookups below find this message among everything the
        // harness has recorded.
        var messageId = NewId.NextGuid();
        // Publishing sends the message to every consumer and saga subscribed to its type.
        await harness.Bus.Publish(message, c =>
        {
            c.MessageId = messageId;
            c.CorrelationId = correlationId;
        });
        // Any waits until a matching message is consumed or the test timeout runs out.
        Assert.True(await harness.Consumed.Any(m => m.Context.MessageId == messageId), $"{message.GetType().Name} not consumed");
        // The received message with this id; its Exception is set when the consumer faulted.
        var consumed = harness.Consumed.Select(m => m.Context.MessageId == messageId).First();
        Assert.Null(consumed.Exception);
        return consumed;
    }
}
