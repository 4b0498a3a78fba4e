using System;
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Bus.Saga;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Speakers;
using MassTransit;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus;

namespace dalrimex.Programme.Core.Bus.Saga.Speakers;

/// <summary>
/// Holds two request/response pairs for one event: ids only, or full speaker records.
/// </summary>
public static class SpeakerGetAll
{
	// Minimal ids-only contract
	/// <summary>
	/// Request all speaker-IDs associated with an event-ID
	/// </summary>
	public sealed record IdsCommand : IEventScopedCommand
	{
		public Guid? EventId { get; init; }
	}
	/// <summary>
	/// Response containing all speaker-IDs associated with an event-ID
	/// </summary>
	public sealed record IdsResponse : EntityResponseGetAllBase<Guid>
	{
		/// <summary>
		/// The EventId of the IdsCommand answered; null when the list holds the ids of every event.
		/// </summary>
		public Guid? EventId { get; init; }
	}
	/// <summary>
	/// Request all speakers associated with a particular event-ID
	/// </summary>
	public sealed record Command : IEventScopedCommand, ISinceFilteredCommand
	{
		public Guid? EventId { get; init; }
		public DateTime? Since { get; init; }
	}
	/// <summary>
	/// Response containing all speakers associated with an event-ID
	/// </summary>
	public sealed record Response : EntityResponseGetAllBase<Data>;
	/// <summary>
	/// Unlike the init-only commands, these properties stay settable after construction.
	/// </summary>
	public sealed record Data : ISpeaker
	{
		public Guid Id { get; set; }
		public Guid ParticipantId { get; set; }
		public Guid PresentationId { get; set; }
		public Guid EventId { get; set; }
		public Guid SessionId { get; set; }
		/// <summary>
		/// Marked required, so every object initializer must supply Key.
		/// </summary>
		public required string Key { get; set; }
		/// <summary>
		/// Stays null until assigned; the null-forgiving default only silences the nullable
		/// warning.
		/// </summary>
		public string ExternalReference { get; set; } = default!;
		public int? Order { get; set; }
		public ActivityInvitationStatus InvitationStatus { get; set; }
		public Guid? ReplacementId { get; set; }
		public bool? ConflictOfInterestAnswer { get; set; }
		public string? ConflictOfInterestDetail { get; set; }
		public string? InternalComment { get; set; }
		public string CreatedBy { get; set; } = string.Empty;
		/// <summary>
		/// An unset timestamp stays at DateTime.MinValue.
		/// </summary>
		public DateTime CreatedAt { get; set; }
		public string LastModifiedBy { get; set; } = string.Empty;
		public DateTime LastModifiedAt { get; set; }
	}
}
