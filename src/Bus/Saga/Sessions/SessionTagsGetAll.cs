/*
 * Defines the bus messages for listing tag links. Command names an event through a nullable
 * EventId and is answered by Response, whose Data rows each pair an Id with a collection of
 * TagIds.
 */
using System;
using System.Collections.Generic;
using dalrimex.Bus.Saga;

namespace dalrimex.Programme.Core.Bus.Saga.Sessions;

public static class SessionTagsGetAll
{
    public sealed record Command : IEventScopedCommand
    {
        public Guid? EventId { get; init; }

        public Command() : base()
        {
        }
    }

    public sealed record Response : EntityResponseGetAllBase<Data>
    {
        private Response(Response original) : base(original)
        {
        }

        public Response() : base()
        {
        }
    }

    public sealed record Data
    {
        public Guid Id { get; set; }
        public IEnumerable<Guid> TagIds { get; set; }

        /// <summary>
        /// Copies the TagIds reference, so a with copy and its original share one collection and
        /// changes to it show in both.
        /// </summary>
        private Data(Data original)
        {
            Id = original.Id;
            TagIds = original.TagIds;
        }

        public Data() : base()
        {
            // Starts with an empty list, so a new instance does not have null TagIds.
            TagIds = new List<Guid>();
        }
    }
}
