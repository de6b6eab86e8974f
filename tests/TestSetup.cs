using Xunit;

// The program keeps its managers as singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
