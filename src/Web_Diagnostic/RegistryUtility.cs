/*
 * Reads and writes Internet Explorer zone settings and the .NET IE-host registry settings.
 * GetSites collects the current user's sites mapped to a zone: ParseKey walks the ZoneMap Domains
 * tree recursively and rebuilds host names from nested keys, while ParseRangeKey reads each Ranges
 * entry's address. GetSetting reads one numbered setting of a zone. EnableDebugFile checks that a
 * folder exists and is writable and then has SwitchDebugFile turn on DebugIEHost under HKLM with a
 * log path; DisableDebugFile turns it off again.
 */
using System;
using Microsoft.Win32;
using System.Collections;

namespace Web_Diagnostic
{
    class RegistryUtility
    {
        private const string DomainKey =
              "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\Domains";
        private const string RangeKey =
              "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\Ranges";
        private const string ZoneKey =
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones";
        /// <summary>
        /// Unlike the other keys, which are read from HKCU, this one is opened for writing under
        /// HKLM by SwitchDebugFile.
        /// </summary>
        private const string FrameworkKey = "Software\\Microsoft\\.NetFramework";
        public RegistryUtility()
        {
        }

        public ArrayList GetSites(Zone zone)
        {
            ArrayList result = new ArrayList();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(DomainKey);
            
            //Go through the root keys looking for sites
            foreach (string rootKey in key.GetSubKeyNames())
            {
                RegistryKey root = key.OpenSubKey(rootKey);
                ParseKey(root, "", zone, ref result);
                root.Close(); root = null;
            }

            key.Close();
            key = Registry.CurrentUser.OpenSubKey(RangeKey);
            foreach (string rootkey in key.GetSubKeyNames())
            {
                RegistryKey root = key.OpenSubKey(rootkey);
                ParseRangeKey(root, "", zone, ref result);
                root.Close();root = null;
            }

            key.Close();key = null;

            return result;
        }

        private void ParseKey(RegistryKey key, string parentKey, Zone zone, ref ArrayList result)
        {
            object httpFlag = key.GetValue("http");
            object httpsFlag = key.GetValue("https");
            string siteName = key.Name.Substring(key.Name.LastIndexOf('\\') + 1, key.Name.Length - key.Name.LastIndexOf('\\') - 1);
            if (parentKey != "")
                parentKey = "." + parentKey;

            //look to see if that url is in the desired zone
            if (httpFlag != null)
                if ((int)httpFlag == (int)zone)
                    result.Add("http://" + siteName + parentKey);

            //look to see if that url is in the desired zone
            if (httpsFlag != null)
                if ((int)httpsFlag == (int)zone)
                    result.Add("https://" + siteName + parentKey);

            //Now parse the children
            foreach (string subKeyName in key.GetSubKeyNames())
            {
                RegistryKey subKey = key.OpenSubKey(subKeyName);
                ParseKey(subKey, siteName + parentKey, zone, ref result);
                subKey.Close(); subKey = null;
            }
        }

        private void ParseRangeKey(RegistryKey key, string parentKey, Zone zone, ref ArrayList result)
        {
            object httpFlag = key.GetValue("http");
            // Ranges entries are read one level deep only. The address comes from the :Range value
            // and is used only when an http or https flag matches.
            object range = key.GetValue(":Range");
            object httpsFlag = key.GetValue("https");

            //look to see if that url is in the desired zone
            if (httpFlag != null)
                if ((int)httpFlag == (int)zone)
                    result.Add("http://" + range.ToString());

            //look to see if that url is in the desired zone
            if (httpsFlag != null)
                if ((int)httpsFlag == (int)zone)
                    result.Add("https://" + range.ToString());
        }

        public PermissionLevel GetSetting(SecuritySettings setting, Zone zone)
        {
            PermissionLevel result = PermissionLevel.NotFound;
            // Zones are subkeys named by the zone number, and settings are values named by the
            // setting number. A missing value leaves the result at NotFound.
            string path = ZoneKey + "\\" + ((int)zone).ToString();

            RegistryKey key = Registry.CurrentUser.OpenSubKey(path);

            object raw = key.GetValue(((int)setting).ToString());

            // A boxed DWORD must unbox as int before the enum cast.
            if (raw != null)
                result = (PermissionLevel)(int)raw;

            key.Close();key = null;

            return result;
        }

        public LogResults EnableDebugFile(string path, string filename)
        {
            LogResults result = LogResults.Succeeded;
            
            //check for directory existence
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
            if (!di.Exists)
                return LogResults.DirectoryDoesNotExist;

            //Assume that since the directory exists, we can write to it.
            try
            {
                // Write probe: a GUID-named subfolder is created and then removed. Any failure
                // here is reported as PermissionDenied, and the registry is not touched.
                Guid guid = System.Guid.NewGuid();
                di.CreateSubdirectory(guid.ToString());
                System.IO.Directory.Delete(System.IO.Path.Combine(di.FullName, guid.ToString()));
            }
            catch(Exception)
            {
                return LogResults.PermissionDenied;
            }

            // For example, path C:\ and a GUID filename give C:\<guid>.log as IEHostLogFile.
            result = SwitchDebugFile(true, System.IO.Path.Combine(path, filename+".log"));

            return result;
        }

        public LogResults DisableDebugFile()
        {
            // Disabling writes DebugIEHost as 0 and leaves IEHostLogFile as it was.
            return SwitchDebugFile(false,"");
        }

        //assume that the key exists
        //It should be created when .net is installed
        private LogResults SwitchDebugFile(bool enabled, string path)
        {
            LogResults result = LogResults.Succeeded;
            RegistryKey key = null;
            int value = enabled ? 1 : 0;

            try
            {
                // A SecurityException maps to PermissionDenied. Any other failure, including a
                // null key when the key is absent, maps to Unknown.
                key = Registry.LocalMachine.OpenSubKey(FrameworkKey,true);
                key.SetValue("DebugIEHost", value, RegistryValueKind.DWord);
                if (enabled)
                {
                    key.SetValue("IEHostLogFile", path, RegistryValueKind.String);
                }
            }
            catch (System.Security.SecurityException)
            {
                result = LogResults.PermissionDenied;
            }
            catch (Exception)
            {
                result = LogResults.Unknown;
            }
            finally
            {
                // Closing the key in finally releases it on every outcome.
                if (key != null)
                    key.Close();
            }

            return result;
        }
    }
}
