// One case for each replicated entity: the caller's entity, the library's event and get-all
// contracts for it, the service interface, and a sample row with a label that the tests change.
using System.Collections;
using AutoMapper;
using dalrimex.Programme.Core.Bus.Replication.Chairs;
using dalrimex.Programme.Core.Bus.Replication.Presentations;
using dalrimex.Programme.Core.Bus.Replication.Rooms;
using dalrimex.Programme.Core.Bus.Replication.Sessions;
using dalrimex.Programme.Core.Bus.Replication.Speakers;
using dalrimex.Programme.Core.Bus.Replication.Tags;
using dalrimex.Programme.Core.Bus.Replication.TagTypes;
using dalrimex.Programme.Core.Bus.Saga;
using dalrimex.Programme.Core.Bus.Saga.Chairs;
using dalrimex.Programme.Core.Bus.Saga.Rooms;
using dalrimex.Programme.Core.Bus.Saga.Sessions;
using dalrimex.Programme.Core.Bus.Saga.Speakers;
using dalrimex.Programme.Core.Bus.Saga.Tags;
using dalrimex.Programme.Core.Domain.Activities;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Tests.Support;

/// <summary>
/// Describes one replicated entity through its contract types, so the saga tests can work on every
/// entity the same way, by reflection.
/// </summary>
public abstract class Case(Type events, Type getAll, Type service)
{
    /// <summary>
    /// One event id for the whole test run, which most samples use; the TagType sample uses its own
    /// id instead.
    /// </summary>
    public static readonly Guid EventId = Guid.NewGuid();

    /// <summary>
    /// Each case pairs a sample factory, which writes the label into one property, with a state
    /// function that reads back "id:label".
    /// </summary>
    public static readonly Case Chair = new Case<Chair>(typeof(ChairEvent), typeof(ChairGetAll),
        typeof(IChairConsumerService),
        (id, label) => new Chair { Id = id, ParticipantId = id, EventId = EventId, SessionId = Guid.NewGuid(), Key = "chair", InternalComment = label, InvitationStatus = ActivityInvitationStatus.Accepted },
        chair => $"{chair.Id}:{chair.InternalComment}");

    public static readonly Case Presentation = new Case<Presentation>(typeof(PresentationEvent), typeof(PresentationGetAll),
        typeof(IPresentationConsumerService),
        (id, label) => new Presentation { Id = id, EventId = EventId, SessionId = Guid.NewGuid(), Key = "talk_01", Title = label },
        presentation => $"{presentation.Id}:{presentation.Title}");

    /// <summary>
    /// Name holds the label and the id, and the state takes the first word, so a label must contain
    /// no space: "synced &lt;id&gt;" gives "&lt;id&gt;:synced".
    /// </summary>
    public static readonly Case Room = new Case<Room>(typeof(RoomEvent), typeof(RoomGetAll),
        typeof(IRoomConsumerService),
        (id, label) => new Room { Id = id, EventId = EventId, Key = "room", Name = $"{label} {id}" },
        room => $"{room.Id}:{room.Name.Split(' ')[0]}");

    public static readonly Case Session = new Case<Session>(typeof(SessionEvent), typeof(SessionGetAll),
        typeof(ISessionConsumerService),
        (id, label) => new Session { Id = id, EventId = EventId, Key = "s-1", Title = label },
        session => $"{session.Id}:{session.Title}");

    public static readonly Case Speaker = new Case<Speaker>(typeof(SpeakerEvent), typeof(SpeakerGetAll),
        typeof(ISpeakerConsumerService),
        (id, label) => new Speaker { Id = id, ParticipantId = id, EventId = EventId, SessionId = Guid.NewGuid(), PresentationId = Guid.NewGuid(), Key = "speaker", InternalComment = label },
        speaker => $"{speaker.Id}:{speaker.InternalComment}");

    /// <summary>
    /// TagTypeId is set to the tag's own id.
    /// </summary>
    public static readonly Case Tag = new Case<Tag>(typeof(TagEvent), typeof(TagGetAll),
        typeof(ITagConsumerService),
        (id, label) => new Tag { Id = id, EventId = EventId, TagTypeId = id, Label = label, BackgroundColor = "#fff", FontColor = "#000", BorderColor = "#000" },
        tag => $"{tag.Id}:{tag.Label}");

    /// <summary>
    /// A tag type's EventId is its own id, so tag types do not share the run-wide EventId.
    /// </summary>
    public static readonly Case TagType = new Case<TagType>(typeof(TagTypeEvent), typeof(TagTypeGetAll),
        typeof(ITagTypeConsumerService),
        (id, label) => new TagType { Id = id, EventId = id, Label = label, Order = 1 },
        tagType => $"{tagType.Id}:{tagType.Label}");

