// The tests share one program state (settings, session, port, forms): they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
