using System;
using System.Collections.Generic;
using dalrimex.Bus.Contracts;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Speakers;

namespace dalrimex.Programme.Core.Bus.Replication.Speakers;

/// <summary>
/// MassTransit builds each message's type identity from its full name, and these records are
/// nested, so the name includes SpeakerEvent. Renaming the class, a nested record or the namespace
/// changes that identity, and services still on the old name stop matching it. Rename both sides
/// together.
/// </summary>
public static class SpeakerEvent
{
    /// <summary>
    ///     Represents a Speaker object that is created
    /// </summary>
    public sealed record Created : ISpeaker
    {
        /// <summary>
        ///     The unique identifier of the Speaker
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     The unique identifier of the confirmed participant who is presenting
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        ///     The unique identifier of the Activity that this speaker is designated to
        /// </summary>
        public Guid PresentationId { get; set; }

        /// <summary>
        ///     The unique identifier of the event that this designation is made for. Known as the SCOPE.
        ///     Part of ISpeaker interface.
        /// </summary>
        public Guid EventId { get; set; }

        /// <summary>
        ///     The unique identifier of the session that this designation is made for. Known as the SCOPE.
        ///     Part of ISpeaker interface.
        /// </summary>
        public Guid SessionId { get; set; }

        /// <summary>
        ///     The shortened unique string identifier of the activity
        /// </summary>
        public required string Key { get; set; }

        /// <summary>
        ///     The external reference to the activity
        /// </summary>
        public string? ExternalReference { get; set; }

        /// <summary>
        ///     The order of the designations within the specific activity
        /// </summary>
        public int? Order { get; set; }

        /// <summary>
        ///     The status of the invitation - Pending, Accepted or Refused
        /// </summary>
        public ActivityInvitationStatus InvitationStatus { get; set; }

        /// <summary>
        ///     The unique identifier of the pending participant that is replacing this speaker
        /// </summary>
        public Guid? ReplacementId { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store
        ///     the selection of the Speaker of the answer given to the question about conflicts of interest.
        ///     0 - No, 1 - Yes
        /// </summary>
        public bool? ConflictOfInterestAnswer { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store all
        ///     the details given by the Speaker to the question about conflicts of interest.
        /// </summary>
        public string? ConflictOfInterestDetail { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store all
        ///     the comments given by the Speaker.
        /// </summary>
        public string? InternalComment { get; set; }

        /// <summary>
        ///     The user name of the person that created this record
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;

        /// <summary>
        ///     The date and time that this record was created
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        ///     The user name of the last person that modified this record
        /// </summary>
        public string LastModifiedBy { get; set; } = string.Empty;

        /// <summary>
        ///     The date and time that this record was last modified
        /// </summary>
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    ///     Represents a Speaker object that is updated
    /// </summary>
    public sealed record Updated : ISpeaker
    {
        /// <summary>
        ///     The unique identifier of the Speaker
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     The unique identifier of the confirmed participant who is presenting
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        ///     The unique identifier of the Activity that this speaker is designated to
        /// </summary>
        public Guid PresentationId { get; set; }

        /// <summary>
        ///     The unique identifier of the Event that this speaker is designated to
        /// </summary>
        public Guid EventId { get; set; }

        /// <summary>
        ///     The unique identifier of the Session that this speaker is designated to
        /// </summary>
        public Guid SessionId { get; set; }

        /// <summary>
        ///     The shortened unique string identifier of the designation
        /// </summary>
        public required string Key { get; set; }

        /// <summary>
        ///     The external reference to the activity
        /// </summary>
        public string? ExternalReference { get; set; }

        /// <summary>
        ///     The order of the designations within the specific activity
        /// </summary>
        public int? Order { get; set; }

        /// <summary>
        ///     The status of the invitation - Pending, Accepted or Refused
        /// </summary>
        public ActivityInvitationStatus InvitationStatus { get; set; }

        /// <summary>
        ///     The unique identifier of the pending participant that is replacing this speaker
        /// </summary>
        public Guid? ReplacementId { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store
        ///     the selection of the Speaker of the answer given to the question about conflicts of interest.
        ///     0 - No, 1 - Yes
        /// </summary>
        public bool? ConflictOfInterestAnswer { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store all
        ///     the details given by the Speaker to the question about conflicts of interest.
        /// </summary>
        public string? ConflictOfInterestDetail { get; set; }

        /// <summary>
        ///     When replacement is on, this property is used to store all
        ///     the comments given by the Speaker.
        /// </summary>
        public string? InternalComment { get; set; }

        /// <summary>
        ///     The user name of the person that created this record
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;

        /// <summary>
        ///     The date and time that this record was created
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        ///     The user name of the last person that modified this record
        /// </summary>
        public string LastModifiedBy { get; set; } = string.Empty;

        /// <summary>
        ///     The date and time that this record was last modified
        /// </summary>
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    ///     Represents a Speaker object that is deleted
    /// </summary>
    public sealed record Deleted
    {
        /// <summary>
        ///     The unique identifier of the deleted speaker
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     The unique identifier of the deleted speaker's participant
        /// </summary>
        public Guid ParticipantId { get; set; }

        /// <summary>
        ///     The unique identifier of the deleted speaker's presentation
        /// </summary>
        public Guid PresentationId { get; set; }

        /// <summary>
        ///     The unique identifier of the deleted speaker's event
        /// </summary>
        public Guid EventId { get; set; }
    }

    /// <summary>
    ///     Message to handle bulk Created messages for speaker
    /// </summary>
    public sealed record BulkCreated : IDataMessage<Created>
    {
        /// <summary>
        ///     List of messages to process
        /// </summary>
        public IList<Created> Data { get; set; } = new List<Created>();
    }

    /// <summary>
    ///     Message to handle bulk Updated messages for speaker
    /// </summary>
    public sealed record BulkUpdated : IDataMessage<Updated>
    {
        /// <summary>
        ///     List of messages to process
        /// </summary>
        public IList<Updated> Data { get; set; } = new List<Updated>();
    }

    /// <summary>
    ///     Message to handle bulk Deleted messages for speaker
    /// </summary>
    public sealed record BulkDeleted : IDataMessage<Deleted>
    {
        /// <summary>
        ///     List of messages to process
        /// </summary>
        public IList<Deleted> Data { get; set; } = new List<Deleted>();
    }
}
