/*
 * Defines message records for abstracts: Created and Updated each carry the same full set of
 * abstract fields and implement IAbstract, while BulkCreated and BulkUpdated wrap lists of them
 * through IDataMessage so several records travel in one message.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Abstracts.Abstracts;

namespace dalrimex.Programme.Core.Bus.Replication.Abstracts.Abstracts;

public static class AbstractEvent
{
    /// <summary>
    /// Number, Title, CreatedBy and LastModifiedBy are required, so object initializers must set
    /// them; the nullable members may be left null.
    /// </summary>
    public sealed record Created : IAbstract
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public required string Number { get; set; }
        public required string Title { get; set; }
        public AbstractStatus Status { get; set; }
        public Guid? CategoryId { get; set; }
        public Guid? TypeId { get; set; }
        public Guid? RedefinitionTypeId { get; set; }
        public Guid? ThemeId { get; set; }
        public string? NewAttributedNumber { get; set; }
        public Guid? DepositaryId { get; set; }
        public string? Url { get; set; }
        public DateTime? EmbargoDate { get; set; }
        public string? ExternalReference { get; set; }
        public required string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public required string LastModifiedBy { get; set; }
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Has the same members as Created; as a separate record type, consumers tell an update from a
    /// creation by type alone, and record equality never matches a Created with equal values.
    /// </summary>
    public sealed record Updated : IAbstract
    {
        public Guid Id { get; set; }
        public Guid EventId { get; set; }
        public required string Number { get; set; }
        public required string Title { get; set; }
        public AbstractStatus Status { get; set; }
        public Guid? CategoryId { get; set; }
        public Guid? TypeId { get; set; }
        public Guid? RedefinitionTypeId { get; set; }
        public Guid? ThemeId { get; set; }
        public string? NewAttributedNumber { get; set; }
        public Guid? DepositaryId { get; set; }
        public string? Url { get; set; }
        public DateTime? EmbargoDate { get; set; }
        public string? ExternalReference { get; set; }
        public required string CreatedBy { get; set; }
        public DateTime CreatedAt { get; set; }
        public required string LastModifiedBy { get; set; }
        public DateTime LastModifiedAt { get; set; }
    }

    public sealed record BulkCreated : IDataMessage<Created>
    {
        /// <summary>
        /// Defaults to an empty list, so a message built without data holds zero items instead of
        /// null.
        /// </summary>
        public IList<Created> Data { get; set; } = [];
    }

    public sealed record BulkUpdated : IDataMessage<Updated>
    {
        public IList<Updated> Data { get; set; } = [];
    }
}
