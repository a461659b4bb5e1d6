/* Stand-in for the host system's user32.dll: only the entry points that
   TreNotes imports (window messages, hot keys, window activation, clipboard).
   There is no Windows window manager here, so each does nothing and answers 0. */

int SendMessageW(void *hWnd, unsigned int msg, void *wParam, void *lParam) { return 0; }
int SendMessage(void *hWnd, unsigned int msg, void *wParam, void *lParam) { return 0; }
int PostMessageW(void *hWnd, unsigned int msg, void *wParam, void *lParam) { return 0; }
int RegisterHotKey(void *hWnd, int id, unsigned int modifiers, unsigned int virtualKey) { return 0; }
int UnregisterHotKey(void *hWnd, int id) { return 0; }
int ShowWindow(void *hWnd, int command) { return 0; }
int IsIconic(void *hWnd) { return 0; }
int SetForegroundWindow(void *hWnd) { return 0; }
int OpenClipboard(void *hOwner) { return 0; }
int CloseClipboard(void) { return 0; }
int EmptyClipboard(void) { return 0; }
void *SetClipboardData(unsigned int format, void *memory) { return 0; }
