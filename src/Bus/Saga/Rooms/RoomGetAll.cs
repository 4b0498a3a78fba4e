/*
 * Defines the bus messages for listing rooms. IdsCommand is answered by IdsResponse, which holds a
 * list of Guid ids, and Command is answered by Response, which holds full Data rows. Both commands
 * name an event through a nullable EventId, and Command can also carry a Since time. Each record
 * has its own copy constructor, which a with expression uses to build a copy.
 */
using System;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Saga.Rooms;

public static class RoomGetAll
{
    public sealed record IdsCommand : IEventScopedCommand
    {
        public Guid? EventId { get; init; }

        public IdsCommand() : base()
        {
        }
    }

    public sealed record IdsResponse : EntityResponseGetAllBase<Guid>
    {
        /// <summary>
        /// The EventId of the IdsCommand answered; null when the list holds the ids of every event.
        /// </summary>
        public Guid? EventId { get; init; }

        /// <summary>
        /// Used by with expressions: the base constructor copies the inherited members and this
        /// line adds EventId, so the copy still answers the same event.
        /// </summary>
        private IdsResponse(IdsResponse original) : base(original)
        {
            EventId = original.EventId;
        }

        public IdsResponse() : base()
        {
        }
    }

    public sealed record Command : IEventScopedCommand, ISinceFilteredCommand
    {
        public Guid? EventId { get; init; }

        public DateTime? Since { get; init; }

        public Command() : base()
        {
        }
    }

    public sealed record Response : EntityResponseGetAllBase<Data>
    {
        /// <summary>
        /// Declares no members of its own, so all copying is left to the base constructor.
        /// </summary>
        private Response(Response original) : base(original)
        {
        }

        public Response() : base()
        {
        }
    }

    public sealed record Data : IRoom, IKey, IExternalReference, IAuditable
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public string Key { get; set; }
        public string ExternalReference { get; set; }
        public string Name { get; set; }
        public int? Capacity { get; set; }
        public int? Order { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; }
        public DateTime LastModifiedAt { get; set; }

        /// <summary>
        /// Copies all eleven properties one by one. Each is a value type or an immutable string, so
        /// the copy shares no mutable state with the original.
        /// </summary>
        private Data(Data original)
        {
            Id = original.Id;
            EventId = original.EventId;
            Key = original.Key;
            ExternalReference = original.ExternalReference;
            Name = original.Name;
            Capacity = original.Capacity;
            Order = original.Order;
            CreatedBy = original.CreatedBy;
            CreatedAt = original.CreatedAt;
            LastModifiedBy = original.LastModifiedBy;
            LastModifiedAt = original.LastModifiedAt;
        }

        /// <summary>
        /// Starts four of the five text fields as empty strings rather than null.
        /// ExternalReference, Capacity and Order stay null until they are set.
        /// </summary>
        public Data() : base()
        {
            Key = string.Empty;
            Name = string.Empty;
            CreatedBy = string.Empty;
            LastModifiedBy = string.Empty;
        }
    }
}
