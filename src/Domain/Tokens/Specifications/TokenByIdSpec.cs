/*
 * Ardalis specifications that match tokens by a single id or by any id in a given set.
 */
using Ardalis.Specification;
using dalrimex.Programme.Core.Domain.Tokens;

namespace dalrimex.Programme.Core.Domain.Tokens.Specifications;

public sealed class TokenByIdSpec : Specification<IToken>
{
    public TokenByIdSpec(Guid id)
    {
        Query.Where(x => x.Id == id);
    }

    public TokenByIdSpec(IEnumerable<Guid> ids)
    {
        Query.Where(x => ids.Contains(x.Id));
    }
}
