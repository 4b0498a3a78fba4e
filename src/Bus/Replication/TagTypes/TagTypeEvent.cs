using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.TagTypes;

namespace dalrimex.Programme.Core.Bus.Replication.TagTypes
{
    /// <summary>
    /// Message contracts for replicating tag types to other services, grouped as nested records so
    /// each kind has its own message type on the bus.
    /// </summary>
    public static class TagTypeEvent
    {
        /// <summary>
        /// Carries the full tag type state, so a consumer can build its copy from this message alone.
        /// </summary>
        public sealed record Created : ITagType
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            public string? ExternalReference { get; set; }
            public string Label { get; set; } = string.Empty;
            public ProgrammeEntity ProgrammeEntity { get; set; }
            public int Order { get; set; }
            public int? Min { get; set; }
            public int? Max { get; set; }
            public ExternalSessionDisplayMode ExternalSessionDisplayMode { get; set; }
            public string CreatedBy { get; set; } = string.Empty;
            public DateTime CreatedAt { get; set; }
            public string LastModifiedBy { get; set; } = string.Empty;
            public DateTime LastModifiedAt { get; set; }
        }

        /// <summary>
        /// Carries the whole record rather than the changed fields.
        /// </summary>
        public sealed record Updated : ITagType
        {
            public Guid Id { get; set; }
            public Guid EventId { get; set; }
            public string? ExternalReference { get; set; }
            public string Label { get; set; } = string.Empty;
            public ProgrammeEntity ProgrammeEntity { get; set; }
            public int Order { get; set; }
            public int? Min { get; set; }
            public int? Max { get; set; }
            public ExternalSessionDisplayMode ExternalSessionDisplayMode { get; set; }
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
