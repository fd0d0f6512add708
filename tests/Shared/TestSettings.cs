// Shared by the parts' test projects: one Game per process at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