    /// <summary>
    /// The order in which the saga tests go through the entities.
    /// </summary>
    public static readonly Case[] All = [Chair, Presentation, Room, Session, Speaker, Tag, TagType];

    public Type Service => service;

    /// <summary>
    /// A new entity instance with the given id and label, typed as object for reflection.
    /// </summary>
    public abstract object Sample(Guid id, string label);

    /// <summary>
    /// Expects an instance of the case's entity type; it is cast inside.
    /// </summary>
    public abstract string State(object entity);

    /// <summary>
    /// "id:label" of the stored rows with the given ids, or of every stored row when none is given, in order.
    /// </summary>
    public async Task<string[]> Stored(Database database, params Guid[] ids)
    {
        // A fresh context each call, so the rows come from the database and not from a tracked
        // instance.
        await using var context = database.Context();
        // Rows are matched by the "id:" prefix, and the sorted order from the typed query is kept.
        // An id that is not stored matches nothing.
        return (await Stored(context)).Where(row => ids.Length == 0 || ids.Any(id => row.StartsWith($"{id}:"))).ToArray();
    }

    /// <summary>
    /// Every stored row of the entity as "id:label", sorted.
    /// </summary>
    protected abstract Task<string[]> Stored(DbContext context);

    /// <summary>
    /// The library's event of the given kind (Created, Updated, Deleted) for a sample row.
    /// </summary>
    public object Event(IMapper mapper, string kind, Guid id, string label) =>
        Map(mapper, Sample(id, label), events.GetNestedType(kind)!);

    /// <summary>
    /// The library's bulk event of the given kind (BulkCreated, ...) holding an event for each id.
    /// </summary>
    public object BulkEvent(IMapper mapper, string kind, string label, params Guid[] ids) =>
        WithData(events.GetNestedType("Bulk" + kind)!, ids.Select(id => Event(mapper, kind, id, label)));

    /// <summary>
    /// The get-all Response with one Data item per id, each mapped from a sample carrying the given
    /// label.
    /// </summary>
    public object Response(IMapper mapper, string label, params Guid[] ids) =>
        WithData(getAll.GetNestedType("Response")!,
            ids.Select(id => Map(mapper, Sample(id, label), getAll.GetNestedType("Data")!)));

    /// <summary>
    /// Whether the library's get-all-ids response names the event that its list belongs to.
    /// </summary>
    public bool Scoped => getAll.GetNestedType("IdsResponse")!.GetProperty("EventId") != null;

    /// <summary>
    /// The library's get-all-ids response holding the ids, of the samples' event where it names one.
    /// </summary>
    public object IdsResponse(params Guid[] ids)
    {
        // Ids go into Data as boxed Guids, so Data must accept Guid items.
        var response = WithData(getAll.GetNestedType("IdsResponse")!, ids.Cast<object>());
        // The null-conditional call sets EventId only on responses that have the property, so
        // Scoped and this line agree.
        response.GetType().GetProperty("EventId")?.SetValue(response, EventId);
        return response;
    }

    /// <summary>
    /// The source type is the sample's runtime type, so the profile's map from entity to message is
    /// the one used.
    /// </summary>
    private static object Map(IMapper mapper, object sample, Type message) => mapper.Map(sample, sample.GetType(), message);

    /// <summary>
    /// Creates the message with its parameterless constructor and fills its Data list through the
    /// non-generic IList interface.
    /// </summary>
    private static object WithData(Type messageType, IEnumerable<object> items)
    {
        var message = Activator.CreateInstance(messageType)!;
        // Data must already be a non-null list once the constructor has run; nothing here creates
        // it.
        var data = (IList)messageType.GetProperty("Data")!.GetValue(message)!;
        foreach (var item in items)
        {
            // An item of the wrong element type is rejected by the list itself.
            data.Add(item);
        }

        return message;
    }
}

/// <summary>
/// Binds the sample and state functions to the entity type T, so the abstract members can be called
/// on a plain Case.
/// </summary>
public sealed class Case<T>(Type events, Type getAll, Type service, Func<Guid, string, T> sample, Func<T, string> state)
    : Case(events, getAll, service) where T : class
{
    public override object Sample(Guid id, string label) => sample(id, label);

    public override string State(object entity) => state((T)entity);

    /// <summary>
    /// AsNoTracking reads every row of T from the database; the labels are sorted so that results
    /// compare in a fixed order.
    /// </summary>
    protected override async Task<string[]> Stored(DbContext context) =>
        (await context.Set<T>().AsNoTracking().ToListAsync()).Select(state).Order().ToArray();

    /// <summary>
    /// Names the case after its entity type when it is printed.
    /// </summary>
    public override string ToString() => typeof(T).Name;
}
