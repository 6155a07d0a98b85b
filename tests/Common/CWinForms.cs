using Xunit;

// Mono's WinForms runs one modal dialog loop at a time, and the dialog tests look through the one list of open
// forms: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
