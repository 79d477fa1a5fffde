/* Stand-in for Windows kernel32.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"

/* OEMSetup, PlatformSetup */
#include <unistd.h>
#include <string.h>
#include <sys/utsname.h>

/* GetCurrentProcess: the pseudo handle (-1) that means this process. */
HANDLE GetCurrentProcess(void) { return (HANDLE)(intptr_t)-1; }

/* CloseHandle: the handles the stand-ins hand out own no resource here, so closing always succeeds. */
BOOL CloseHandle(HANDLE handle) { (void)handle; return TRUE; }

/* SYSTEM_INFO as Windows lays it out (the fields GetSystemInfo fills). */
typedef struct { WORD arch; WORD reserved; DWORD pageSize; void *minAddress, *maxAddress; uintptr_t activeMask;
	DWORD processors, processorType, granularity; WORD level, revision; } SYSTEM_INFO;

/* GetSystemInfo: this machine's processor architecture (uname), page size and processor count. */
void GetSystemInfo(SYSTEM_INFO *info)
{
	struct utsname u;
	long n = sysconf(_SC_NPROCESSORS_ONLN);
	memset(info, 0, sizeof(*info));
	uname(&u);
	/* PROCESSOR_ARCHITECTURE_AMD64 9, ARM64 12, ARM 5, INTEL 0 (32-bit x86), else UNKNOWN */
	info->arch = strcmp(u.machine, "x86_64") == 0 ? 9 : strcmp(u.machine, "aarch64") == 0 ? 12
		: strncmp(u.machine, "arm", 3) == 0 ? 5 : (u.machine[0] == 'i' && strcmp(u.machine + 2, "86") == 0) ? 0 : 0xFFFF;
	info->pageSize = (DWORD)sysconf(_SC_PAGESIZE);
	info->granularity = 65536;
	info->minAddress = (void *)(uintptr_t)info->pageSize;
	info->maxAddress = (void *)(sizeof(void *) == 8 ? (uintptr_t)0x7FFFFFFEFFFF : (uintptr_t)0x7FFEFFFF);
	info->processors = n > 0 ? (DWORD)n : 1;
	info->activeMask = info->processors >= 8 * sizeof(uintptr_t) ? ~(uintptr_t)0 : (((uintptr_t)1 << info->processors) - 1);
	info->processorType = info->arch == 9 ? 8664 : 586;
}

/* GetNativeSystemInfo: the same as GetSystemInfo (no WOW64 layer here). */
void GetNativeSystemInfo(SYSTEM_INFO *info) { GetSystemInfo(info); }
