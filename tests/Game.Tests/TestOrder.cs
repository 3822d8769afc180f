using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The game keeps its state in statics (the facade, the engine's scene, the hall client): tests run one at a
// time, the classes in the order of their names, so that every run meets the same state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.CollectionsByName", "Game.Tests")]

namespace Game.Tests
{
    public class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
