// The device stand-ins, the drivers' static state and the WinForms message loops of the UHF Manager's
// windows are shared by the whole test run, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
