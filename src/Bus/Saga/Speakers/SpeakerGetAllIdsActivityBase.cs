using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Domain.Speakers;

using MassTransit;

using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Saga.Speakers;

/// <summary>
/// Deletes local speakers whose identifiers are absent from the source's identifier list, then
/// continues the saga.
/// </summary>
public class SpeakerGetAllIdsActivityBase<TSpeaker> : dalrimex.Bus.Saga.ActivityBase<SagaState, SpeakerGetAll.IdsResponse>
    where TSpeaker : class, ISpeaker
{
    readonly DbContext _dbContext;

    public SpeakerGetAllIdsActivityBase(DbContext dbContext) =>
        _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, SpeakerGetAll.IdsResponse> context, IBehavior<SagaState, SpeakerGetAll.IdsResponse> next)
    {
        var dbIds = await _dbContext.Set<TSpeaker>().AsNoTracking()
            .Where(x => context.Message.EventId == null || x.EventId == context.Message.EventId)
            .Select(x => x.Id).ToListAsync(context.CancellationToken);

        // Local identifiers (of the response's event, when it names one) minus the incoming ones.
        // With local {1,2,3} and incoming {2,3}, speaker 1 is removed; an empty incoming list removes
        // every speaker of that event (of every event when it names none).
        var q = _dbContext.Set<TSpeaker>().Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));

        _dbContext.RemoveRange(q);

        // Saved before passing on, so later steps see the deletions.
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
