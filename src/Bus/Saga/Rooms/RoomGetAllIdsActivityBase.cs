using MassTransit;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Saga.Rooms;

/// <summary>
/// Deletes local rooms (of the message's event, when it names one) whose Ids the central Id list no
/// longer contains; Ids in the message that are not stored locally are ignored.
/// </summary>
public class RoomGetAllIdsActivityBase<TRoom> : ActivityBase<SagaState, RoomGetAll.IdsResponse> where TRoom : class, IRoom
{
    private readonly DbContext _dbContext;

    public RoomGetAllIdsActivityBase(DbContext dbContext) => _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, RoomGetAll.IdsResponse> context, IBehavior<SagaState, RoomGetAll.IdsResponse> next)
    {
        // All local Ids (of the response's event, when it names one) are loaded first, so the set
        // difference is worked out against them.
        List<Guid> dbIds = await _dbContext.Set<TRoom>()
             .AsNoTracking()
             .Where(x => context.Message.EventId == null || x.EventId == context.Message.EventId)
             .Select(x => x.Id)
             .ToListAsync(context.CancellationToken);

        //the IQueryable x we get back is then used for deleting the unused Id's
        IQueryable<TRoom> query = _dbContext.Set<TRoom>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));

        // Example: local Ids A, B, C and message Ids B, D remove A and C.
        _dbContext.RemoveRange(query);
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
