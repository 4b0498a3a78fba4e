// Stand-in for the maker's unpublished package dalrimex.Core (namespace dalrimex.Core.Interfaces.Entity):
// the entity interfaces that the library's domain types build on.
namespace dalrimex.Core.Interfaces.Entity;

public interface IAuditable
{
    string CreatedBy { get; set; }
    DateTime CreatedAt { get; set; }
    string LastModifiedBy { get; set; }
    DateTime LastModifiedAt { get; set; }
}

public interface IExternalReference
{
    string? ExternalReference { get; set; }
}

public interface IKey
{
    string Key { get; set; }
}
