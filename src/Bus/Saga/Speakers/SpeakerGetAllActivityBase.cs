/*
 * Stores a speaker get-all response in a saga activity: the consumer service adds or updates
 * speaker entities from the message, then the base activity runs, and the inserted and updated
 * sets go back to the caller.
 */
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.Speakers;
using dalrimex.Programme.Core.Domain.Speakers;

using MassTransit;

namespace dalrimex.Programme.Core.Bus.Saga.Speakers;

public class SpeakerGetAllActivityBase : dalrimex.Bus.Saga.ActivityBase<SagaState, SpeakerGetAll.Response>
{
    readonly ISpeakerConsumerService _consumerService;

    public SpeakerGetAllActivityBase(ISpeakerConsumerService consumerService) =>
        _consumerService = consumerService;

    public override async Task<(IEnumerable<ISpeaker> EntitiesInserted, IEnumerable<ISpeaker> EntitiesUpdated)> Execute(
        BehaviorContext<SagaState, SpeakerGetAll.Response> context, IBehavior<SagaState, SpeakerGetAll.Response> next)
    {
        // Storing comes first, so if it throws or is cancelled through the context's token, the
        // base activity never runs and nothing is returned.
        var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<
            SpeakerGetAll.Response,
            SpeakerGetAll.Data>(context.Message, context.CancellationToken);

        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
