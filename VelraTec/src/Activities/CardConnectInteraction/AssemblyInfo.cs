// The tests and the processors' stand-in (stubs/GatewayJobs) reach the gateway interaction the way
// the payment processors do, through its internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GatewayJobs")]
