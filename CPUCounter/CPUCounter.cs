/*
 * Counts processors: GetCPUCount hands both counts by reference to Module.CountProcessors, which
 * fills them and returns a hyper-threading status.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;

namespace CPUCounter
{
	public enum CPUCountStatus
	{
		HT_NOT_CAPABLE = 0,
		HT_ENABLED = 1,
		HT_DISABLED = 2,
		HT_SUPPORTED_NOT_ENABLED = 3,
		/// <summary>
		/// Returned when process and system affinity masks differ; PhysicalNum is then -1.
		/// </summary>
		HT_CANNOT_DETECT = 4
	}

	public struct CPUCount
	{
		public static CPUCountStatus GetCPUCount(ref int LogicalNum, ref int PhysicalNum)
		{
			return Module.CountProcessors(ref LogicalNum, ref PhysicalNum);
		}
	}
}
