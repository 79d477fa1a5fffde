/* Stand-in for Windows shlwapi.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"
