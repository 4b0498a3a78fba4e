namespace dalrimex.Programme.Core.Bus.Saga.Chairs
{
	using dalrimex.Bus.Saga;
	using dalrimex.Bus.Saga.Persistence.Base;
	using dalrimex.Programme.Core.Domain.Chairs;
	using MassTransit;
	using Microsoft.EntityFrameworkCore;

	/// <summary>
	/// Deletes stored chairs whose identifiers are missing from the other system's full list (of the
	/// response's event, when it names one).
	/// </summary>
	public class ChairGetAllIdsActivityBase<TChair> : ActivityBase<SagaState, ChairGetAll.IdsResponse>
		where TChair : class, IChair
	{
		private readonly DbContext _dbContext;

		public ChairGetAllIdsActivityBase(DbContext dbContext)
		{
			_dbContext = dbContext;
		}

		public override async Task Execute(BehaviorContext<SagaState, ChairGetAll.IdsResponse> context, IBehavior<SagaState, ChairGetAll.IdsResponse> next)
		{
			// Reads identifiers untracked, since only the difference is needed here; a list of one
			// event is compared with that event's chairs only.
			var dbIds = await _dbContext
											.Set<TChair>()
											.AsNoTracking()
											.Where(x => context.Message.EventId == null || x.EventId == context.Message.EventId)
											.Select(x => x.Id)
											.ToListAsync(context.CancellationToken);

			// Stored minus received; if the received list is empty, all chairs of its event (of every
			// event when it names none) are removed.
			var entitiesToRemove = _dbContext.Set<TChair>()
																				.Where(x => dbIds
																											.Except(context.Message.Data).Contains(x.Id));

			_dbContext.RemoveRange(entitiesToRemove);
			await _dbContext.SaveChangesAsync(context.CancellationToken);
			await base.Execute(context, next);
		}
	}
}
