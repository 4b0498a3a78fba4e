/*
 * Maps a generic speaker entity onto programme.Speaker: Configure sets the table, then
 * ConfigureEntity makes PresentationId required and indexes the presentation, session and
 * participant IDs.
 */
#region Using Directives

using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Speakers;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#endregion

namespace dalrimex.Programme.Core.Persistence;

public abstract class SpeakerConfiguration < TSpeaker > : IEntityTypeConfiguration < TSpeaker >
	where TSpeaker : class, ISpeaker
{
	#region Constant and Static Fields

	internal struct Columns
	{
		public const string PresentationId = "PresentationId";
	}

	internal struct Table
	{
		public const string Schema = "programme";
		public const string Name = "Speaker";
	}

	#endregion

	#region Overrides

	public virtual void Configure(
		EntityTypeBuilder < TSpeaker > builder)
	{
		builder.ToTable(
			Table.Name,
			Table.Schema);

		ConfigureEntity(builder);
	}

	#endregion

	#region Methods

	protected void ConfigureEntity(
		EntityTypeBuilder < TSpeaker > builder)
	{
		builder.Property(
			t => t.PresentationId)
			.HasColumnName(Columns.PresentationId)
			.IsRequired();

		// Separate indexes serve lookups by PresentationId or by SessionId alone.
		builder.HasIndex(
			t => t.PresentationId);

		builder.HasIndex(
			t => t.SessionId);

		// One participant cannot be added twice to the same presentation: a second row with
		// ParticipantId P and PresentationId X fails, while P on another presentation is allowed.
		builder.HasIndex(
			t => new { t.ParticipantId, t.PresentationId })
			.IsUnique();
	}

	#endregion
}
