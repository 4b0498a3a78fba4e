/*
 * Stores a received full list of chairs by inserting new ones and updating existing ones through
 * the consumer service, then runs the base activity's Execute.
 */
namespace dalrimex.Programme.Core.Bus.Saga.Chairs
{
	using dalrimex.Bus.Saga;
	using dalrimex.Bus.Saga.Persistence.Base;
	using dalrimex.Programme.Core.Bus.Replication.Chairs;
	using dalrimex.Programme.Core.Domain.Chairs;
	using MassTransit;

	public class ChairGetAllActivityBase : ActivityBase<SagaState, ChairGetAll.Response>
	{
		private readonly IChairConsumerService _consumerService;

		public ChairGetAllActivityBase(IChairConsumerService consumerService)
		{
			_consumerService = consumerService;
		}

		/// <summary>
		/// The override returns which chairs were inserted and which were updated.
		/// </summary>
		public override async Task<(IEnumerable<IChair> entitiesInserted, IEnumerable<IChair> entitiesUpdated)> Execute(BehaviorContext<SagaState, ChairGetAll.Response> context, IBehavior<SagaState, ChairGetAll.Response> next)
		{
			// Storing comes first, so if it throws, the base Execute is never reached.
			var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<ChairGetAll.Response, ChairGetAll.Data>(context.Message, context.CancellationToken);
			await base.Execute(context, next);
			return (entitiesInserted, entitiesUpdated);
		}
	}
}
