using System.Runtime.InteropServices;
using System.Security;
using CPUCounter;

internal class Module
{
	/// <summary>
	/// These three were native code built into this assembly; they bind to the native part (native/cpucounter.c).
	/// </summary>
	[DllImport("cpucounter"), SuppressUnmanagedCodeSecurity]
	public static extern uint IsHyperThreadingSupported();

	[DllImport("cpucounter"), SuppressUnmanagedCodeSecurity]
	public static extern uint GetLogicalProcessorsPerPackage();

	[DllImport("cpucounter"), SuppressUnmanagedCodeSecurity]
	public static extern uint GetApicId();

	[DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint dwMilliseconds);

	/// <summary>
	/// Changes the affinity of the whole process, so every thread is moved, not only the caller.
	/// </summary>
	[DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetProcessAffinityMask(void* hProcess, uint dwProcessAffinityMask);

	/// <summary>
	/// Only the pointers are passed, so both masks are 32-bit and can only cover processors 0 to
	/// 31.
	/// </summary>
	[DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProcessAffinityMask(void* hProcess, uint* lpProcessAffinityMask, uint* lpSystemAffinityMask);

	[SuppressUnmanagedCodeSecurity, DllImport("Kernel32.dll")]
	public unsafe static extern void* GetCurrentProcess();

	[SuppressUnmanagedCodeSecurity, DllImport("Kernel32.dll")]
	public unsafe static extern void GetSystemInfo(_SYSTEM_INFO* lpSystemInfo);

	/// <summary>
	/// Pins the process to each processor in turn and reads its APIC id: a logical id above 0 inside a
	/// package means hyper-threading is on, and the packages are then the processors over the logical ones.
	/// </summary>
	public unsafe static CPUCountStatus CountProcessors(ref int LogicalNum, ref int PhysicalNum)
	{
		_SYSTEM_INFO info = new _SYSTEM_INFO();
		GetSystemInfo(&info);
		PhysicalNum = (int)info.dwNumberOfProcessors;
		if (IsHyperThreadingSupported() == 0)
		{
			LogicalNum = 1;
			return CPUCountStatus.HT_NOT_CAPABLE;
		}
		LogicalNum = (int)GetLogicalProcessorsPerPackage();
		if (LogicalNum < 1)
			return CPUCountStatus.HT_NOT_CAPABLE;

		byte mask = 0xFF;
		for (int i = 1; i < LogicalNum; i *= 2)
			mask = (byte)(mask << 1);
		void* process = GetCurrentProcess();
		uint processMask, systemMask;
		GetProcessAffinityMask(process, &processMask, &systemMask);
		if (processMask != systemMask)
		{
			PhysicalNum = -1;
			return CPUCountStatus.HT_CANNOT_DETECT;
		}
		bool htEnabled = false;
		for (uint bit = 1; bit != 0 && bit <= processMask; bit <<= 1)
		{
			if ((bit & processMask) != 0 && SetProcessAffinityMask(process, bit) != 0)
			{
				Sleep(0);
				if ((GetApicId() & ~mask & 0xFF) != 0)
					htEnabled = true;
			}
		}
		SetProcessAffinityMask(process, processMask);

		if (LogicalNum == 1)
			return CPUCountStatus.HT_DISABLED;
		if (!htEnabled)
			return CPUCountStatus.HT_SUPPORTED_NOT_ENABLED;
		PhysicalNum /= LogicalNum;
		return CPUCountStatus.HT_ENABLED;
	}
}

/// <summary>
/// Win32 SYSTEM_INFO; pointer-sized members, so 36 bytes in a 32-bit process and 48 in a 64-bit one.
/// </summary>
internal struct _SYSTEM_INFO
{
	public ushort wProcessorArchitecture;
	public ushort wReserved;
	public uint dwPageSize;
	public System.IntPtr lpMinimumApplicationAddress;
	public System.IntPtr lpMaximumApplicationAddress;
	public System.UIntPtr dwActiveProcessorMask;
	public uint dwNumberOfProcessors;
	public uint dwProcessorType;
	public uint dwAllocationGranularity;
	public ushort wProcessorLevel;
	public ushort wProcessorRevision;
}
