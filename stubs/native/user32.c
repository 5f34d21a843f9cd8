/* Stand-in for Windows user32.dll: the window calls the forms make (animation, dragging a
   borderless window), on this host done by nothing, and DestroyIcon, which frees a file icon
   from the shell32 stand-in (a libgdiplus image, what a HICON is under Mono). */
int GdipDisposeImage(void *image);

int AnimateWindow(void *hwnd, int time, int flags) { return 1; }
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
int DestroyIcon(void *icon) { return GdipDisposeImage(icon) == 0; }
