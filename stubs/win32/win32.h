/* Stand-in: the Win32 types the stand-in libraries of this folder use (see Makefile). */
#ifndef WIN32_STANDIN_H
#define WIN32_STANDIN_H
#include <stdint.h>
typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WORD;
typedef void *HANDLE;
typedef void *HWND;
typedef uint16_t WCHAR; /* Mono marshals LPWStr as UTF-16 */
#define TRUE 1
#define FALSE 0
#endif
