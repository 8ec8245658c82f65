using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The game keeps its state in statics (UIManager, Client, DatabaseManager), as it does in the engine:
// the tests share one game, run one at a time, and the start and login come first. The wall test comes
// last: its logins as another account leave the client's clock (frame time, faster than the server's)
// ahead of the timed jobs later tests wait for. The academy test comes just before it: it raises the one
// army tier with a next level to its last, so the alliance help test (J031) researches that tier first.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("StartFirst", "Game.Tests")]

public class StartFirst : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return collections.OrderBy(c => c.DisplayName.EndsWith(" StartTests") ? 0 : c.DisplayName.EndsWith(" WallRepairTests") ? 3
            : c.DisplayName.EndsWith(" TechnologyTests") ? 2 : 1);
    }
}
