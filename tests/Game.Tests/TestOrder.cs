// The game keeps its state in statics (the facade, the engine's scene, the hall client): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
