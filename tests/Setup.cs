using Xunit;

// The engine's scene, clock and GUI are global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
