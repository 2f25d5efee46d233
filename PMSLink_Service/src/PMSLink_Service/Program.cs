/*
 * Entry point that runs the process as the Windows service when there are no arguments. Given
 * exactly one recognized switch, it installs, uninstalls, starts or stops the service through
 * ServiceManager instead. The switch table is filled first because parsing and the usage text both
 * read it. Any exception from either path is written to the event log rather than shown.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Diagnostics;

using System.Reflection;

namespace PMSLink_Service
{
    static class Program
    {
        /// <summary>
        /// Maps lower-case switches to commands; Restart has no switch in this table.
        /// </summary>
        private static Dictionary<string, ServiceManagerCommand> _commands = new Dictionary<string, ServiceManagerCommand>();

        /// <summary>
        /// Main entry point for the service.
        /// </summary>
        static void Main(string[] args)
        {
            // Set before any resource string is read, including the error text used in the catch
            // below.
            PMSLinkLibrary.clsResourcePMSLink.SectionIni = "PMSLink";

            InitDictionary();

            try
            {
                // With no arguments the process hands itself to the service runtime and stays
                // there until the service ends.
                if (args.Length == 0)
                {
                    ServiceMain();
                    return;
                }

                if (args.Length > 0)
                {
                    ServiceManagerCommand command;

                    // More than one argument, or a switch not in the table, prints the usage and
                    // exits without running anything.
                    if (!TryParseCommandLine(args, out command))
                    {
                        PrintUsage();
                        return;
                    }

                    ServiceManager service = new ServiceManager();
                    service.RunCommand(command);
                }
            }
            catch (Exception e)
            {
                PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICEMAINERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        private static void InitDictionary()
        {
            _commands.Add("-install", ServiceManagerCommand.Install);
            _commands.Add("-uninstall", ServiceManagerCommand.UnInstall);
            _commands.Add("-start", ServiceManagerCommand.Start);
            _commands.Add("-stop", ServiceManagerCommand.Stop);
        }

        private static void ServiceMain()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
                { 
                new TheService() 
                };
            ServiceBase.Run(ServicesToRun);
        }

        private static bool TryParseCommandLine(string[] args, out ServiceManagerCommand command)
        {
            command = ServiceManagerCommand.Unknown;
            if (args.Length > 1)
            {
                return false;
            }

            // Lower-casing makes the switches case-insensitive, so "-Install" maps to Install.
            string arg = args[0].ToLower();
            if (_commands.ContainsKey(arg))
            {
                command = _commands[arg];
                return true;
            }
            return false;
        }

        private static void PrintUsage()
        {
            string name = Assembly.GetExecutingAssembly().ManifestModule.Name;

            Console.WriteLine(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICEUSAGE"));

            foreach (KeyValuePair<string, ServiceManagerCommand> pair in _commands)
            {
                Console.WriteLine("  " + name + " " + pair.Key);
            }

            // Blocks until input, so the usage text stays on screen.
            Console.Read();
        }
    }
}
