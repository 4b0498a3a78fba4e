/*
 * Stores a session get-all response in a saga activity: the consumer service adds or updates
 * session entities from the message, then the base activity runs, and the inserted and updated
 * sets go back to the caller.
 */
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.Sessions;
using dalrimex.Programme.Core.Domain.Sessions;

using MassTransit;

namespace dalrimex.Programme.Core.Bus.Saga.Sessions;

public class SessionGetAllActivityBase : dalrimex.Bus.Saga.ActivityBase<SagaState, SessionGetAll.Response>
{
    readonly ISessionConsumerService _consumerService;

    public SessionGetAllActivityBase(ISessionConsumerService consumerService) =>
        _consumerService = consumerService;

    public override async Task<(IEnumerable<ISession> EntitiesInserted, IEnumerable<ISession> EntitiesUpdated)> Execute(
        BehaviorContext<SagaState, SessionGetAll.Response> context, IBehavior<SagaState, SessionGetAll.Response> next)
    {
        // Storing comes first, so if it throws or is cancelled through the context's token, the
        // base activity never runs and nothing is returned.
        var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<
            SessionGetAll.Response,
            SessionGetAll.Data>(context.Message, context.CancellationToken);

        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
