/*
 * Maps a presentation entity to programme.Presentation. Event, session and key are required, and
 * the other columns keep the nullability of their CLR types. Configure names the table and
 * attaches the key check constraint, then hands off to ConfigureEntity for the primary key and
 * every column. ConfigureEntity alone neither sets the table nor adds the constraint, so a
 * subclass that overrides Configure and calls only ConfigureEntity loses both. Column names come
 * from the Columns constants, each the nameof of itself, so they stay fixed if interface
 * properties are renamed.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Programme.Core.Domain.Presentations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

public abstract class PresentationConfiguration<TPresentation>
    : PresentationConfiguration, IEntityTypeConfiguration<TPresentation>
    where TPresentation : class, IPresentation
{
    internal struct Table
    {
        public const string Schema = "programme";
        public const string Name = "Presentation";
    }

    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string EventId = nameof(EventId);
        public const string SessionId = nameof(SessionId);
        public const string AbstractId = nameof(AbstractId);
        public const string ExternalReference = nameof(ExternalReference);
        public const string Code = nameof(Code);
        public const string StartDate = nameof(StartDate);
        public const string EndDate = nameof(EndDate);
        public const string Order = nameof(Order);
        public const string Title = nameof(Title);
        public const string Description = nameof(Description);
        public const string Duration = nameof(Duration);
        public const string Key = nameof(Key);
        public const string InternalComment = nameof(InternalComment);
    }

    public virtual void Configure(EntityTypeBuilder<TPresentation> builder)
    {
        // The check constraint limits key to letters, digits, underscore and hyphen with at least
        // one character; "talk_01-a" passes, "talk 01" and an empty key are rejected by the
        // database. It names the quoted column "Key", as the column is mapped.
        builder.ToTable(
            Table.Name,
            Table.Schema,
            t => { t.HasCheckConstraint("chk_presentation_key", "\"Key\" ~ '^[a-zA-Z0-9_\\-]+$'"); });
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TPresentation> builder)
    {
        builder
            .HasKey(t => t.Id);

        // When an insert carries no Id, the database generates one with uuid_generate_v4().
        builder
            .Property(t => t.Id)
            .IsRequired()
            .HasDefaultValueSql("uuid_generate_v4()")
            .HasColumnName(Columns.Id); 

        builder
            .Property(t => t.EventId)
            .IsRequired()
            .HasColumnName(Columns.EventId);

        // SessionId is forced required whatever its CLR type; AbstractId, Code and the later
        // columns are not marked, so their nullability follows their CLR types.
        builder
            .Property(t => t.SessionId)
            .IsRequired()
            .HasColumnName(Columns.SessionId);

        builder
            .Property(t => t.AbstractId)
            .HasColumnName(Columns.AbstractId);

        builder
            .Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        builder
            .Property(t => t.Code)
            .HasColumnName(Columns.Code);

        builder
            .Property(t => t.StartDate)
            .HasColumnName(Columns.StartDate);

        builder 
            .Property(t => t.EndDate)
            .HasColumnName(Columns.EndDate);

        builder
            .Property(t => t.Order)
            .HasColumnName(Columns.Order);

        builder
            .Property(t => t.Title)
            .HasColumnName(Columns.Title);

        builder
            .Property(t => t.Description)
            .HasColumnName(Columns.Description);

        builder
            .Property(t => t.Duration)
            .HasColumnName(Columns.Duration);

        // Key is required here regardless of its CLR type. The pattern check on this column exists
        // only when the table was set up through Configure.
        builder
            .Property(t => t.Key)
            .IsRequired()
            .HasColumnName(Columns.Key);

        builder
            .Property(t => t.InternalComment)
            .HasColumnName(Columns.InternalComment);

        // Runs the shared auditable-property extension last, after every presentation column is
        // mapped.
        builder.AddAuditableProperties();
    }
}
