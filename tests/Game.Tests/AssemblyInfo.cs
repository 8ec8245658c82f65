// The game keeps its state in statics (UIManager, Client, DatabaseManager), as it does in the engine:
// the tests share them and run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
