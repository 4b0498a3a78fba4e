/*
 * Scope values for search filters; Session is 0 and Faculty is 1.
 */
namespace dalrimex.Programme.Core.Domain.SearchFilters;

public enum SearchFilterScope
{
    Session,
    Faculty,
}
