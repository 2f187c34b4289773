// The tests share the process environment (GAME_DATA, GAME_SERVER): they run one at a time.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
