/*
 * Defines the message shapes for replicating tag changes: single created, updated and deleted
 * records, plus bulk records that each wrap a list of one of them. Created and Updated carry the
 * same full set of tag and audit properties, while Deleted carries only identifiers.
 */
namespace dalrimex.Programme.Core.Bus.Replication.Tags;

using dalrimex.Bus.Contracts;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Tags;

public static class TagEvent {
  /// <summary>
  /// Holds the complete tag state, so a receiver can build the tag from this record alone without
  /// an earlier copy.
  /// </summary>
  public sealed record Created : ITag, IExternalReference, IAuditable {
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid TagTypeId { get; set; }
    public Guid? TagGroupId { get; set; }
    public string? ExternalReference { get; set; }
    public string Label { get; set; } = string.Empty;
    public int? Order { get; set; }
    public string? BackgroundColor { get; set; }
    public string? FontColor { get; set; }
    public string? BorderColor { get; set; }
    public bool IsConflictOfInterestHidden { get; set; }
    /// <summary>
    /// Although nullable, CreatedBy starts as an empty string, so it is null only when set to null
    /// explicitly; LastModifiedBy behaves the same way.
    /// </summary>
    public string? CreatedBy { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public string? LastModifiedBy { get; set; } = string.Empty;
    public DateTime LastModifiedAt { get; set; }
  }

  public sealed record Updated : ITag, IExternalReference, IAuditable {
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid TagTypeId { get; set; }
    public Guid? TagGroupId { get; set; }
    public string? ExternalReference { get; set; }
    public string Label { get; set; } = string.Empty;
    public int? Order { get; set; }
    public string? BackgroundColor { get; set; }
    public string? FontColor { get; set; }
    public string? BorderColor { get; set; }
    public bool IsConflictOfInterestHidden { get; set; }
    public string? CreatedBy { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public string? LastModifiedBy { get; set; } = string.Empty;
    public DateTime LastModifiedAt { get; set; }
  }

  /// <summary>
  /// Only Id, EventId and TagTypeId are sent, with no label, colours or audit fields.
  /// </summary>
  public sealed record Deleted {
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid TagTypeId { get; set; }
  }

  /// <summary>
  /// Data starts as an empty list, so a bulk message built without setting it holds no items rather
  /// than null.
  /// </summary>
  public sealed record BulkCreated : IDataMessage<Created> {
    public IList<Created> Data { get; set; } = [];
  }

  public sealed record BulkUpdated : IDataMessage<Updated> {
    public IList<Updated> Data { get; set; } = [];
  }

  public sealed record BulkDeleted : IDataMessage<Deleted> {
    public IList<Deleted> Data { get; set; } = [];
  }
}
