/*
 * Stores the presentations in a PresentationGetAll.Response for a saga: the consumer service adds
 * or updates them from the whole message, the base activity then runs with the same context and
 * next, and the inserted and updated presentations are returned.
 */
using MassTransit;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.Presentations;
using dalrimex.Programme.Core.Domain.Presentations;

namespace dalrimex.Programme.Core.Bus.Saga.Presentations;

public class PresentationGetAllActivityBase : ActivityBase<SagaState, PresentationGetAll.Response>
{
    private readonly IPresentationConsumerService _consumerService;

    public PresentationGetAllActivityBase(IPresentationConsumerService consumerService) => _consumerService = consumerService;

    public override async Task<(IEnumerable<IPresentation> entitiesInserted, IEnumerable<IPresentation> entitiesUpdated)> Execute(BehaviorContext<SagaState, PresentationGetAll.Response> context, IBehavior<SagaState, PresentationGetAll.Response> next)
    {
        (IEnumerable<IPresentation> entitiesInserted, IEnumerable<IPresentation> entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<PresentationGetAll.Response, PresentationGetAll.Data>(context.Message, context.CancellationToken);

        // Reached only once the store call completes; if it throws, the base step never runs.
        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
