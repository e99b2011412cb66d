/*
 * Switches the computer's network adapters on or off through WMI. Main tests the first
 * command-line argument case-insensitively for a keyword, then runs a routine that queries every
 * Win32_NetworkAdapter instance, adds its name to a shared static list and invokes Enable or
 * Disable on it. A failure on one adapter does not stop the rest. Two instance helpers look
 * adapters up by exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace ConsoleApp3
{
    class Program
    {
        static List<string> netWorkList = new List<string>();

        static void Main(string[] args)
        {
            // With no arguments nothing is called and the process exits normally.
            if (args.Length != 0)
            {

                if(args[0].Trim().ToLower().Contains("enable"))
                {
                    NetWorkListEnable();
                    return;
                }

                if (args[0].Trim().ToLower().Contains("disable"))
                {
                    NetWorkListDisable();
                }
            }
        }

        public static void NetWorkListEnable()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * From Win32_NetworkAdapter");

            // Every adapter returned is toggled, with no filter on adapter type or current state.
            foreach (ManagementObject mo in mos.Get())
            {
                netWorkList.Add(mo["Name"].ToString());

                EnableNetWork(mo);     
            }
        }

        public static void NetWorkListDisable()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * From Win32_NetworkAdapter");

            foreach (ManagementObject mo in mos.Get())
            {
                netWorkList.Add(mo["Name"].ToString());

                DisableNetWork(mo);
            }
        }

        public static bool DisableNetWork(ManagementObject network)
        {
            // Any exception from the WMI call, such as a refused request, becomes false, so the
            // calling loop goes on to the next adapter.
            try
            {
                network.InvokeMethod("Disable", null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool EnableNetWork(ManagementObject network)
        {
            try
            {
                network.InvokeMethod("Enable", null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool NetWorkState(string netWorkName)
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * From Win32_NetworkAdapter");

            foreach (ManagementObject mo in mos.Get())
            {
                // The match is exact and case-sensitive, so "Ethernet" does not match "ethernet".
                // True means only that the adapter exists, not that it is enabled.
                if (mo["Name"].ToString() == netWorkName)
                {
                    return true;
                }
            }

            return false; 
        }

        public ManagementObject NetWork(string networkname)
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * From Win32_NetworkAdapter");

            foreach (ManagementObject mo in mos.Get())
            {
                if (mo["Name"].ToString() == networkname)
                {
                    // The first adapter with that name is returned, or null if none match.
                    return mo;
                }
            }

            return null;
        }

    }  
}
