/*
 * Stands in for Windows' user32.dll: the entry points the chart P/Invokes, answering as Windows
 * does when there is no such window or popup and no help engine. Built by gcc into libuser32.so,
 * which App.config maps "user32.dll" to.
 */
#include <stdint.h>

typedef intptr_t HWND;

HWND GetActiveWindow(void)
{
	return 0;
}

int SetForegroundWindow(HWND hWnd)
{
	return 0;
}

int GetWindowText(HWND hWnd, char *text, int maxCount)
{
	if (maxCount > 0)
		text[0] = '\0';
	return 0;
}

int ShowWindow(HWND hWnd, int cmdShow)
{
	return 0;
}

/* A window that owns no popup is its own last active popup. */
HWND GetLastActivePopup(HWND hWnd)
{
	return hWnd;
}

int WinHelp(HWND hWndMain, const char *help, unsigned int command, uintptr_t data)
{
	return 0;
}

HWND FindWindow(const char *className, const char *windowName)
{
	return 0;
}

int SendMessageW(HWND hWnd, int msg, int wParam, int lParam)
{
	return 0;
}
