/* Stand-in for Windows shlwapi.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"

/* LORRIRIA.MelveNix.KNSX / PELTARIA: MasterForm_DataCapture shortens the capture file path */
/* PathCompactPathW: no font metrics here, so a character is taken as 7 pixels wide; a path wider than dx keeps
   its first 3 characters and as much of its end as fits after "...", in place, as Windows does. */
BOOL PathCompactPathW(HANDLE hdc, WCHAR *path, uint32_t dx)
{
    (void)hdc;
    int len = 0, fit = (int)dx / 7, head = 3, i;
    while (path[len]) len++;
    if (len <= fit) return TRUE;
    int tail = fit - head - 3;
    if (tail < 0) tail = 0;
    for (i = 0; i < 3; i++) path[head + i] = '.';
    for (i = 0; i < tail; i++) path[head + 3 + i] = path[len - tail + i];
    path[head + 3 + tail] = 0;
    return TRUE;
}
