// Starts the plain gateway and terminal stand-in (StandIn.cs) on 127.0.0.1 and the port given,
// until the process is stopped.
using System;
using System.Threading;

namespace GatewayStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (new StandIn(int.Parse(args[0])))
            {
                Console.WriteLine("stand-in gateway and terminal listening on 127.0.0.1:" + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
