/*
 * Runs the library's replication consumers and consumer services against PostgreSQL. The Database
 * fixture is shared by the whole class, and each test starts its own bus host on it. Each Case
 * describes one entity kind: it builds named events through the mapper, and it reads stored rows
 * back as "id:state" strings. The tests that cover every kind at once call the services through
 * reflection, because the message types differ from one kind to another. Fresh Guids in each test
 * keep its rows apart from the rows of the other tests.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Bus.Replication.SessionTemplates;
using dalrimex.Programme.Core.Tests.Support;
using MassTransit.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace dalrimex.Programme.Core.Tests;

public sealed class ReplicationTests(Database database) : IClassFixture<Database>
{
    /// <summary>
    /// Every entity kind runs the same create, update and delete sequence, first for one record and
    /// then in bulk.
    /// </summary>
    [Fact] public Task Chairs_replicate() => Replicates(Case.Chair);

    [Fact] public Task Presentations_replicate() => Replicates(Case.Presentation);

    [Fact] public Task Rooms_replicate() => Replicates(Case.Room);

    [Fact] public Task Sessions_replicate() => Replicates(Case.Session);

    [Fact] public Task Speakers_replicate() => Replicates(Case.Speaker);

    [Fact] public Task Tags_replicate() => Replicates(Case.Tag);

    [Fact] public Task Tag_types_replicate() => Replicates(Case.TagType);

    /// <summary>
    /// Each event through the library's consumers into PostgreSQL: Created and Updated upsert, Deleted
    /// removes, and the bulk events do the same for many.
    /// </summary>
    private async Task Replicates(Case entity)
    {
        await using var provider = await BusHost.Start(database);
        var harness = provider.GetRequiredService<ITestHarness>();
        var mapper = provider.GetRequiredService<IMapper>();
        // Three new ids, so this run finds only its own rows in the shared database.
        var (a, b, c) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());

        // The last argument is the state that Stored reads back: "created" for id a is expected as
        // "{a}:created".
        await harness.Consume(entity.Event(mapper, "Created", a, "created"));
        Assert.Equal([$"{a}:created"], await entity.Stored(database, a));
        await harness.Consume(entity.Event(mapper, "Updated", a, "updated"));
        Assert.Equal([$"{a}:updated"], await entity.Stored(database, a));
        // A deletion carries only identifiers, so its state is empty.
        await harness.Consume(entity.Event(mapper, "Deleted", a, ""));
        Assert.Empty(await entity.Stored(database, a));

        await harness.Consume(entity.BulkEvent(mapper, "Created", "created", b, c));
        // The expected strings are sorted, so the check passes only if Stored returns them in that
        // same order.
        Assert.Equal(new[] { $"{b}:created", $"{c}:created" }.Order(), await entity.Stored(database, b, c));
        await harness.Consume(entity.BulkEvent(mapper, "Updated", "updated", b, c));
        Assert.Equal(new[] { $"{b}:updated", $"{c}:updated" }.Order(), await entity.Stored(database, b, c));
        await harness.Consume(entity.BulkEvent(mapper, "Deleted", "", b, c));
        Assert.Empty(await entity.Stored(database, b, c));
    }

    [Fact]
    public async Task Session_templates_are_added_updated_and_removed()
    {
        await using var provider = await BusHost.Start(database);
        // The service is resolved from a scope.
        using var scope = provider.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<ISessionTemplateConsumerService>();
        var (a, b) = (Guid.NewGuid(), Guid.NewGuid());

        await service.AddOrUpdateAsync(Template(a, 1), default);
        // The second call uses the same id, so it updates the row instead of adding one: a single
        // template is left, with ChairsCount 2.
        await service.AddOrUpdateAsync(Template(a, 2), default);
        Assert.Equal(2u, (await Templates(a)).Single().ChairsCount);

        // The get-all response serves as the bulk message. Template a is already stored, so it is
        // reported as updated, and b is reported as inserted.
        var (inserted, updated) = await service.AddOrUpdateRangeAsync<EntityResponseGetAllBase<SessionTemplate>, SessionTemplate>(
            new() { Data = [Template(a, 3), Template(b, 4)] }, default);
        Assert.Equal([b], inserted.Select(t => t.Id));
        Assert.Equal([a], updated.Select(t => t.Id));
        // Sorting by ChairsCount gives 3 then 4, which shows both rows were written.
        Assert.Equal(new uint?[] { 3, 4 }, (await Templates(a, b)).OrderBy(t => t.ChairsCount).Select(t => t.ChairsCount));

        Assert.True(await service.RemoveAsync(a, default));
        Assert.Equal([b], (await Templates(a, b)).Select(t => t.Id));
        // After b is removed, neither id is left.
        Assert.True(await service.RemoveRangeAsync([b], default));
        Assert.Empty(await Templates(a, b));
    }

    /// <summary>
    /// Every service's range upsert tells inserted rows from updated ones by whether the id was
    /// stored, so a bulk update with an unknown id inserts it.
    /// </summary>
    [Fact]
    public async Task A_bulk_update_inserts_unknown_ids_and_returns_them_apart_from_the_updated_ones()
    {
        await using var provider = await BusHost.Start(database);
        var mapper = provider.GetRequiredService<IMapper>();
        // Each kind runs in its own scope on the same provider.
        foreach (var entity in Case.All)
        {
            using var scope = provider.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService(entity.Service);
            var (known, unknown) = (Guid.NewGuid(), Guid.NewGuid());
            // Stores the known id with the state "old" before the bulk update.
            await Call(service, "AddOrUpdateAsync", [entity.Event(mapper, "Created", known, "old")]);

            var message = entity.BulkEvent(mapper, "Updated", "new", known, unknown);
            // The service returns the tuple (InsertedEntities, UpdatedEntities), and ITuple reads
            // its two items by position because the types are not known when the test is compiled.
            var result = (ITuple)(await Call(service, "AddOrUpdateRangeAsync", [message]))!;

            // Item 0 holds only the unknown id, now stored as "new", and item 1 holds only the
            // known one.
            Assert.Equal([$"{unknown}:new"], ((IEnumerable<object>)result[0]!).Select(entity.State));
            Assert.Equal([$"{known}:new"], ((IEnumerable<object>)result[1]!).Select(entity.State));
            Assert.Equal(new[] { $"{known}:new", $"{unknown}:new" }.Order(), await entity.Stored(database, known, unknown));
        }
    }

    [Fact]
    public async Task Removing_an_id_that_is_not_stored_answers_true_and_changes_nothing()
    {
        await using var provider = await BusHost.Start(database);
        var mapper = provider.GetRequiredService<IMapper>();
        foreach (var entity in Case.All)
        {
            using var scope = provider.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService(entity.Service);
            var kept = Guid.NewGuid();
            await Call(service, "AddOrUpdateAsync", [entity.Event(mapper, "Created", kept, "kept")]);

            // Removing an id that is not stored still returns true, and the row kept earlier
            // stays.
            Assert.Equal(true, await Call(service, "RemoveAsync", [Guid.NewGuid()]));
            Assert.Equal(true, await Call(service, "RemoveRangeAsync", [new[] { Guid.NewGuid() }]));
            Assert.Equal([$"{kept}:kept"], await entity.Stored(database, kept));
        }
    }

    /// <summary>
    /// Calls a consumer service method as its interface declares it; a generic method is closed over
    /// the message type and, for a bulk message, the type of its items.
    /// </summary>
    private static async Task<object?> Call(object service, string name, object[] arguments)
    {
        // GetMethod looks up the name on the service's concrete type.
        var method = service.GetType().GetMethod(name)!;
        if (method.IsGenericMethodDefinition)
        {
            var message = arguments[0].GetType();
            // A method with one type parameter is closed over the message type. A method with two
            // is also closed over the item type of Data: for a bulk update whose Data is
            // IList<Updated>, that gives (BulkUpdated, Updated).
            method = method.GetGenericArguments().Length == 1
                ? method.MakeGenericMethod(message)
                : method.MakeGenericMethod(message, message.GetProperty("Data")!.PropertyType.GetGenericArguments()[0]);
        }

        // The CancellationToken goes after the given arguments, because every consumer service
        // method takes it last.
        var task = (Task)method.Invoke(service, [.. arguments, CancellationToken.None])!;
        await task;
        // Result is read through reflection because the task's result type is known only at run
        // time.
        return task.GetType().GetProperty("Result")!.GetValue(task);
    }

    private static SessionTemplate Template(Guid id, uint chairs) => new() { Id = id, EventId = Case.EventId, ChairsCount = chairs };

    private async Task<List<SessionTemplate>> Templates(params Guid[] ids)
    {
        // Each read uses a new context, so it sees what the services have saved.
        await using var context = database.Context();
        return context.Set<SessionTemplate>().Where(t => ids.Contains(t.Id)).ToList();
    }
}
