/*
 * Maps a generic session template entity onto the programme.SessionTemplate table for Entity
 * Framework Core. Configure sets the table and then hands the builder to ConfigureEntity, which
 * declares the key, fixed column names from Columns, required flags, defaults and a string
 * conversion for Status, and calls AddAuditableProperties last. Subclasses close the generic type
 * over a concrete template class and may override Configure while still reusing ConfigureEntity.
 */
#region Using Directives

using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.SessionTemplates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#endregion

namespace dalrimex.Programme.Core.Persistence;

public abstract class SessionTemplateConfiguration < TSessionTemplate > : IEntityTypeConfiguration < TSessionTemplate >
	where TSessionTemplate : class, ISessionTemplate
{
	#region Constant and Static Fields

	/// <summary>
	/// Column names passed to HasColumnName, so renaming a property keeps its database column
	/// unless the constant changes too.
	/// </summary>
	internal struct Columns
	{
		public const string Id = "Id";
		public const string EventId = "EventId";
		public const string PrimaryTagId = "PrimaryTagId";
		public const string PresentationCount = "PresentationCount";
		public const string PresentationDuration = "PresentationDuration";
		public const string Status = "Status";
		public const string ChairInvitationStatus = "ChairInvitationStatus";
		public const string SpeakerInvitationStatus = "SpeakerInvitationStatus";
		public const string StartHour = "StartHour";
		public const string EndHour = "EndHour";
		public const string Duration = "Duration";
		public const string IsPrivate = "IsPrivate";
		public const string ChairsCount = "ChairsCount";
	}

	internal struct Table
	{
		public const string Schema = "programme";
		public const string Name = "SessionTemplate";
	}

	#endregion

	#region Overrides

	/// <summary>
	/// An override that replaces this body must still call ConfigureEntity, since the key and every
	/// column mapping live there.
	/// </summary>
	public virtual void Configure(
		EntityTypeBuilder < TSessionTemplate > builder)
	{
		builder.ToTable(
			Table.Name,
			Table.Schema);

		ConfigureEntity(builder);
	}

	#endregion

	#region Methods

	protected void ConfigureEntity(
		EntityTypeBuilder < TSessionTemplate > builder)
	{
		builder.HasKey(
			t => t.Id);

		// The key defaults to PostgreSQL's uuid_generate_v4(), so a row inserted without an Id
		// gets one generated by the database.
		builder.Property(
			t => t.Id)
			.HasColumnName(Columns.Id)
			.HasDefaultValueSql("uuid_generate_v4()")
			.IsRequired();

		builder.Property(
			t => t.EventId)
			.HasColumnName(Columns.EventId)
			.IsRequired();

		builder.Property(
			t => t.PrimaryTagId)
			.HasColumnName(Columns.PrimaryTagId);

		builder.Property(
			t => t.PresentationCount)
			.HasColumnName(Columns.PresentationCount);

		builder.Property(
			t => t.PresentationDuration)
			.HasColumnName(Columns.PresentationDuration);

		// Status goes through a string conversion, so the column holds text and reads convert it
		// back.
		builder.Property(
			t => t.Status)
			.HasColumnName(Columns.Status)
			.HasConversion < string > ()
			.IsRequired();

		builder.Property(
			t => t.ChairInvitationStatus)
			.HasColumnName(Columns.ChairInvitationStatus)
			.IsRequired();

		builder.Property(
			t => t.SpeakerInvitationStatus)
			.HasColumnName(Columns.SpeakerInvitationStatus)
			.IsRequired();

		builder.Property(
			t => t.StartHour)
			.HasColumnName(Columns.StartHour);

		builder.Property(
			t => t.EndHour)
			.HasColumnName(Columns.EndHour);

		builder.Property(
			t => t.Duration)
			.HasColumnName(Columns.Duration);

		// IsPrivate falls back to false in the database when an insert leaves it out.
		builder.Property(
			t => t.IsPrivate)
			.HasColumnName(Columns.IsPrivate)
			.HasDefaultValue(false)
			.IsRequired();

		builder.Property(
			t => t.ChairsCount)
			.HasColumnName(Columns.ChairsCount);

		builder
			.AddAuditableProperties();
	}

	#endregion
}
