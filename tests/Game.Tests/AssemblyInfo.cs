using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The game keeps its state in statics (UIManager, Client, DatabaseManager), as it does in the engine:
// the tests share one game, run one at a time, and the start and login come first.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("StartFirst", "Game.Tests")]

public class StartFirst : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName.EndsWith(" StartTests") ? 0 : 1);
    }
}
