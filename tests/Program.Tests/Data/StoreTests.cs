/*
 * Exercises the IZ.Core data layer over ZMemoryDataRepository. The tests cover upsert, required
 * and optional loads, saving object graphs, child keys that repeat under different parents,
 * resolving navigations from the store, duplicate keys, rollback, and atomic execution per owner.
 * Each test builds its own context, and Book joins Shelf through ShelfId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Program.Tests.Data
{
    public class StoreTests
    {
        /// <summary>
        /// The Books list starts empty, so books added to it are saved with the shelf.
        /// </summary>
        public class Shelf : ModelId
        {
            public string Name { get; set; }
            public int Count { get; set; }
            public List<Book> Books { get; set; } = new();
        }

        /// <summary>
        /// With Id and ShelfId together as the key, two books with the same Id can live on
        /// different shelves.
        /// </summary>
        [ApiKey(nameof(Id), nameof(ShelfId))]
        public class Book : ModelId
        {
            public string ShelfId { get; set; }
            public Shelf Shelf { get; set; }
        }

        /// <summary>
        /// A null logger is enough for these tests.
        /// </summary>
        private static IZContext NewContext() =>
            new ZContext(new ServiceCollection().AddSingleton<IZDataRepository, ZMemoryDataRepository>().BuildServiceProvider(), null);

        [Fact]
        public async Task UpsertOfAnExistingModelUpdatesIt()
        {
            var context = NewContext();
            // The filter finds the shelf by name; the callback sets the name only on creation and
            // the count on every call.
            Task<Shelf> Upsert(int count) => context.UpsertModel(context.QueryFor<Shelf>().Filter(s => s.Name == "jazz"),
                (shelf, state) =>
                {
                    if (state == DataState.Created) shelf.Name = "jazz";
                    shelf.Count = count;
                    return Task.CompletedTask;
                });

            var created = await Upsert(1);
            var updated = await Upsert(2);

            // The second call finds and updates the first model, so there is one row with count 2.
            Assert.Same(created, updated);
            Assert.Equal(2, (await context.QueryFor<Shelf>().LoadRequiredDataModelAsync()).Count);
            Assert.Equal(1, await context.QueryFor<Shelf>().LoadCountAsync());
        }

        [Fact]
        public async Task LoadRequiredModelIdOfAnUnknownIdIsNotFound()
        {
            var context = NewContext();
            await Assert.ThrowsAsync<NotFoundZException>(() => context.LoadRequiredModelId<Shelf>("missing"));
            // The required load throws NotFoundZException, while LoadModelId returns null for the
            // same id.
            Assert.Null(await DataModelLoader.LoadModelId<Shelf>(context, "missing"));
        }

        [Fact]
        public async Task SavedGraphsAreQueriedAndFetchedByTheirKeys()
        {
            var context = NewContext();
            var shelf = context.CreateModelId<Shelf>("s1");
            shelf.Books.Add(new Book { Id = "b1" });
            // The book added through shelf.Books is not queryable until the save.
            await context.Data.AddAsync(shelf, new Shelf { Id = "s2" });
            Assert.Equal(0, await context.QueryFor<Book>().LoadCountAsync());
            // This book is tied to s1 only through ShelfId.
            await context.Data.AddAsync(new Book { Id = "b2", ShelfId = "s1" });
            await context.Data.SaveAsync();

            // Both books are on s1, however they were linked; the descending sort gives b2 then
            // b1, and Fetch fills each Shelf.
            var books = await context.QueryFor<Book>().Fetch(b => b.Shelf).Filter(b => b.Shelf.Id == "s1").SortDsc(b => b.Id).LoadDataModelsAsync();
            Assert.Equal(new[] { "b2", "b1" }, books.Select(b => b.Id));
            // The fetched Shelf is the same tracked instance as the one created above.
            Assert.Same(shelf, books[0].Shelf);
            // The list is cleared so the count of 2 shows that Fetch refilled it from the store.
            shelf.Books.Clear();
            var fetched = await DataModelLoader.QueryForId<Shelf>(context, "s1").Fetch(s => s.Books).LoadRequiredDataModelAsync();
            Assert.Equal(2, fetched.Books.Count);
        }

        [Fact]
        public async Task ApiKeyColumnsKeepChildIdsApart()
        {
            var context = NewContext();
            var jazz = new Shelf { Id = "jazz", Books = { new Book { Id = "1" } } };
            var rock = new Shelf { Id = "rock", Books = { new Book { Id = "1" } } };
            await context.Data.AddAsync(jazz, rock);
            await context.Data.SaveAsync();
            jazz.Books.Clear();

            // Both books with Id "1" were stored, since their keys differ by ShelfId.
            Assert.Equal(2, await context.QueryFor<Book>().Filter(b => b.Id == "1").LoadCountAsync());
            var shelves = await context.QueryFor<Shelf>().Fetch(s => s.Books).SortAsc(s => s.Id).LoadDataModelsAsync();
            // Each shelf gets back exactly its own book, and that book's Shelf points back to it.
            Assert.All(shelves, s => Assert.Same(s, s.Books.Single().Shelf));
        }

        [Fact]
        public async Task NavigationsResolveFromTheStoreWhenNotLoaded()
        {
            var context = NewContext();
            // The ModelId type argument lets one call add shelves and books together.
            await context.Data.AddAsync<ModelId>(new Shelf { Id = "s1" }, new Book { Id = "b1", ShelfId = "s1" }, new Book { Id = "b2", ShelfId = "s1" });
            await context.Data.SaveAsync();
            var book = new Book { Context = context, ShelfId = "s1" };
            // The shelf is loaded from the store by the book's ShelfId; Required throws
            // NotFoundZException when none exists, as the s9 case shows.
            var shelf = await book.ResolveLocalId<Shelf>(nameof(Book.Shelf)).Required();
            shelf.Books.Clear();

            // The books are loaded by matching ShelfId to the shelf's id, shaped by the extra
            // query, and put into shelf.Books, which is why its count is 2 after the clear.
            var books = await shelf.ResolveArray<Book>(shelf.Id, nameof(Shelf.Books), nameof(Book.ShelfId), q => q.Fetch(b => b.Shelf).Filter(b => b.Shelf.Id == "s1").SortDsc(b => b.Id));

            Assert.Equal(new[] { "b2", "b1" }, books.Select(b => b.Id));
            Assert.Equal(2, shelf.Books.Count);
            await Assert.ThrowsAsync<NotFoundZException>(() => new Book { Context = context, ShelfId = "s9" }.ResolveLocalId<Shelf>(nameof(Book.Shelf)).Required());
        }

        [Fact]
        public async Task AddingATakenKeyFailsTheSaveAsADuplicate()
        {
            var context = NewContext();
            await context.Data.AddAsync(new Shelf { Id = "s1", Name = "first" });
            await context.Data.SaveAsync();
            // Adding a taken key does not fail; the failure surfaces at SaveAsync.
            await context.Data.AddAsync(new Shelf { Id = "s1", Name = "second" });

            var failure = await Assert.ThrowsAnyAsync<Exception>(() => context.Data.SaveAsync());

            Assert.True(IZ.Core.DataRepositoryBase.IsDuplicateKey(failure));
            // Rollback drops the pending duplicate, so the stored shelf keeps its first name.
            context.Data.Rollback();
            Assert.Equal("first", (await context.LoadRequiredModelId<Shelf>("s1")).Name);
        }

        [Fact]
        public async Task RollbackRestoresTrackedValuesAndDropsUnsavedAdds()
        {
            var context = NewContext();
            await context.Data.AddAsync(new Shelf { Id = "s1", Name = "a" });
            await context.Data.SaveAsync();
            var shelf = await DataModelLoader.LoadRequiredModelId<Shelf>(context, "s1");
            shelf.Name = "b";
            await context.Data.AddAsync(new Shelf { Id = "s2" });
            Assert.True(context.Data.HasChanges);

            // The tracked Name goes back to "a", the unsaved s2 is dropped, and HasChanges turns
            // false.
            context.Data.Rollback();

            Assert.Equal("a", shelf.Name);
            Assert.False(context.Data.HasChanges);
            Assert.Equal(1, await context.QueryFor<Shelf>().LoadCountAsync());
        }

        [Fact]
        public async Task ExecuteAtomicSerialisesCallersOfOneOwner()
        {
            var context = NewContext();
            var owner = new Shelf { Id = "s1" };
            int inside = 0, most = 0;
            // Six callers share one owner; most records how many were inside at once and must stay
            // 1. The nested call on the same owner must return rather than wait, or the test never
            // completes.
            await Task.WhenAll(Enumerable.Range(0, 6).Select(_ => context.Data.ExecuteAtomic(owner, async o =>
            {
                most = Math.Max(most, Interlocked.Increment(ref inside));
                await Task.Delay(5);
                Interlocked.Decrement(ref inside);
                return await context.Data.ExecuteAtomic(o, x => Task.FromResult(x.Id));
            })));
            Assert.Equal(1, most);
        }
    }
}
