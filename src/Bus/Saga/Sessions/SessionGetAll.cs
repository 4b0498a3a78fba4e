/*
 * Declares the bus message contracts for listing sessions. IdsCommand and IdsResponse return only
 * session ids. Command and Response return full Data records. Both commands carry an optional
 * EventId through IEventScopedCommand, and Command also carries an optional Since through
 * ISinceFilteredCommand.
 */
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Contracts;
using dalrimex.Programme.Core.Domain.Sessions;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Saga.Sessions;

public static class SessionGetAll
{
    [GenerateOpenApiSchema]
    public sealed record IdsCommand
        : IEventScopedCommand
    {
        public Guid? EventId { get; init; }
    }

    [GenerateOpenApiSchema]
    public sealed record IdsResponse
        : EntityResponseGetAllBase<Guid>
    {
        /// <summary>
        /// The EventId of the IdsCommand answered; null when the list holds the ids of every event.
        /// </summary>
        public Guid? EventId { get; init; }
    }

    /// <summary>
    /// Unlike IdsCommand, a reply to this command has no EventId field, so the requester must keep
    /// the scope it asked for.
    /// </summary>
    [GenerateOpenApiSchema]
    public sealed record Command
        : IEventScopedCommand, ISinceFilteredCommand
    {
        public Guid? EventId { get; init; }
        public DateTime? Since { get; init; }
    }

    [GenerateOpenApiSchema]
    public sealed record Response
        : EntityResponseGetAllBase<Data>;

    /// <summary>
    /// Each entry in Response.Items-style payloads is one of these records, and it satisfies
    /// ISession. Its setters are mutable, unlike the init-only command properties, so a handler can
    /// fill it field by field.
    /// </summary>
    [GenerateOpenApiSchema]
    public sealed record Data : ISession
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Key, CreatedBy and LastModifiedBy start as empty strings, so they are never null after
        /// construction, even when no value is assigned.
        /// </summary>
        public string Key { get; set; } = string.Empty;

        // Event
        public Guid EventId { get; set; }

        public Guid? SessionTemplateId { get; set; }
        public Guid? RoomId { get; set; }

        public string? ExternalReference { get; set; }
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

        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
