/*
 * Deletes stored presentations whose identifiers are missing from a received full list of
 * identifiers, then runs the base activity's Execute. Every stored presentation is compared, with
 * no narrowing by event.
 */
namespace dalrimex.Programme.Core.Bus.Saga.Presentations
{
	using dalrimex.Bus.Saga;
	using dalrimex.Bus.Saga.Persistence.Base;
	using dalrimex.Programme.Core.Domain.Presentations;
	using MassTransit;
	using Microsoft.EntityFrameworkCore;

	public class PresentationGetAllIdsActivityBase<TPresentation> : ActivityBase<SagaState, PresentationGetAll.IdsResponse>
		where TPresentation : class, IPresentation
	{
		private readonly DbContext _dbContext;

		public PresentationGetAllIdsActivityBase(DbContext dbContext)
		{
			_dbContext = dbContext;
		}

		public override async Task Execute(BehaviorContext<SagaState, PresentationGetAll.IdsResponse> context, IBehavior<SagaState, PresentationGetAll.IdsResponse> next)
		{
			var dbIds = await _dbContext
												.Set<TPresentation>()
												.AsNoTracking()
												.Select(x => x.Id)
												.ToListAsync(context.CancellationToken);

			// Stored minus received: with stored {1,2,3} and received {2,3,4}, only 1 is removed
			// and 4 is not added. An empty received list removes every stored presentation.
			var entitiesToRemove = _dbContext.Set<TPresentation>()
																				.Where(x => dbIds
																											.Except(context.Message.Data).Contains(x.Id));

			_dbContext.RemoveRange(entitiesToRemove);
			// The deletions are saved before the base Execute runs.
			await _dbContext.SaveChangesAsync(context.CancellationToken);
			await base.Execute(context, next);
		}
	}
}
