using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Replication.Rooms
{
    /// <summary>
    /// Message contracts for replicating rooms to other services, grouped as nested records so each
    /// kind has its own message type on the bus.
    /// </summary>
    public static class RoomEvent
    {
        /// <summary>
        /// Carries the full room state, so a consumer can build its copy from this message alone.
        /// </summary>
        public sealed record Created : IRoom
        {
            public Guid Id { get; set; }
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public string? ExternalReference { get; set; }
            public string Name { get; set; } = string.Empty;
            public int? Capacity { get; set; }
            public int? Order { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Carries the whole record rather than the changed fields.
        /// </summary>
        public sealed record Updated : IRoom
        {
            public Guid Id { get; set; }
            public string Key { get; set; } = string.Empty;
            public Guid EventId { get; set; }
            public string? ExternalReference { get; set; }
            public string Name { get; set; } = string.Empty;
            public int? Capacity { get; set; }
            public int? Order { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Only the identifiers are sent.
        /// </summary>
        public sealed record Deleted
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
        }

        public sealed record BulkCreated : IDataMessage<Created>
        {
            public IList<Created> Data { get; set; } = [];
        }

        public sealed record BulkUpdated : IDataMessage<Updated>
        {
            public IList<Updated> Data { get; set; } = [];
        }

        public sealed record BulkDeleted : IDataMessage<Deleted>
        {
            public IList<Deleted> Data { get; set; } = [];
        }
    }
}
