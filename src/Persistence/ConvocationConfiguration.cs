/*
 * Configures the programme.Convocation table for a convocation entity type. It adds a unique index
 * so a participant is linked to a given session at most once.
 */
using System.Diagnostics.CodeAnalysis;
using dalrimex.Programme.Core.Domain.Convocations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Programme.Core.Persistence;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
public abstract class ConvocationConfiguration<TConvocation> : IEntityTypeConfiguration<TConvocation>
    where TConvocation : class, IConvocation
{
    public virtual void Configure(EntityTypeBuilder<TConvocation> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TConvocation> builder)
    {
        // No key or column names are set here; those come from EF Core conventions or from a
        // subclass that extends Configure.
        builder.HasIndex(t => new {t.ParticipantId, t.SessionId}).IsUnique();
    }

    internal struct Table
    {
        internal const string
            Schema = "programme",
            Name = "Convocation";
    }
}
