// Stand-in for CasPol.exe, the .NET Framework's code access security policy tool, which only
// Windows has. It answers the two calls Web Diagnostic makes:
//   -m -lg         lists the code groups of the machine policy level, numbered as CasPol does;
//   -rsg "<url>"   lists the groups of that level that code from the URL belongs to.
// The machine policy is the framework's default one. The zone of an http(s) URL comes from the
// user's zone map in the registry, the same keys Web Diagnostic reads for its trusted sites.
using System;
using Microsoft.Win32;

namespace CasPol
{
    internal class CodeGroup
    {
        public string Name;
        public string PermissionSet;
        public string Zone;
        public CodeGroup[] Children;

        public CodeGroup(string name, string permissionSet, string zone, params CodeGroup[] children)
        {
            Name = name;
            PermissionSet = permissionSet;
            Zone = zone;
            Children = children;
        }
    }

    internal static class Program
    {
        private const string DomainKey =
              "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\ZoneMap\\Domains";

        /// <summary>
        /// Zone names by the number a zone map entry holds.
        /// </summary>
        private static readonly string[] Zones = { "MyComputer", "Intranet", "Trusted", "Internet", "Untrusted" };

        private static readonly CodeGroup MachinePolicy = new CodeGroup("All code", "Nothing", null,
            new CodeGroup("Zone - MyComputer", "FullTrust", "MyComputer"),
            new CodeGroup("Zone - Intranet", "LocalIntranet", "Intranet"),
            new CodeGroup("Zone - Internet", "Internet", "Internet"),
            new CodeGroup("Zone - Untrusted", "Nothing", "Untrusted"),
            new CodeGroup("Zone - Trusted", "Internet", "Trusted"));

        private static int Main(string[] args)
        {
            string zone = null;
            if (args.Length > 0 && args[0] == "-rsg")
            {
                if (args.Length < 2 || args[1] == "")
                {
                    Console.WriteLine("ERROR: -rsg needs the URL or path of an assembly");
                    return 1;
                }
                zone = ZoneOf(args[1]);
            }
            else if (!(args.Length == 2 && args[0] == "-m" && args[1] == "-lg"))
            {
                Console.WriteLine("ERROR: Invalid option: " + String.Join(" ", args));
                return 1;
            }

            Console.WriteLine("Code access security policy tool (stand-in)");
            Console.WriteLine();
            Console.WriteLine("Level = Machine");
            Console.WriteLine();
            Console.WriteLine("Code Groups:");
            Console.WriteLine();
            Print(MachinePolicy, "1", "", zone);
            return 0;
        }

        /// <summary>
        /// Prints a group and its children, numbered by their place in the policy. With a zone, a
        /// group of another zone is left out, and its children are never tested.
        /// </summary>
        private static void Print(CodeGroup group, string number, string indent, string zone)
        {
            if (zone != null && group.Zone != null && group.Zone != zone)
                return;
            Console.WriteLine(indent + number + ".  " + group.Name + ": " + group.PermissionSet);
            for (int i = 0; i < group.Children.Length; i++)
                Print(group.Children[i], number + "." + (i + 1), indent + "   ", zone);
        }

        private static string ZoneOf(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile)
                return "MyComputer";
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                return "Internet";

            int mapped = MappedZone(uri.Host, uri.Scheme);
            if (mapped >= 0 && mapped < Zones.Length)
                return Zones[mapped];
            return uri.Host.IndexOf('.') < 0 ? "Intranet" : "Internet";
        }

        /// <summary>
        /// The zone map holds a key per domain and, under it, a key per lower label, so
        /// www.example.com is Domains\example.com\www. The deepest key on the host's path that has
        /// a value for the scheme gives the zone; -1 when none has.
        /// </summary>
        private static int MappedZone(string host, string scheme)
        {
            int zone = -1;
            RegistryKey domains = Registry.CurrentUser.OpenSubKey(DomainKey);
            if (domains == null)
                return zone;
            foreach (string root in domains.GetSubKeyNames())
            {
                if (host != root && !host.EndsWith("." + root))
                    continue;
                string[] labels = host.Substring(0, host.Length - root.Length).Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                RegistryKey key = domains.OpenSubKey(root);
                for (int i = labels.Length; key != null; i--)
                {
                    object flag = key.GetValue(scheme);
                    if (flag is int)
                        zone = (int)flag;
                    key = i > 0 ? key.OpenSubKey(labels[i - 1]) : null;
                }
            }
            return zone;
        }
    }
}
