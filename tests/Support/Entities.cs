// The caller's concrete entity classes, one for each configuration in src/Persistence and
// src/Persistence/Abstracts. Records, so that a row read back compares equal to the one stored.
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractAbstractKeywords;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractCategories;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractKeywords;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractThemeAbstractKeywords;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractThemes;
using dalrimex.Programme.Core.Domain.Abstracts.AbstractTypes;
using dalrimex.Programme.Core.Domain.Abstracts.Abstracts;
using dalrimex.Programme.Core.Domain.Abstracts.CoAuthors;
using dalrimex.Programme.Core.Domain.Abstracts.Depositaries;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Agendas;
using dalrimex.Programme.Core.Domain.Anomalies;
using dalrimex.Programme.Core.Domain.Chairs;
using dalrimex.Programme.Core.Domain.Clashes;
using dalrimex.Programme.Core.Domain.Convocations;
using dalrimex.Programme.Core.Domain.FunctionalKey;
using dalrimex.Programme.Core.Domain.Numberings;
using dalrimex.Programme.Core.Domain.Presentations;
using dalrimex.Programme.Core.Domain.Rooms;
using dalrimex.Programme.Core.Domain.SearchFilters;
using dalrimex.Programme.Core.Domain.Sessions;
using dalrimex.Programme.Core.Domain.SessionTemplates;
using dalrimex.Programme.Core.Domain.Settings;
using dalrimex.Programme.Core.Domain.Speakers;
using dalrimex.Programme.Core.Domain.TagGroups;
using dalrimex.Programme.Core.Domain.Tags;
using dalrimex.Programme.Core.Domain.TagTypes;
using dalrimex.Programme.Core.Domain.Tokens;
using IAuthor = dalrimex.Programme.Core.Domain.Abstract.Authors.IAuthor;

namespace dalrimex.Programme.Core.Tests.Support;

public abstract record Audited : IAuditable
{
    /// <summary>
    /// A fixed instant rather than a clock reading, so every default CreatedAt and LastModifiedAt
    /// holds the same value across instances and test runs. Being static, this field is not part of
    /// record equality; only the instance properties that copy it are.
    /// </summary>
    public static readonly DateTime Now = new(2026, 5, 4, 9, 30, 0, DateTimeKind.Utc);

    /// <summary>
    /// A non-null default, so an entity can be stored without naming an author. If one record
    /// overrides this value and its copy does not, the two compare unequal.
    /// </summary>
    public string CreatedBy { get; set; } = "test";
    /// <summary>
    /// Every property is settable and feeds the generated GetHashCode. Changing one after the
    /// instance has gone into a hash-based set, or become a dictionary key, changes its hash.
    /// </summary>
    public DateTime CreatedAt { get; set; } = Now;
    public string LastModifiedBy { get; set; } = "test";
    public DateTime LastModifiedAt { get; set; } = Now;
}

