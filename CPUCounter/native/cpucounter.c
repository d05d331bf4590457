/* Native part of CPUCounter: the Kernel32 calls Module imports, over Linux, and the three CPUID helpers. */
#define _GNU_SOURCE
#include <dirent.h>
#include <sched.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef struct {
	uint16_t wProcessorArchitecture, wReserved;
	uint32_t dwPageSize;
	void *lpMinimumApplicationAddress, *lpMaximumApplicationAddress;
	uintptr_t dwActiveProcessorMask;
	uint32_t dwNumberOfProcessors, dwProcessorType, dwAllocationGranularity;
	uint16_t wProcessorLevel, wProcessorRevision;
} SYSTEM_INFO;

/* Reads a Linux cpu list ("0-3,8") as a mask of processors 0 to 31, as the 32-bit masks of Module. */
static uint32_t read_list(const char *path)
{
	char buf[256], *p = buf;
	uint32_t mask = 0;
	FILE *f = fopen(path, "r");
	if (!f) return 0;
	if (!fgets(buf, sizeof buf, f)) buf[0] = 0;
	fclose(f);
	while (*p >= '0' && *p <= '9') {
		long a = strtol(p, &p, 10), b = a;
		if (*p == '-') b = strtol(p + 1, &p, 10);
		for (; a <= b && a < 32; a++) mask |= 1u << a;
		if (*p == ',') p++;
	}
	return mask;
}

static uint32_t to_mask(const cpu_set_t *set)
{
	uint32_t mask = 0;
	for (int i = 0; i < 32; i++) if (CPU_ISSET(i, set)) mask |= 1u << i;
	return mask;
}

void Sleep(uint32_t ms)
{
	struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000 };
	if (ms == 0) sched_yield(); else nanosleep(&t, NULL);
}

void *GetCurrentProcess(void) { return (void *)(intptr_t)-1; }

int GetProcessAffinityMask(void *process, uint32_t *processMask, uint32_t *systemMask)
{
	cpu_set_t set;
	if (sched_getaffinity(0, sizeof set, &set) != 0) return 0;
	*processMask = to_mask(&set);
	*systemMask = read_list("/sys/devices/system/cpu/online");
	return 1;
}

/* Windows moves every thread of the process, so every task of /proc/self/task gets the mask. */
int SetProcessAffinityMask(void *process, uint32_t mask)
{
	cpu_set_t set;
	struct dirent *e;
	DIR *d;
	CPU_ZERO(&set);
	for (int i = 0; i < 32; i++) if (mask & (1u << i)) CPU_SET(i, &set);
	if (sched_setaffinity(0, sizeof set, &set) != 0) return 0;
	if ((d = opendir("/proc/self/task")) != NULL) {
		while ((e = readdir(d)) != NULL) if (e->d_name[0] != '.') sched_setaffinity(atoi(e->d_name), sizeof set, &set);
		closedir(d);
	}
	return 1;
}

void GetSystemInfo(SYSTEM_INFO *info)
{
	memset(info, 0, sizeof *info);
#if defined(__x86_64__)
	info->wProcessorArchitecture = 9;
#elif defined(__aarch64__)
	info->wProcessorArchitecture = 12;
#elif defined(__arm__)
	info->wProcessorArchitecture = 5;
#endif
	info->dwPageSize = info->dwAllocationGranularity = (uint32_t)sysconf(_SC_PAGESIZE);
	info->dwActiveProcessorMask = read_list("/sys/devices/system/cpu/online");
	info->dwNumberOfProcessors = (uint32_t)sysconf(_SC_NPROCESSORS_ONLN);
}

#if defined(__i386__) || defined(__x86_64__)
static void cpuid(uint32_t leaf, uint32_t sub, uint32_t r[4])
{
	__asm__ volatile("cpuid" : "=a"(r[0]), "=b"(r[1]), "=c"(r[2]), "=d"(r[3]) : "a"(leaf), "c"(sub));
}

/* Leaf 0xB level 0 (SMT) gives the threads of one core and the x2APIC id; older processors only leaf 1. */
static int smt_leaf(uint32_t r[4])
{
	cpuid(0, 0, r);
	if (r[0] < 0xB) return 0;
	cpuid(0xB, 0, r);
	return ((r[2] >> 8) & 0xFF) == 1;
}

uint32_t IsHyperThreadingSupported(void)
{
	uint32_t r[4];
	cpuid(1, 0, r);
	return r[3] & 0x10000000;
}

uint32_t GetLogicalProcessorsPerPackage(void)
{
	uint32_t r[4];
	if (!IsHyperThreadingSupported()) return 1;
	if (smt_leaf(r)) return r[1] & 0xFFFF;
	cpuid(1, 0, r);
	return (r[1] >> 16) & 0xFF;
}

uint32_t GetApicId(void)
{
	uint32_t r[4];
	if (!IsHyperThreadingSupported()) return 0xFF;
	if (smt_leaf(r)) return r[3];
	cpuid(1, 0, r);
	return r[1] >> 24;
}
#else
/* No CPUID: the package is read from the topology Linux reports for the processor the thread runs on. */
static uint32_t siblings(int cpu)
{
	char path[96];
	snprintf(path, sizeof path, "/sys/devices/system/cpu/cpu%d/topology/thread_siblings_list", cpu);
	return read_list(path);
}

uint32_t IsHyperThreadingSupported(void)
{
	char buf[16] = "";
	FILE *f = fopen("/sys/devices/system/cpu/smt/control", "r");
	if (f) { if (!fgets(buf, sizeof buf, f)) buf[0] = 0; fclose(f); }
	if (!strncmp(buf, "on", 2) || !strncmp(buf, "off", 3) || !strncmp(buf, "forceoff", 8)) return 1;
	return __builtin_popcount(siblings(sched_getcpu())) > 1;
}

uint32_t GetLogicalProcessorsPerPackage(void)
{
	uint32_t n = __builtin_popcount(siblings(sched_getcpu()));
	return n ? n : 1;
}

/* Like an APIC id: the core above, the thread's place among its siblings in the low bits. */
uint32_t GetApicId(void)
{
	char path[96];
	int cpu = sched_getcpu(), core = 0, shift = 0;
	uint32_t s = siblings(cpu);
	FILE *f;
	snprintf(path, sizeof path, "/sys/devices/system/cpu/cpu%d/topology/core_id", cpu);
	if ((f = fopen(path, "r")) != NULL) { if (fscanf(f, "%d", &core) != 1) core = 0; fclose(f); }
	while ((1u << shift) < (uint32_t)__builtin_popcount(s)) shift++;
	return ((uint32_t)core << shift) | (uint32_t)__builtin_popcount(s & ((1u << (cpu & 31)) - 1));
}
#endif
