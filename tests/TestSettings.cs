using Xunit;

// The WinForms tests pump the message loop of the test thread: run them one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
