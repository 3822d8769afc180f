/* Plain stand-in for Windows' user32.dll, which src/BririBex/RALREVANWindowsOpeator.cs and
   RALREVANWindowframeMController.cs import. There are no native windows here: no window is found or
   in front (0), calls on a window do nothing and report failure, the cursor stands at 0,0, and a
   message sent to a window is answered with 0. */
typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

void *FindWindow(const char *className, const char *windowName) { return 0; }
void *GetForegroundWindow(void) { return 0; }
int SetWindowPos(void *hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags) { return 0; }
int ShowWindow(void *hWnd, int cmdShow) { return 0; }
int GetWindowRect(void *hWnd, RECT *rect) { return 0; }
int GetCursorPos(POINT *point) { point->x = 0; point->y = 0; return 1; }
int SendMessage(int hWnd, int msg, int wParam, void *lParam) { return 0; }
