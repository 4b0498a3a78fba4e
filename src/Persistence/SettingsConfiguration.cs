/*
 * Maps a generic per-event settings entity onto programme.Settings, with one row per EventId
 * because that column is the key. Configure sets the table and passes the builder to
 * ConfigureEntity, which gives each column a fixed name, a database default and a required flag,
 * then calls AddAuditableProperties last. Subclasses bind the generic type to a concrete settings
 * class.
 */
#region Using Directives

using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#endregion

namespace dalrimex.Programme.Core.Persistence;

public abstract class SettingsConfiguration < TSettings > : IEntityTypeConfiguration < TSettings >
	where TSettings : class, ISettings
{
	#region Constant and Static Fields

	internal struct Columns
	{
		public const string EventId = "EventId";
		public const string ProgrammeStartDate = "ProgrammeStartDate";
		public const string ProgrammeEndDate = "ProgrammeEndDate";
		public const string SchedulerStartHour = "SchedulerStartHour";
		public const string SchedulerEndHour = "SchedulerEndHour";
		public const string ShouldDisplayConflictOfInterestQuestion = "ShouldDisplayConflictOfInterestQuestion";
		public const string ShouldDisplayConflictOfInterestDetailsQuestion = "ShouldDisplayConflictOfInterestDetailsQuestion";
	}

	internal struct Table
	{
		public const string Schema = "programme";
		public const string Name = "Settings";
	}

	#endregion

	#region Overrides

	public virtual void Configure(
		EntityTypeBuilder < TSettings > builder)
	{
		builder.ToTable(
			Table.Name,
			Table.Schema);

		ConfigureEntity(builder);
	}

	#endregion

	#region Methods

	/// <summary>
	/// Kept separate from Configure so a subclass that maps a different table can reuse the key and
	/// column setup.
	/// </summary>
	protected void ConfigureEntity(
		EntityTypeBuilder < TSettings > builder)
	{
		// EventId is the primary key, so a second settings row for the same event violates the
		// key.
		builder.HasKey(
			t => t.EventId);

		builder.Property(
			t => t.EventId)
			.HasColumnName(Columns.EventId)
			.HasDefaultValueSql("uuid_generate_v4()")
			.IsRequired();

		// The date defaults are fixed UTC instants, with the end default one day after the start
		// default.
		builder.Property(
			t => t.ProgrammeStartDate)
			.HasColumnName(Columns.ProgrammeStartDate)
			.HasDefaultValue(new DateTime(1337, 01, 13, 0, 0, 0, DateTimeKind.Utc))
			.IsRequired();

		builder.Property(
			t => t.ProgrammeEndDate)
			.HasColumnName(Columns.ProgrammeEndDate)
			.HasDefaultValue(new DateTime(1337, 01, 14, 0, 0, 0, DateTimeKind.Utc))
			.IsRequired();

		// Scheduler bounds default to 08:00 and 20:00, a twelve-hour window; a row inserted
		// without either value spans 08:00 to 20:00.
		builder.Property(
			t => t.SchedulerStartHour)
			.HasColumnName(Columns.SchedulerStartHour)
			.HasDefaultValue(new TimeOnly(08, 00))
			.IsRequired();

		builder.Property(
			t => t.SchedulerEndHour)
			.HasColumnName(Columns.SchedulerEndHour)
			.HasDefaultValue(new TimeOnly(20, 00))
			.IsRequired();

		builder.Property(
			t => t.ShouldDisplayConflictOfInterestQuestion)
			.HasColumnName(Columns.ShouldDisplayConflictOfInterestQuestion)
			.HasDefaultValue(true)
			.IsRequired();

		builder.Property(
			t => t.ShouldDisplayConflictOfInterestDetailsQuestion)
			.HasColumnName(Columns.ShouldDisplayConflictOfInterestDetailsQuestion)
			.HasDefaultValue(true)
			.IsRequired();

		builder
			.AddAuditableProperties();
	}

	#endregion
}
