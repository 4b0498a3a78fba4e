/*
 * Same flow for rooms: the room consumer service adds or updates the rooms in a
 * RoomGetAll.Response, the base activity then runs with the same context and next, and the
 * inserted and updated rooms are returned.
 */
using MassTransit;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.Rooms;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Saga.Rooms;

public class RoomGetAllActivityBase : ActivityBase<SagaState, RoomGetAll.Response>
{
    private readonly IRoomConsumerService _consumerService;

    public RoomGetAllActivityBase(IRoomConsumerService consumerService) => _consumerService = consumerService;

    public override async Task<(IEnumerable<IRoom> entitiesInserted, IEnumerable<IRoom> entitiesUpdated)> Execute(BehaviorContext<SagaState, RoomGetAll.Response> context, IBehavior<SagaState, RoomGetAll.Response> next)
    {
        (IEnumerable<IRoom> entitiesInserted, IEnumerable<IRoom> entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<RoomGetAll.Response, RoomGetAll.Data>(context.Message, context.CancellationToken);

        // Runs after the rooms are stored, so a failed store skips it.
        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
