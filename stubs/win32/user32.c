/* Stand-in for Windows user32.dll: the functions the tree calls, each doing the nearest real thing on Linux. */
#include "win32.h"

/* OEMSetup, PlatformSetup */
/* BringWindowToTop: no window manager to ask; Mono's forms raise themselves, so report success. */
BOOL BringWindowToTop(HWND hWnd) { (void)hWnd; return TRUE; }

/* SetActiveWindow: no window manager to ask; returns the previously active window (none known). */
HWND SetActiveWindow(HWND hWnd) { (void)hWnd; return 0; }

/* LORRIRIA.Controls: the caret calls of ValidTextBox and the combo box query of SimpleObjectEditor */
#include <string.h>
typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { DWORD cbSize; RECT rcItem, rcButton; DWORD stateButton; HWND hwndCombo, hwndItem, hwndList; } COMBOBOXINFO;

/* One caret a thread, as on Windows: its owner window, position in client pixels and hide count. */
static __thread HWND caret_owner;
static __thread POINT caret_pos;
static __thread int caret_hidden;

/* MessageBeep: no sound device is used here; the beep is not played and the call succeeds. */
BOOL MessageBeep(DWORD type) { (void)type; return TRUE; }

/* CreateCaret: makes hWnd the owner of this thread's caret, hidden, at 0,0. */
BOOL CreateCaret(HWND hWnd, HANDLE bitmap, int width, int height)
{ (void)bitmap; (void)width; (void)height; caret_owner = hWnd; caret_pos.x = caret_pos.y = 0; caret_hidden = 1; return TRUE; }

/* DestroyCaret: fails when this thread owns no caret. */
BOOL DestroyCaret(void) { if (!caret_owner) return FALSE; caret_owner = 0; return TRUE; }

/* GetCaretPos: the position SetCaretPos last gave (0,0 before any). */
BOOL GetCaretPos(POINT *point) { *point = caret_pos; return TRUE; }

/* SetCaretPos: moves this thread's caret. */
BOOL SetCaretPos(int x, int y) { caret_pos.x = x; caret_pos.y = y; return TRUE; }

/* HideCaret, ShowCaret: count the hides of the caret owned by hWnd (or any, for 0); fail for another window. */
BOOL HideCaret(HWND hWnd) { if (!caret_owner || (hWnd && hWnd != caret_owner)) return FALSE; caret_hidden++; return TRUE; }
BOOL ShowCaret(HWND hWnd)
{ if (!caret_owner || (hWnd && hWnd != caret_owner) || caret_hidden == 0) return FALSE; caret_hidden--; return TRUE; }

/* GetComboBoxInfo: Mono draws its combo boxes itself and keeps their parts from native code. What is
   known is filled in: the handle, and the drop-down button's width, that of a vertical scroll bar
   (SM_CXVSCROLL, 17 at 96 DPI); the rest stays 0 and the call reports failure. */
BOOL GetComboBoxInfo(HWND hWnd, COMBOBOXINFO *info)
{
	DWORD size = info->cbSize;
	memset(&info->rcItem, 0, sizeof(*info) - sizeof(info->cbSize));
	info->cbSize = size;
	info->rcButton.right = 17;
	info->hwndCombo = hWnd;
	return FALSE;
}
