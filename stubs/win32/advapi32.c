/* Stand-in for Windows advapi32.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"

/* OEMSetup: a process's identity is its Unix user, whose SID is S-1-22-1-<uid> (the "Unix User"
   authority Samba uses). Mono passes CharSet.Auto / LPTStr strings as UTF-8 char*. */
#include <errno.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { uint8_t revision, count, authority[6]; uint32_t sub[2]; } UNIX_SID;
typedef struct { void *sid; DWORD attributes; } TOKEN_USER;
#define TOKEN_BASE 0x10000 /* a token handle is TOKEN_BASE + uid */

static void unix_sid(UNIX_SID *sid, uid_t uid)
{
	memset(sid, 0, sizeof(*sid));
	sid->revision = 1; sid->count = 2; sid->authority[5] = 22; sid->sub[0] = 1; sid->sub[1] = (uint32_t)uid;
}

/* OpenProcessToken: a token for the user who owns the process. Mono's process handle (Mono 6.8,
   MonoW32Handle of type PROCESS = 4) holds at offset 104 a pointer to data that starts with the pid. */
BOOL OpenProcessToken(HANDLE process, DWORD access, HANDLE *token)
{
	char path[32];
	pid_t pid = getpid();
	(void)access;
	if ((intptr_t)process != -1)
	{
		if ((uintptr_t)process < 4096 || *(int32_t *)process != 4 || !*(void **)((char *)process + 104))
		{ errno = 6; return FALSE; } /* ERROR_INVALID_HANDLE */
		pid = **(pid_t **)((char *)process + 104);
	}
	snprintf(path, sizeof(path), "/proc/%d/status", (int)pid);
	FILE *f = fopen(path, "r");
	char line[256];
	long uid = -1;
	if (!f) { errno = 5; return FALSE; } /* ERROR_ACCESS_DENIED */
	while (fgets(line, sizeof(line), f))
		if (sscanf(line, "Uid: %ld", &uid) == 1) break;
	fclose(f);
	if (uid < 0) { errno = 5; return FALSE; }
	*token = (HANDLE)(intptr_t)(TOKEN_BASE + uid);
	return TRUE;
}

/* GetTokenInformation: TokenUser (1) only: a TOKEN_USER followed by the user's SID. */
BOOL GetTokenInformation(HANDLE token, int infoClass, void *info, DWORD length, DWORD *returnLength)
{
	DWORD need = sizeof(TOKEN_USER) + sizeof(UNIX_SID);
	*returnLength = need;
	if (infoClass != 1 || (intptr_t)token < TOKEN_BASE) { errno = 87; return FALSE; } /* ERROR_INVALID_PARAMETER */
	if (length < need) { errno = 122; return FALSE; } /* ERROR_INSUFFICIENT_BUFFER */
	TOKEN_USER *user = info;
	user->sid = (char *)info + sizeof(TOKEN_USER);
	user->attributes = 0;
	unix_sid(user->sid, (uid_t)((intptr_t)token - TOKEN_BASE));
	return TRUE;
}

/* LookupAccountName: the SID of a local user (getpwnam); the domain is this machine's name. */
BOOL LookupAccountName(const char *system, const char *account, void *sid, DWORD *cbSid, char *domain,
	DWORD *cbDomain, int *use)
{
	char host[256] = "";
	struct passwd *pw = account ? getpwnam(account) : NULL;
	(void)system;
	if (!pw) { errno = 1332; return FALSE; } /* ERROR_NONE_MAPPED */
	gethostname(host, sizeof(host) - 1);
	DWORD needDomain = (DWORD)strlen(host) + 1;
	if (!sid || *cbSid < sizeof(UNIX_SID) || !domain || *cbDomain < needDomain)
	{
		*cbSid = sizeof(UNIX_SID); *cbDomain = needDomain;
		errno = 122; return FALSE; /* ERROR_INSUFFICIENT_BUFFER */
	}
	unix_sid(sid, pw->pw_uid);
	strcpy(domain, host);
	*cbSid = sizeof(UNIX_SID); *cbDomain = needDomain - 1;
	*use = 1; /* SidTypeUser */
	return TRUE;
}

/* LookupAccountSid: the user name (getpwuid) of a Unix user SID; the domain is this machine's name. */
BOOL LookupAccountSid(const char *system, const UNIX_SID *sid, char *name, DWORD *cbName, char *domain,
	DWORD *cbDomain, int *use)
{
	char host[256] = "";
	struct passwd *pw = sid && sid->count == 2 && sid->authority[5] == 22 ? getpwuid(sid->sub[1]) : NULL;
	(void)system;
	if (!pw) { errno = 1332; return FALSE; }
	gethostname(host, sizeof(host) - 1);
	DWORD needName = (DWORD)strlen(pw->pw_name) + 1, needDomain = (DWORD)strlen(host) + 1;
	if (!name || *cbName < needName || !domain || *cbDomain < needDomain)
	{
		*cbName = needName; *cbDomain = needDomain;
		errno = 122; return FALSE;
	}
	strcpy(name, pw->pw_name); strcpy(domain, host);
	*cbName = needName - 1; *cbDomain = needDomain - 1;
	*use = 1;
	return TRUE;
}

/* ConvertSidToStringSid: "S-1-<authority>-<sub>..." in a newly allocated string. */
BOOL ConvertSidToStringSid(const UNIX_SID *sid, char **text)
{
	char buffer[128];
	int n;
	if (!sid || sid->revision != 1 || sid->count > 2) { errno = 1337; return FALSE; } /* ERROR_INVALID_SID */
	n = snprintf(buffer, sizeof(buffer), "S-1-%u", (unsigned)sid->authority[5]);
	for (int i = 0; i < sid->count; i++)
		n += snprintf(buffer + n, sizeof(buffer) - n, "-%u", (unsigned)sid->sub[i]);
	*text = strdup(buffer);
	return TRUE;
}
