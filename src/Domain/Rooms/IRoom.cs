using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Rooms;

/// <summary>
/// Represents a room in which sessions may be scheduled.
/// Rooms are synchronized from an external management source and contain information
/// about location, capacity, and assignment status.
/// </summary>
public interface IRoom : IKey, IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the room identifier.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the event identifier that owns this room.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the room name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the maximum seating capacity of the room.
    /// May be null if not provided from the external source or if the external API does not support capacity data.
    /// </summary>
    int? Capacity { get; set; }

    /// <summary>
    /// Gets or sets the display order when displaying rooms in a table.
    /// </summary>
    int? Order { get; set; }
}
