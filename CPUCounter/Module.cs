using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal class Module
{
	/// <summary>
	/// These three have no DllImport, so they bind to native code built into this assembly.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint IsHyperThreadingSupported();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint GetLogicalProcessorsPerPackage();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint GetApicId();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// Changes the affinity of the whole process, so every thread is moved, not only the caller.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetProcessAffinityMask(void* p0, uint p1);

	/// <summary>
	/// Only the pointers are passed, so both masks are 32-bit and can only cover processors 0 to
	/// 31.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), DllImport("Kernel32.dll"), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProcessAffinityMask(void* p0, uint* p1, uint* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("Kernel32.dll")]
	public unsafe static extern void* GetCurrentProcess();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("Kernel32.dll")]
	public unsafe static extern void GetSystemInfo(_SYSTEM_INFO* p0);
}
