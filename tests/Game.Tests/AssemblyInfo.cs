using Xunit;

// The tests share the Unity stand-in's one scene, clock and PlayerPrefs, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
