/*
 * Maps any entity implementing ISession to the programme.Session table through EF Core. Configure
 * sets the table, schema and a PostgreSQL check constraint on Key, then calls ConfigureEntity,
 * which maps the primary key, each column by the name held in Columns, and finally the auditable
 * properties. Derived classes choose the session type and may override Configure while reusing
 * ConfigureEntity.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Sessions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence
{
    /// <summary>
    /// Generic over the session type so one mapping serves each concrete session entity, while the
    /// non-generic partial base holds the shared key regexes.
    /// </summary>
    public abstract class SessionConfiguration<TSession> : SessionConfiguration, IEntityTypeConfiguration<TSession> where TSession : class, ISession
    {
        public virtual void Configure(EntityTypeBuilder<TSession> builder)
        {
            // The constraint uses PostgreSQL's ~ operator and needs at least one allowed
            // character, whereas KeyRegex also accepts an empty string; a null Key passes, since a
            // check that evaluates to null is not a violation.
            builder.ToTable(Table.Name, Table.Schema, tableBuilder
                => tableBuilder.HasCheckConstraint("chk_session_key", "\"Key\" ~ '^[a-zA-Z0-9_\\-]+$'"));

            ConfigureEntity(builder);
        }

        /// <summary>
        /// Kept apart from Configure so an override can change the table setup and still reuse this
        /// column mapping.
        /// </summary>
        protected void ConfigureEntity(EntityTypeBuilder<TSession> builder)
        {
            builder.HasKey(t => t.Id);

            builder
                .Property(t => t.Id)
                .HasColumnName(Columns.Id)
                .HasDefaultValueSql("uuid_generate_v4()")
                .IsRequired();

            builder
                .Property(t => t.EventId)
                .HasColumnName(Columns.EventId)
                .IsRequired();

            // Properties without IsRequired take their nullability from the CLR type, following EF
            // Core convention.
            builder
                .Property(t => t.SessionTemplateId)
                .HasColumnName(Columns.SessionTemplateId);

            builder
                .Property(t => t.RoomId)
                .HasColumnName(Columns.RoomId);

            builder
                .Property(t => t.ExternalReference)
                .HasColumnName(Columns.ExternalReference);

            builder.Property(t => t.Code)
                .HasColumnName(Columns.Code);

            builder.Property(t => t.StartDate)
                .HasColumnName(Columns.StartDate);

            builder.Property(t => t.EndDate)
              .HasColumnName(Columns.EndDate);


            builder.Property(t => t.Status)
                .HasConversion<string>()
                .HasColumnName(Columns.Status)
                .IsRequired();

            builder.Property(t => t.PublicationDate)
             .HasColumnName(Columns.PublicationDate);

            builder.Property(t => t.Title)
                .HasColumnName(Columns.Title);

            builder.Property(t => t.Order)
                .HasColumnName(Columns.Order);

            builder.Property(t => t.IsPrivate)
                .HasColumnName(Columns.IsPrivate)
                .IsRequired();

            builder.Property(t => t.Description)
                .HasColumnName(Columns.Description);

            builder.Property(t => t.OrganizedBy)
                .HasColumnName(Columns.OrganizedBy);

            builder.Property(t => t.ExpectedAudience)
                .HasColumnName(Columns.ExpectedAudience);

            builder
                .Property(t => t.IsAbstract)
                .HasColumnName(Columns.IsAbstract);

            builder.Property(t => t.DatePartUsed)
                .HasColumnName(Columns.DatePartUsed);

            builder.Property(t => t.Duration)
                .HasColumnName(Columns.Duration);

            builder.Property(t => t.ShouldApplySessionTemplate)
                .HasColumnName(Columns.ShouldApplySessionTemplate)
                .IsRequired();

            // Key is not required here; its format is checked in the database by the constraint
            // set in Configure.
            builder.Property(t => t.Key)
                .HasColumnName(Columns.Key);

            builder.Property(t => t.InternalComment)
                .HasColumnName(Columns.InternalComment);

            // Runs last, so the shared auditable mapping is applied after the session columns.
            builder.AddAuditableProperties();
        }

        /// <summary>
        /// Column names equal the property names; keep them in step with the database when renaming
        /// a property.
        /// </summary>
        internal struct Columns
        {
            public const string Id = "Id";
            public const string EventId = "EventId";
            public const string SessionTemplateId = "SessionTemplateId";
            public const string RoomId = "RoomId";
            public const string ExternalReference = "ExternalReference";
            public const string Code = "Code";
            public const string StartDate = "StartDate";
            public const string EndDate = "EndDate";
            public const string Status = "Status";
            public const string PublicationDate = "PublicationDate";
            public const string Title = "Title";
            public const string Order = "Order";
            public const string IsPrivate = "IsPrivate";
            public const string Description = "Description";
            public const string OrganizedBy = "OrganizedBy";
            public const string ExpectedAudience = "ExpectedAudience";
            public const string IsAbstract = "IsAbstract";
            public const string DatePartUsed = "DatePartUsed";
            public const string Duration = "Duration";
            public const string ShouldApplySessionTemplate = "ShouldApplySessionTemplate";
            public const string Key = "Key";
            public const string InternalComment = "InternalComment";
        }

        /// <summary>
        /// Table and schema that Configure maps to.
        /// </summary>
        internal struct Table
        {
            public const string Schema = "programme";
            public const string Name = "Session";
        }
    }
}
