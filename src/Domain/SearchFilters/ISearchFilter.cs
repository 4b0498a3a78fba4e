namespace dalrimex.Programme.Core.Domain.SearchFilters;

/// <summary>
/// EventId, Scope and Name together are unique in the database.
/// </summary>
public interface ISearchFilter
{
    public Guid Id { get; set; }
    
    public Guid EventId { get; set; }
    
    public SearchFilterScope Scope { get; set; }
    
    public string Name { get; set; }
    
    public string Value { get; set; }
}
