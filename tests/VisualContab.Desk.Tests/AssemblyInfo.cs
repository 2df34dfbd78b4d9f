using Xunit;

// Windows Forms under Mono runs one message loop: the desk tests, and the data tests beside them, run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
