// Stand-in for Ardalis.Specification.EntityFrameworkCore, which the package registry does not serve:
// WithSpecification hands the query on to Ardalis.Specification's own evaluators.
namespace Ardalis.Specification.EntityFrameworkCore;

public static class QueryableExtensions
{
    private static readonly IEvaluator[] Evaluators =
        [WhereEvaluator.Instance, OrderEvaluator.Instance, PaginationEvaluator.Instance];

    public static IQueryable<T> WithSpecification<T>(this IQueryable<T> source, ISpecification<T> specification)
        where T : class
        => Evaluators.Aggregate(source, (query, evaluator) => evaluator.GetQuery(query, specification));
}
