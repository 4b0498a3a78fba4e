using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Anomalies;

public interface IAnomaly : IAuditable
{
    Guid Id { get; set; }

    /// <summary>
    ///     References the first session involved in the anomaly.
    /// </summary>
    Guid Session1Id { get; set; }

    /// <summary>
    ///     References an additional session involved in the anomaly.
    /// </summary>
    Guid? Session2Id { get; set; }

    /// <summary>
    ///     References the first presentation involved in the anomaly.
    /// </summary>
    Guid? Presentation1Id { get; set; }

    /// <summary>
    ///     References an additional presentation involved in the anomaly.
    /// </summary>
    Guid? Presentation2Id { get; set; }

    /// <summary>
    ///     References an additional participant involved in the anomaly.
    /// </summary>
    Guid? ParticipantId { get; set; }

    /// <summary>
    ///     Defines the type of the anomaly.
    /// </summary>
    AnomalyType Type { get; set; }

    DateTime? ResolvedDate { get; set; }

    string? Comment { get; set; }
}

/// <summary>
/// Session types start at 1, presentation types at 101 and invitation types at 201, so the number
/// alone shows what an anomaly concerns.
/// </summary>
public enum AnomalyType
{
    SessionDuplicateCode = 1,
    SessionDuplicateTitle = 2,
    SessionEmptyTitle = 3,
    SessionEmptyPrimaryTag = 4,
    SessionWithoutChair = 5,
    SessionWithoutPresentation = 6,
    SessionEmptyCode = 7,
    SessionIsDraftAndValidated = 8,
    SessionInvalidLocation = 9,
    SessionInvalidSchedule = 10,
    SessionDiscontinuityInPresentationSchedule = 11,
    PresentationDuplicateCode = 101,
    PresentationDuplicateTitle = 102,
    PresentationEmptyTitle = 103,
    PresentationWithoutSpeaker = 104,
    PresentationEmptyCode = 105,
    PresentationInvalidSchedule = 106,
    InvitationNotInAcceptedStatus = 201
}

/// <summary>
/// No explicit values, so Draft is 0 and each later member follows by declaration order; inserting
/// or reordering members changes their numbers.
/// </summary>
public enum AnomalyStatus
{
    Draft,
    Validated,
    Planned,
    Published
}
