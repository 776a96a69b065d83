using Xunit;

// The stand-in's PluginManager.GetInstance and FastGlance are process-wide, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
