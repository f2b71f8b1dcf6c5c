/*
 * Reads single values from a plain-text key/value file whose path is fixed at construction; a file
 * that does not exist leaves the path empty, so every lookup returns an empty string.
 */
using System;
using System.IO;

namespace CheckAcrobatInst
{
    public class AppParams
    {
        string configurationFile = "";
        public string ConfigurationFile { get { return this.configurationFile; } }

        public AppParams(string _configurationFile)
        {
            if (File.Exists(_configurationFile))
                configurationFile = _configurationFile;
        }

        public string GetConfigurationVariable(string ConfigurationName)
        {
            if (ConfigurationFile == string.Empty)
                return "";

            string result = "";
            try
            {
                using (StreamReader sr = new StreamReader(ConfigurationFile))
                {
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        // The first line beginning with the name wins; one separator character
                        // after the name is skipped, so "app=setup.exe" yields "setup.exe".
                        if (line.StartsWith(ConfigurationName))
                        {
                            result = line.Substring(ConfigurationName.Length+1).Trim();
                            break;
                        }
                    }
                }
            }
            catch
            {
                // A read failure, or a matching line with nothing after the name, gives an empty
                // string.
                result = "";
            }
            return result;
        }

    }
}
