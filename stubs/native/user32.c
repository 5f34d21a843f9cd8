/* Stand-in for Windows user32.dll: the window calls the forms make (animation, dragging a
   borderless window). On this host the window manager does nothing for them. */
int AnimateWindow(void *hwnd, int time, int flags) { return 1; }
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