/// <summary>
/// The shared shape for participant activities in a session. It is abstract, so only the sealed
/// derived records can be created. The generated EqualityContract compares runtime types, so a
/// Chair and a Convocation with identical field values still compare unequal.
/// </summary>
public abstract record Activity : Audited, IActivity
{
    public Guid Id { get; set; }
    public Guid ParticipantId { get; set; }
    public Guid EventId { get; set; }
    public Guid SessionId { get; set; }
    /// <summary>
    /// Nullable, so an unset order (null) and an order of 0 are different values and never compare
    /// equal.
    /// </summary>
    public int? Order { get; set; }
    public string? InternalComment { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Adds invitation state on top of Activity. Only Chair and Speaker derive from it, not
/// Convocation, so a convocation carries no invitation status or replacement.
/// </summary>
public abstract record InvitableActivity : Activity, IInvitableActivity
{
    public ActivityInvitationStatus InvitationStatus { get; set; }
    public Guid? ReplacementId { get; set; }
    /// <summary>
    /// Three states: null means no answer given, which is distinct from an explicit false.
    /// </summary>
    public bool? ConflictOfInterestAnswer { get; set; }
    public string? ConflictOfInterestDetail { get; set; }
}

/// <summary>
/// Has no members of its own. Equality rests on the inherited Activity and InvitableActivity
/// fields, audit values included, plus the Chair type itself.
/// </summary>
public sealed record Chair : InvitableActivity, IChair;

/// <summary>
/// Same as a chair plus the presentation it belongs to. Two speakers that match in every inherited
/// field but have different PresentationId values compare unequal.
/// </summary>
public sealed record Speaker : InvitableActivity, ISpeaker
{
    public Guid PresentationId { get; set; }
}

public sealed record Convocation : Activity, IConvocation;

/// <summary>
/// Not audited and has no Id of its own. ActivityId is its only Guid, and equality compares it
/// together with the four text fields.
/// </summary>
public sealed record InvitationReplacement : IInvitationReplacement
{
    public Guid ActivityId { get; set; }
    public string Email { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public string? Comment { get; set; }
}

/// <summary>
/// Pairs a participant with a session and has no Id. Two agendas with the same ParticipantId and
/// SessionId and default audit values compare equal.
/// </summary>
public sealed record Agenda : Audited, IAgenda
{
    public Guid ParticipantId { get; set; }
    public Guid SessionId { get; set; }
}

/// <summary>
/// Session1Id is required, while the second session, both presentations and the participant are
/// optional, so an anomaly can name a single session alone. ResolvedDate stays null until it is
/// set.
/// </summary>
public sealed record Anomaly : Audited, IAnomaly
{
    public Guid Id { get; set; }
    public Guid Session1Id { get; set; }
    public Guid? Session2Id { get; set; }
    public Guid? Presentation1Id { get; set; }
    public Guid? Presentation2Id { get; set; }
    public Guid? ParticipantId { get; set; }
    public AnomalyType Type { get; set; }
    public DateTime? ResolvedDate { get; set; }
    public string? Comment { get; set; }
}

/// <summary>
/// Per-event settings for one anomaly type, with no Id. Order here is a non-nullable int, so it
/// defaults to 0 rather than null.
/// </summary>
public sealed record AnomalySettings : Audited, IAnomalySettings
{
    public Guid EventId { get; set; }
    public AnomalyType Type { get; set; }
    public AnomalyStatus Status { get; set; }
    public bool Enabled { get; set; }
    public int Order { get; set; }
}

/// <summary>
/// Same pair shape as Anomaly, plus an optional activity type for each side and separate internal
/// and external comments.
/// </summary>
public sealed record Clash : Audited, IClash
{
    public Guid Id { get; set; }
    public Guid Session1Id { get; set; }
    public Guid? Session2Id { get; set; }
    public Guid? Presentation1Id { get; set; }
    public Guid? Presentation2Id { get; set; }
    public Guid? ParticipantId { get; set; }
    public ClashActivityType? Activity1Type { get; set; }
    public ClashActivityType? Activity2Type { get; set; }
    public ClashType Type { get; set; }
    public DateTime? ResolvedDate { get; set; }
    public string? InternalComment { get; set; }
    public string? ExternalComment { get; set; }
}

public sealed record ClashSettings : Audited, IClashSettings
{
    public Guid EventId { get; set; }
    /// <summary>
    /// TimeOnly, so each interval is a time-of-day value from 00:00 up to just under 24 hours; left
    /// unset, it is midnight.
    /// </summary>
    public TimeOnly FacultyClashDetectionInterval { get; set; }
    public TimeOnly RoomClashDetectionInterval { get; set; }
    public bool IsSpeakerBusySessionTimeSlot { get; set; }
}

/// <summary>
/// Neither audited nor carrying an EventId; it is scoped by OperationId and EntityType. Counter is
/// unsigned, so it cannot hold a negative value and starts at 0.
/// </summary>
public sealed record FunctionalKey : IFunctionalKey
{
    public Guid Id { get; set; }
    public Guid OperationId { get; set; }
    public EntityType EntityType { get; set; }
    public string Prefix { get; set; }
    public uint Counter { get; set; }
}

/// <summary>
/// Same prefix-and-counter shape as FunctionalKey, but scoped by EventId and NumberingScope
/// instead, and also not audited.
/// </summary>
public sealed record NumberingPrefixCounter : INumberingPrefixCounter
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public NumberingScope Scope { get; set; }
    public string Prefix { get; set; }
    public uint Counter { get; set; }
}

/// <summary>
/// Has no Id of its own. It ties a tag within an event to two prefixes, one for sessions and one
/// for presentations.
/// </summary>
public sealed record NumberingTagPrefix : Audited, INumberingTagPrefix
{
    public Guid TagId { get; set; }
    public Guid EventId { get; set; }
    public string SessionPrefix { get; set; }
    public string PresentationPrefix { get; set; }
}

/// <summary>
/// AbstractId is optional, so a presentation need not come from an abstract. StartDate, EndDate and
/// Duration are each nullable and set independently, so nothing in this record keeps them
/// consistent with one another.
/// </summary>
public sealed record Presentation : Audited, IPresentation
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid SessionId { get; set; }
    public Guid? AbstractId { get; set; }
    public string? Code { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public int? Order { get; set; }
    public string Title { get; set; }
    public string? Description { get; set; }
    public TimeSpan? Duration { get; set; }
    public string? InternalComment { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
}

public sealed record ProgrammeOnlineSettings : Audited, IProgrammeOnlineSettings
{
    public Guid EventId { get; set; }
    public string? Field1 { get; set; }
    public string? Field2 { get; set; }
}

public sealed record Room : Audited, IRoom
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public int? Capacity { get; set; }
    public int? Order { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Not audited. Name and Value are plain strings, which the generated equality compares ordinally,
/// so "Room" and "room" differ.
/// </summary>
public sealed record SearchFilter : ISearchFilter
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public SearchFilterScope Scope { get; set; }
    public string Name { get; set; }
    public string Value { get; set; }
}

/// <summary>
/// The widest record here. DatePartUsed is a property named after its own type, which C# allows;
/// inside the record that name refers to the property.
/// </summary>
public sealed record Session : Audited, ISession
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid? SessionTemplateId { get; set; }
    public Guid? RoomId { get; set; }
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
    /// <summary>
    /// A nullable bool, so a session can be left unmarked (null) as well as explicitly true or
    /// false.
    /// </summary>
    public bool? IsAbstract { get; set; }
    public DatePartUsed? DatePartUsed { get; set; }
    public TimeSpan? Duration { get; set; }
    public bool ShouldApplySessionTemplate { get; set; }
    public string? InternalComment { get; set; }
    public string Key { get; set; }
    public string? ExternalReference { get; set; }
}

public sealed record SessionTemplate : Audited, ISessionTemplate
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid? PrimaryTagId { get; set; }
    /// <summary>
    /// Counts are nullable uint: null leaves a count unset, while 0 is a real value that stays
    /// distinct from null.
    /// </summary>
    public uint? PresentationCount { get; set; }
    public TimeSpan? PresentationDuration { get; set; }
    public SessionStatus Status { get; set; }
    public bool IsPublished { get; set; }
    public DateTime? PublicationDate { get; set; }
    public ActivityInvitationStatus ChairInvitationStatus { get; set; }
    public ActivityInvitationStatus SpeakerInvitationStatus { get; set; }
    public TimeOnly? StartHour { get; set; }
    public TimeOnly? EndHour { get; set; }
    public TimeSpan? Duration { get; set; }
    public bool IsPrivate { get; set; }
    public uint? ChairsCount { get; set; }
}

/// <summary>
/// Event-wide settings with no Id. The programme dates are non-nullable, so an unset one stays
/// default(DateTime) rather than null.
/// </summary>
public sealed record Settings : Audited, ISettings
{
    public Guid EventId { get; set; }
    public DateTime ProgrammeStartDate { get; set; }
    public DateTime ProgrammeEndDate { get; set; }
    public TimeOnly SchedulerStartHour { get; set; }
    public TimeOnly SchedulerEndHour { get; set; }
    public bool ShouldDisplayConflictOfInterestQuestion { get; set; }
    public bool ShouldDisplayConflictOfInterestDetailsQuestion { get; set; }
}

public sealed record Tag : Audited, ITag
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid TagTypeId { get; set; }
    public Guid? TagGroupId { get; set; }
    public string Label { get; set; }
    public int? Order { get; set; }
    public string BackgroundColor { get; set; }
    public string FontColor { get; set; }
    public string BorderColor { get; set; }
    public bool IsConflictOfInterestHidden { get; set; }
    public string? ExternalReference { get; set; }
}

