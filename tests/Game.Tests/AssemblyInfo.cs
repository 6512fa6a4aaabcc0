using Xunit;

// The game keeps static state (Contexts.sharedInstance, Services, the engine's scene), so tests run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
