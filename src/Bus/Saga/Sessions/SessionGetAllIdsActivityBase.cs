using MassTransit;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Domain.Sessions;

namespace dalrimex.Programme.Core.Bus.Saga.Sessions;

/// <summary>
/// Deletes local sessions whose Ids are absent from the central Id list in the message (of its
/// event, when it names one), so the local table keeps only sessions the central records still list.
/// </summary>
public class SessionGetAllIdsActivityBase<TSession> : ActivityBase<SagaState, SessionGetAll.IdsResponse> where TSession : class, ISession
{
    private readonly DbContext _dbContext;

    public SessionGetAllIdsActivityBase(DbContext dbContext) => _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, SessionGetAll.IdsResponse> context, IBehavior<SagaState, SessionGetAll.IdsResponse> next)
    {
        List<Guid> dbIds = await _dbContext.Set<TSession>()
             .AsNoTracking()
             .Where(x => context.Message.EventId == null || x.EventId == context.Message.EventId)
             .Select(x => x.Id)
             .ToListAsync(context.CancellationToken);

        //the IQueryable x we get back is then used for deleting the unused Id's
        IQueryable<TSession> query = _dbContext.Set<TSession>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));

        // An empty Data list removes every local session of the message's event (of every event
        // when it names none).
        _dbContext.RemoveRange(query);
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        // Runs only after the deletions are saved.
        await base.Execute(context, next);
    }
}
