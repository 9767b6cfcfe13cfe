// The program keeps state in statics (the main-thread queue, user defaults, undo tags, the
// figure factory), so test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
