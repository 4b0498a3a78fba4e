/*
 * Maps a token entity to the programme.Token table with Entity Framework Core. Configure names the
 * table from the Table constants and then calls ConfigureEntity. ConfigureEntity makes Id the key
 * and marks every column required, using the names in Columns. Subclasses choose the token type.
 */
using System.Diagnostics.CodeAnalysis;
using dalrimex.Programme.Core.Domain.Tokens;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

[ExcludeFromCodeCoverage]
public abstract class TokenConfiguration<TToken> : IEntityTypeConfiguration<TToken>
    where TToken : class, IToken
{
    /// <summary>
    /// An override should still call ConfigureEntity, or the key and column mappings set there are
    /// not applied.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TToken> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TToken> builder)
    {
        builder.HasKey(t => t.Id);
        
        // The database fills Id through uuid_generate_v4(), a PostgreSQL uuid-ossp function.
        builder.Property(t => t.Id)
            .IsRequired()
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()");

        // No value conversion is set, so EF Core stores the enum as its integer value.
        builder.Property(t => t.EntityType)
            .IsRequired()
            .HasColumnName(Columns.EntityType);
        
        builder.Property(t => t.SessionId)
            .IsRequired()
            .HasColumnName(Columns.SessionId);
                
        builder.Property(t => t.ExpireAt)
            .IsRequired()
            .HasColumnName(Columns.ExpireAt);
        
        builder.Property(t => t.CreatedAt)
            .IsRequired()
            .HasColumnName(Columns.CreatedAt);
        
        builder.Property(t => t.UpdatedAt)
            .IsRequired()
            .HasColumnName(Columns.UpdatedAt);
    }
    
    // ReSharper disable once ClassNeverInstantiated.Local
    // ReSharper disable once UnusedMember.Local
    internal struct Columns
    {
        /// <summary>
        /// Each column name matches its property name exactly.
        /// </summary>
        public const string Id = "Id";
        public const string EntityType = "EntityType";
        public const string SessionId = "SessionId";
        public const string ExpireAt = "ExpireAt";
        public const string CreatedAt = "CreatedAt";
        public const string UpdatedAt = "UpdatedAt";
    }

    // ReSharper disable once ClassNeverInstantiated.Local
    // ReSharper disable once UnusedMember.Local
    internal struct Table
    {
        /// <summary>
        /// Unless Configure is overridden, every token subclass maps to this same schema and table.
        /// </summary>
        public const string Schema = "programme";
        public const string Name = "Token";
    }
}