public sealed record TagGroup : Audited, ITagGroup
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid TagTypeId { get; set; }
    public string Label { get; set; }
    public int? Order { get; set; }
}

public sealed record TagType : Audited, ITagType
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Label { get; set; }
    public ProgrammeEntity ProgrammeEntity { get; set; }
    public int Order { get; set; }
    public int? Min { get; set; }
    public int? Max { get; set; }
    public ExternalSessionDisplayMode ExternalSessionDisplayMode { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Not audited. It keeps its own CreatedAt and UpdatedAt, which, unlike Audited's, have no default
/// and start as DateTime.MinValue until set.
/// </summary>
public sealed record Token : IToken
{
    public Guid Id { get; set; }
    public TokenEntityType EntityType { get; set; }
    public Guid SessionId { get; set; }
    public DateTime ExpireAt { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}

/// <summary>
/// A link between an abstract and a keyword, with no Id. Two links with the same Guid pair and
/// default audit values compare equal.
/// </summary>
public sealed record AbstractAbstractKeyword : Audited, IAbstractAbstractKeyword
{
    public Guid AbstractId { get; set; }
    public Guid KeywordId { get; set; }
}

public sealed record AbstractCategory : Audited, IAbstractCategory
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Number is required text, while NewAttributedNumber is optional. CategoryId, TypeId, ThemeId,
/// RedefinitionTypeId and DepositaryId are each nullable, so an abstract can exist with none of
/// them set.
/// </summary>
public sealed record Abstract : Audited, IAbstract
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Number { get; set; }
    public string Title { get; set; }
    public AbstractStatus Status { get; set; }
    public Guid? CategoryId { get; set; }
    public Guid? TypeId { get; set; }
    public Guid? ThemeId { get; set; }
    public Guid? RedefinitionTypeId { get; set; }
    public string? NewAttributedNumber { get; set; }
    public Guid? DepositaryId { get; set; }
    public string? Url { get; set; }
    public DateTime? EmbargoDate { get; set; }
    public string? ExternalReference { get; set; }
}

public sealed record AbstractKeyword : Audited, IAbstractKeyword
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Same shape as AbstractAbstractKeyword, but linking a theme to a keyword.
/// </summary>
public sealed record AbstractThemeAbstractKeyword : Audited, IAbstractThemeAbstractKeyword
{
    public Guid ThemeId { get; set; }
    public Guid KeywordId { get; set; }
}

public sealed record AbstractTheme : Audited, IAbstractTheme
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public string? ExternalReference { get; set; }
}

