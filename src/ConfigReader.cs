/*
 * Reads settings from an optional appsettings.json in the process's current working directory and
 * returns them as single strings or string lists. The static constructor builds one shared
 * configuration before either accessor runs. Reload-on-change lets later edits to the file show
 * through, and a missing file just yields no keys.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLEVEX
{
    public static class ConfigReader
    {
     
        private static readonly IConfigurationRoot Configuration;      

        static ConfigReader()
        {
            Configuration = new ConfigurationBuilder()
               .SetBasePath(System.IO.Directory.GetCurrentDirectory())
               .AddJsonFile("appsettings.json", optional: true, reloadOnChange: true)
               .Build();
        }

       

        public static string Get(String name)
        {
            try
            {
                // Nested keys are addressed with colon-separated paths such as "Section:Key"; an
                // absent key gives null.
                return Configuration[name];
            }
            catch (Exception)
            {
                return null;
            }
        }

       

        public static List<string> GetArray(string arrName)
        {
            try
            {
                // The section's own children in key order; nested sections have null values, and
                // the filter drops them along with empty entries.
                return Configuration.GetSection(arrName)
                .GetChildren()
                .Select(pair => pair.Value)
                .Where(x => !string.IsNullOrEmpty(x))
                .ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }
      

    }
}
