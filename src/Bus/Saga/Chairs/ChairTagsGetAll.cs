/*
 * Defines the request and reply for reading the tag ids linked to chairs, optionally scoped to one
 * event.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Contracts;

namespace dalrimex.Programme.Core.Bus.Saga.Chairs;

public static class ChairTagsGetAll
{
    public sealed record Command : IEventScopedCommand
    {
        public Guid? EventId { get; init; }
    }

    public sealed record Response : EntityResponseGetAllBase<Data>;

    public sealed record Data
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Starts as an empty list, so an unset value reads as no tags.
        /// </summary>
        public IEnumerable<Guid> TagIds { get; set; } = new List<Guid>();
    }
}
