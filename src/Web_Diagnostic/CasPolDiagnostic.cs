/*
 * Reports which .NET code access security policy versions a machine has and queries their policy
 * through CasPol.exe. The constructor alone sets the two version flags by reading subkey names
 * under the policy registry key. Every later call checks those flags first and returns null when
 * the version it needs is absent. The list methods run that version's CasPol.exe with
 * machine-level group listing, read its whole output and keep only the numbered group lines.
 * ResolveDll instead runs group resolution for a URL and returns the raw output.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Web_Diagnostic
{
	internal class CasPolDiagnostic
	{
		#region Constants
		private const string FrameWorkDir = "\\Microsoft.NET\\Framework\\";
		private const string ResolveDllPerm = "-rsg ";
		private const string ListMachinePerm = "-m -lg";
		private const string PolicyKey = @"SOFTWARE\Microsoft\.NETFramework\policy";
		#endregion

		string WinDir = "";

		bool is1_1Installed = false;
		bool is2_0Installed = false;

		public CasPolDiagnostic()
		{
			//Retrieve the windows directory from the windir environment var
			WinDir = Environment.GetEnvironmentVariable("windir");

			//Determine if the 1_1 or 2_0 directories exist in the frame work regedit key
			RegistryKey policy = Registry.LocalMachine.OpenSubKey(PolicyKey);
			// Without the policy key neither version is installed.
			if (policy == null)
				return;
			String[] polVersions = policy.GetSubKeyNames();
			foreach(String version in polVersions)
			{
				// Names must match exactly; any other subkey under the policy key is ignored.
				if (version == "v1.1")
                    is1_1Installed = true;
                    
                else if (version == "v2.0")
                    is2_0Installed = true;
			}
			policy.Close();
			policy = null;
			polVersions = null;
		}

		private string[] ParseCasPolList(string rawResult)
		{
            if (rawResult == null || rawResult == "")
                return null;

			string[] groups = null;
			// Matches each label such as "1.1." or "1.2.3." and the rest of its line, so every
			// match is one whole group line.
			Regex reg = new Regex(@"(\d+\.\d+(\.\d+)?\.)\s+[^\r\n]+", RegexOptions.Multiline);
			MatchCollection mc = reg.Matches(rawResult);
			// Sized to the match count, so output with no group lines yields an empty array,
			// unlike null or empty input, which yields null.
			groups = new String[mc.Count];
			for(int i = 0; i < mc.Count; i++)
			{
				groups[i] = mc[i].Value;
			}
			mc = null;
			reg = null;
			return groups;
		}

		public string[] List1_1Groups()
		{
			if(is1_1Installed == false)
				return null;

			string rawResult = "";

			StringBuilder cmdPath = new StringBuilder(WinDir);
			cmdPath.Append(FrameWorkDir);
			cmdPath.Append(@"v1.1.4322\CasPol.exe");
			string cmd = cmdPath.ToString();

			ProcessStartInfo psi = new ProcessStartInfo(cmd, ListMachinePerm);
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = new Process();
			p.StartInfo = psi;
			p.Start();
			// ReadToEnd blocks until CasPol closes its output, so the result is complete when
			// Close runs.
			rawResult = p.StandardOutput.ReadToEnd();
			cmd = null;
			cmdPath = null;
			psi = null;
			p.Close();
			p.Dispose();
			p = null;

			return ParseCasPolList(rawResult);
		}

		public string[] List2_0Groups()
		{
			if(is2_0Installed == false)
				return null;

			string rawResult = "";

			StringBuilder cmdPath = new StringBuilder(WinDir);
			cmdPath.Append(FrameWorkDir);
			cmdPath.Append(@"v2.0.50727\CasPol.exe");
			string cmd = cmdPath.ToString();

			ProcessStartInfo psi = new ProcessStartInfo(cmd, ListMachinePerm);
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = new Process();
			p.StartInfo = psi;
			p.Start();
			rawResult = p.StandardOutput.ReadToEnd();
			cmd = null;
			cmdPath = null;
			psi = null;
			p.Close();
			p.Dispose();
			p = null;

			return ParseCasPolList(rawResult);
		}

		public string ResolveDll(string url)
		{
			if(is1_1Installed == false && is2_0Installed == false)
				return null;

			string result = "";

			StringBuilder cmdPath = new StringBuilder(WinDir);
			cmdPath.Append(FrameWorkDir);

			// When both versions are installed, the 2.0 tool is used.
			if(is2_0Installed)
				cmdPath.Append(@"v2.0.50727\CasPol.exe");
			else if(is1_1Installed)
				cmdPath.Append(@"v1.1.4322\CasPol.exe");
			string cmd = cmdPath.ToString();

			// Quotes are removed so the URL stays one quoted argument. A trailing backslash is
			// doubled so it cannot escape the closing quote: "C:\dir\" becomes "C:\dir\\".
			string safeUrl = (url ?? "").Replace("\"", "");
			if (safeUrl.EndsWith("\\"))
				safeUrl += "\\";
			
			ProcessStartInfo psi = new ProcessStartInfo(cmd, ResolveDllPerm + " \"" + safeUrl + "\"");
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = new Process();
			p.StartInfo = psi;
			p.Start();
			result = p.StandardOutput.ReadToEnd();
			cmd = null;
			cmdPath = null;
			psi = null;
			p.Close();
			p.Dispose();
			p = null;
			return result;
		}

		public bool Is1_1Installed
		{
			get{return is1_1Installed;}
		}

		public bool Is2_0Installed
		{
			get{return is2_0Installed;}
		}
	}
}
