/* Plain stand-in for the native AppDataCom library (the Windows hall's window-message bridge) that
   src/ElteNo/GameHall/XDataMessage.cs imports. There is no hall window here: every call returns 0
   or does nothing, so the callers go on as when no hall window is found. */
typedef unsigned short wchar;

int CloseWindowFrm(int hWnd) { return 0; }
int BringWinToFront(int hWnd) { return 0; }
int initWinProc(int hWnd) { return 0; }
int WindowIsShow(int hWnd) { return 0; }
void releaseWinProc(void) { }
void SendMessageData(int toWnd, const wchar *msg) { }
void SetEventCallback(void *callback) { }
void ShellExecuteX(int toWnd, const wchar *exeName, const wchar *exeParm, const wchar *exePath) { }
