using Xunit;

// The threads share static queues, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
