/* Stand-in for the Windows DLLs (user32, gdi32, winmm, wininet) that the program calls through
 * [DllImport]; Mono maps them here with <dllmap> in the program's config. Only the entry points that
 * are called, each doing the plain thing that lets the program go on: there is no Windows desktop
 * here, and Mono's Windows Forms draws and shows the windows itself. */

/* user32 AnimateWindow(hwnd, time, flags): the form is already shown by Windows Forms, so the
 * animation has nothing left to do and reports success. */
int AnimateWindow(void *hwnd, int time, int flags)
{
    return 1;
}