public sealed record AbstractType : Audited, IAbstractType
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Name { get; set; }
    public int? Order { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// IAuthor resolves through the alias at the top to the Abstract.Authors namespace, not the
/// Abstracts namespaces used by the other abstract records. Unlike CoAuthor, Email, City and
/// Country are non-nullable here, and there is no AbstractId or Order.
/// </summary>
public sealed record Author : Audited, IAuthor
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public string Email { get; set; }
    public string Affiliation { get; set; }
    public string City { get; set; }
    public string Country { get; set; }
    public bool IsPrimary { get; set; }
    public bool IsPresenting { get; set; }
    public bool IsCorresponding { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// Tied to one abstract through AbstractId. Order is nullable, so a co-author with no position
/// (null) differs from one at position 0.
/// </summary>
public sealed record CoAuthor : Audited, ICoAuthor
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public Guid AbstractId { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public string? Email { get; set; }
    public string Affiliation { get; set; }
    public string? City { get; set; }
    public string? Country { get; set; }
    public bool IsPrincipal { get; set; }
    public bool IsPresenter { get; set; }
    public bool IsCorrespondent { get; set; }
    public int? Order { get; set; }
    public string? ExternalReference { get; set; }
}

/// <summary>
/// The smallest person record here: first and last names are required, while Email and
/// ExternalReference are optional.
/// </summary>
public sealed record Depositary : Audited, IDepositary
{
    public Guid Id { get; set; }
    public Guid EventId { get; set; }
    public string Firstname { get; set; }
    public string Lastname { get; set; }
    public string? Email { get; set; }
    public string? ExternalReference { get; set; }
}
