/*
 * Maps any entity implementing IInvitationReplacement to the programme.InvitationReplacement table
 * with Entity Framework Core, with concrete subclasses choosing the entity type.
 */
using dalrimex.Programme.Core.Domain.Activities;
using Microsoft.EntityFrameworkCore;

// ReSharper disable once CheckNamespace

namespace dalrimex.Programme.Core.Persistence
{
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    public abstract class
        InvitationReplacementConfiguration<TInvitationReplacement> : IEntityTypeConfiguration
        <TInvitationReplacement> where TInvitationReplacement : class, IInvitationReplacement
    {
        /// <summary>
        /// Sets the table first, then the key and columns; an override can call the protected
        /// ConfigureEntity to keep the column mapping while choosing a different table.
        /// </summary>
        public virtual void Configure(EntityTypeBuilder<TInvitationReplacement> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);
            ConfigureEntity(builder);
        }

        protected void ConfigureEntity(EntityTypeBuilder<TInvitationReplacement> builder)
        {
            // ActivityId is the primary key, so each activity can hold at most one replacement
            // row.
            builder.HasKey(t => t.ActivityId);
            builder.Property(t => t.ActivityId).HasColumnName(Columns.ActivityId).IsRequired();
            builder.Property(t => t.Email).HasColumnName(Columns.Email);
            builder.Property(t => t.Firstname).HasColumnName(Columns.Firstname);
            builder.Property(t => t.Lastname).HasColumnName(Columns.Lastname);
            builder.Property(t => t.Comment).HasColumnName(Columns.Comment);
        }
        /// <summary>
        /// Columns and Table hold the database names that the mapping above refers to.
        /// </summary>
        internal struct Columns
        {
            public const string ActivityId = "ActivityId";
            public const string Email = "Email";
            public const string Firstname = "Firstname";
            public const string Lastname = "Lastname";
            public const string Comment = "Comment";
        }
        internal struct Table
        {
            public const string Schema = "programme";
            public const string Name = "InvitationReplacement";
        }
    }
}
