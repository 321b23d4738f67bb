/*
 * Hosts the Windows service process: Main hands a single PhoenixService to ServiceBase.Run, while
 * RunInteractive starts each given service from a console, waits for a key, then stops them by
 * calling the protected OnStart and OnStop hooks through reflection.
 */
#region Namespaces
using System;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
#endregion Namespaces

namespace TimerService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;

            ServicesToRun = new ServiceBase[] 
			{ 
				
				new PhoenixService() 
				
			};
            // ServiceBase.Run blocks until the services stop, so Main returns only at shutdown.
            ServiceBase.Run(ServicesToRun);
        }

        static void RunInteractive(ServiceBase[] servicesToRun)
        {
            Console.WriteLine("Services running in interactive mode.");
            Console.WriteLine();

            // OnStart is protected, hence the NonPublic and Instance flags; invoking the base
            // method still dispatches to each service's override.
            MethodInfo onStartMethod = typeof(ServiceBase).GetMethod("OnStart",
                BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (ServiceBase service in servicesToRun)
            {
                Console.Write("Starting {0}...", service.ServiceName);
                // OnStart expects one string array of arguments, so an empty one is wrapped in the
                // object array.
                onStartMethod.Invoke(service, new object[] { new string[] { } });
                Console.Write("Started");
            }

            Console.WriteLine(
                "Press any key to stop the services " +
                "and end the process...");
            Console.ReadKey();
            Console.WriteLine();

            MethodInfo onStopMethod = typeof(ServiceBase).GetMethod("OnStop",
                BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (ServiceBase service in servicesToRun)
            {
                Console.Write("Stopping {0}...", service.ServiceName);
                // OnStop takes no parameters, so null is passed.
                onStopMethod.Invoke(service, null);
                Console.WriteLine("Stopped");
            }

            Console.WriteLine("All services stopped.");

            // Keep the console alive for a second to allow the user to see the message.
            Thread.Sleep(1000);
        }
    }
}
