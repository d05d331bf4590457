/*
 * Finds the CPUCounter folder by climbing from the test's output directory and builds the Example
 * project only when Example.exe is absent. It then reads the labelled counts from the example's
 * output and checks the hyper-threading status against lscpu's threads per core.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
	/// <summary>
	/// Runs the CPUCounter example under Mono and checks its counts against nproc and lscpu.
	/// </summary>
	public class CPUCounterTests
	{
		static string Run(string file, string args, string dir)
		{
			var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, RedirectStandardOutput = true, UseShellExecute = false };
			// LC_ALL=C keeps lscpu's labels and digits in the untranslated form that the Number
			// regex expects.
			psi.Environment["LC_ALL"] = "C";
			using var p = Process.Start(psi);
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.True(p.ExitCode == 0, file + " " + args + " exited with " + p.ExitCode);
			return output;
		}

		static int Number(string text, string label) =>
			int.Parse(Regex.Match(text, "^" + Regex.Escape(label) + @":\s*(-?\d+)", RegexOptions.Multiline).Groups[1].Value);

		[Fact]
		public void ExampleCountsMatchNprocAndLscpu()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "CPUCounter")))
				root = Path.GetDirectoryName(root);
			string dir = Path.Combine(root, "CPUCounter", "Example", "bin", "Debug", "net48");
			if (!File.Exists(Path.Combine(dir, "Example.exe")))
				Run("dotnet", "build CPUCounter/Example/Example.csproj", root);

			string output = Run("mono", "Example.exe", dir);
			int nproc = int.Parse(Run("nproc", "", root).Trim());
			int threadsPerCore = Number(Run("lscpu", "", root), "Thread(s) per core");
			string status = Regex.Match(output, @"^Status: (\w+)", RegexOptions.Multiline).Groups[1].Value;
			int logical = Number(output, "Logical processors per physical processor");
			int physical = Number(output, "Physical processors");

			if (threadsPerCore > 1)
				Assert.Equal("HT_ENABLED", status);
			else
				Assert.Contains(status, new[] { "HT_NOT_CAPABLE", "HT_DISABLED" });
			Assert.Equal(threadsPerCore, logical);
			// nproc counts logical CPUs, so 8 with 2 threads per core expects 4 physical.
			Assert.Equal(nproc / threadsPerCore, physical);
		}
	}
}
