using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Clashes;

/// <summary>
/// Represents a detected clash in the scientific programme.
/// A clash occurs when there is a conflict such as scheduling a participant in two
/// different activities at the same time, or booking a room for multiple sessions simultaneously.
/// </summary>
public interface IClash: IAuditable
{
    /// <summary>
    /// Gets or sets the clash identifier.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the first session involved in the clash.
    /// This is the primary session where the clash is detected.
    /// </summary>
    Guid Session1Id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the second session involved in the clash if any.
    /// May be null if the clash involves only one session.
    /// </summary>
    Guid? Session2Id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the first presentation involved in the clash if any.
    /// </summary>
    Guid? Presentation1Id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the second presentation involved in the clash if any.
    /// </summary>
    Guid? Presentation2Id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the participant (speaker or chair) involved in the clash if any.
    /// </summary>
    Guid? ParticipantId { get; set; }

    /// <summary>
    /// Gets or sets the role type of the first activity involved in the clash if any.
    /// </summary>
    ClashActivityType? Activity1Type { get; set; }

    /// <summary>
    /// Gets or sets the role type of the second activity involved in the clash if any.
    /// </summary>
    ClashActivityType? Activity2Type { get; set; }

    /// <summary>
    /// Gets or sets the type of clash.
    /// </summary>
    ClashType Type { get; set; }

    /// <summary>
    /// Gets or sets the date and time when the clash was resolved.
    /// </summary>
    DateTime? ResolvedDate { get; set; }

    /// <summary>
    /// Gets or sets an internal comment about the clash visible only to administrators.
    /// </summary>
    string? InternalComment { get; set; }

    /// <summary>
    /// Gets or sets an external comment about the clash that may be visible to faculty members.
    /// </summary>
    string? ExternalComment { get; set; }
}
