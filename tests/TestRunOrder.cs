// The test classes run one after another: Mono 6.8 now and then fails the first calls into an assembly
// that two test threads load at once ("Method has zero rva").
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
