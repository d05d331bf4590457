using System;

namespace CPUCounter.Example
{
	/// <summary>
	/// Prints the hyper-threading status and both processor counts of this machine.
	/// </summary>
	class Program
	{
		static void Main()
		{
			int logical = 0, physical = 0;
			CPUCountStatus status = CPUCount.GetCPUCount(ref logical, ref physical);
			Console.WriteLine("Status: " + status);
			Console.WriteLine("Logical processors per physical processor: " + logical);
			Console.WriteLine("Physical processors: " + physical);
		}
	}
}
