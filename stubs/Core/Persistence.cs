// Stand-in for the maker's unpublished package dalrimex.Core (namespace dalrimex.Core.Extensions.Persistence):
// the naming and audit-column helpers that the library's EF Core configurations call.
using System.Text;
using dalrimex.Core.Interfaces.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.Core.Extensions.Persistence;

public static class NpgSqlExtensions
{
    /// <summary>
    /// Lower-cases the value and puts '_' before each capital that follows a lower-case letter or a
    /// digit; every other character stays: "programme.DatePartUsed" gives "programme.date_part_used".
    /// </summary>
    public static string ToSnakeCase(this string value)
    {
        var result = new StringBuilder(value.Length + 8);
        for (var i = 0; i < value.Length; i++)
        {
            if (char.IsUpper(value[i]) && i > 0 && (char.IsLower(value[i - 1]) || char.IsDigit(value[i - 1])))
            {
                result.Append('_');
            }

            result.Append(char.ToLowerInvariant(value[i]));
        }

        return result.ToString();
    }
}

public static class EntityTypeBuilderExtensions
{
    /// <summary>
    /// Maps the four IAuditable members to required columns of the same names.
    /// </summary>
    public static EntityTypeBuilder<T> AddAuditableProperties<T>(this EntityTypeBuilder<T> builder)
        where T : class, IAuditable
    {
        builder.Property(t => t.CreatedBy).HasColumnName(nameof(IAuditable.CreatedBy)).IsRequired();
        builder.Property(t => t.CreatedAt).HasColumnName(nameof(IAuditable.CreatedAt)).IsRequired();
        builder.Property(t => t.LastModifiedBy).HasColumnName(nameof(IAuditable.LastModifiedBy)).IsRequired();
        builder.Property(t => t.LastModifiedAt).HasColumnName(nameof(IAuditable.LastModifiedAt)).IsRequired();
        return builder;
    }
}
