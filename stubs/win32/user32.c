/* Stand-in for Windows user32.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"
