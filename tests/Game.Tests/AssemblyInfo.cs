// The engine stand-in keeps one object tree and one clock, so test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
