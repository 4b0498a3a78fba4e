using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Domain.Tags;

using MassTransit;

using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Saga.Tags;

/// <summary>
/// Deletes local tags whose identifiers are absent from the source's identifier list, then lets the
/// saga continue.
/// </summary>
public class TagGetAllIdsActivityBase<TTag> : dalrimex.Bus.Saga.ActivityBase<SagaState, TagGetAll.IdsResponse>
    where TTag : class, ITag
{
    readonly DbContext _dbContext;

    public TagGetAllIdsActivityBase(DbContext dbContext) =>
        _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, TagGetAll.IdsResponse> context, IBehavior<SagaState, TagGetAll.IdsResponse> next)
    {
        var dbIds = await _dbContext.Set<TTag>().AsNoTracking()
            .Where(x => context.Message.EventId == null || x.EventId == context.Message.EventId)
            .Select(x => x.Id).ToListAsync(context.CancellationToken);

        // Local identifiers (of the response's event, when it names one) minus the incoming ones.
        // With local {1,2,3} and incoming {2,3}, tag 1 is removed; an empty incoming list removes
        // every tag of that event (of every event when it names none).
        var q = _dbContext.Set<TTag>().Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));

        _dbContext.RemoveRange(q);

        // Saved before passing on, so later steps see the deletions.
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
