/*
 * Reads this machine's hardware details from WMI for the wipe report. Each method gives "" where
 * WMI or the value is missing, as under Mono, whose System.Management is not implemented.
 */
using System;
using System.Management;
using DataWiper;

namespace BribeTia
{
    internal static class HardwareInfo
    {
        /// <summary>
        /// The first non-empty value of the property among the instances of the WMI class.
        /// </summary>
        internal static string Query(string wmiClass, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        object value = item[property];
                        if (value != null && value.ToString().Trim().Length > 0) return value.ToString().Trim();
                    }
                }
            }
            catch (Exception) { }
            return "";
        }

        public static string GetProcessorInformation()
        {
            return Query("Win32_Processor", "Name");
        }

        /// <summary>
        /// The installed memory, formatted, for example "16 GB".
        /// </summary>
        public static string GetPhysicalMemory()
        {
            long bytes;
            if (!long.TryParse(Query("Win32_ComputerSystem", "TotalPhysicalMemory"), out bytes)) return "";
            return FileHelpers.FormatFileSize(bytes);
        }

        public static string GetModelNumber()
        {
            return Query("Win32_ComputerSystem", "Model");
        }

        public static string GetBoardMaker()
        {
            return Query("Win32_BaseBoard", "Manufacturer");
        }

        public static string GetCPUManufacturer()
        {
            return Query("Win32_Processor", "Manufacturer");
        }
    }
}
