// Mono's Windows Forms is not safe for windows made on several threads at once: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
