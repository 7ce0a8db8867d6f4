/* Stand-in for the Windows DLLs (user32, gdi32, winmm, wininet, and kernel32's
 * SetProcessWorkingSetSize) that the program calls through [DllImport]; Mono maps them here with
 * <dllmap> in the config of the assembly that holds the [DllImport] (HJLiveChat.exe.config,
 * HJMainUI.dll.config). Only the entry points that are called, each doing the plain thing that lets
 * the program go on: there is no Windows desktop here, and Mono's Windows Forms draws and shows the
 * windows itself (a window handle here is Mono's, not one this library could act on). */

#include <dlfcn.h>
#include <stddef.h>

typedef struct { int x; int y; } POINT;

/* user32 AnimateWindow(hwnd, time, flags): the form is already shown by Windows Forms, so the
 * animation has nothing left to do and reports success. */
int AnimateWindow(void *hwnd, int time, int flags)
{
    return 1;
}

/* user32 ShowWindow(hwnd, cmd): returns whether the window was visible before; the window is
 * Mono's, so nothing is changed here and "was hidden" (0) is returned. The callers show the form
 * through Windows Forms when it is still hidden. */
int ShowWindow(void *hwnd, short cmd)
{
    return 0;
}

/* user32 SetWindowPos(hwnd, after, x, y, cx, cy, flags): position and z-order stay as Windows
 * Forms set them; reports success. */
int SetWindowPos(void *hwnd, int after, int x, int y, int cx, int cy, unsigned int flags)
{
    return 1;
}

/* user32 FlashWindow(hwnd, invert): no taskbar button to flash; returns 0 ("was not active"). */
int FlashWindow(void *hwnd, int invert)
{
    return 0;
}

/* user32 GetCursorPos(&pt): the pointer position on the X display (the one Windows Forms uses,
 * $DISPLAY), read through libX11 when it can be loaded; 0,0 otherwise. */
int GetCursorPos(POINT *pt)
{
    static void *x11 = NULL;
    static void *display = NULL;
    void *(*openDisplay)(const char *);
    unsigned long (*defaultRoot)(void *);
    int (*queryPointer)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned int *);
    unsigned long root, child;
    int rx, ry, wx, wy;
    unsigned int mask;

    pt->x = 0;
    pt->y = 0;
    if (x11 == NULL)
        x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (x11 == NULL)
        return 1;
    openDisplay = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    defaultRoot = (unsigned long (*)(void *))dlsym(x11, "XDefaultRootWindow");
    queryPointer = (int (*)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned int *))dlsym(x11, "XQueryPointer");
    if (openDisplay == NULL || defaultRoot == NULL || queryPointer == NULL)
        return 1;
    if (display == NULL)
        display = openDisplay(NULL);
    if (display != NULL && queryPointer(display, defaultRoot(display), &root, &child, &rx, &ry, &wx, &wy, &mask))
    {
        pt->x = rx;
        pt->y = ry;
    }
    return 1;
}

/* user32 GetAsyncKeyState(vkey): the key state is not available outside Windows Forms' own events;
 * reports "not pressed". */
short GetAsyncKeyState(int vkey)
{
    return 0;
}

/* user32 PostMessage(hwnd, msg, wparam, lparam): a Mono window's queue can't be reached from here;
 * returns 0 (not posted). */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

/* user32 SetWindowsHookEx(id, proc, hmod, thread): there is no system-wide hook here; returns NULL
 * (no hook), which the caller (GlobalHook) takes as "watch this program's own input instead". */
void *SetWindowsHookEx(int id, void *proc, void *hmod, int thread)
{
    return NULL;
}

/* user32 UnhookWindowsHookEx(hook): nothing was hooked; reports success. */
int UnhookWindowsHookEx(void *hook)
{
    return 1;
}

/* user32 CallNextHookEx(hook, code, wparam, lparam): no other hooks; 0 lets the event go on. */
int CallNextHookEx(void *hook, int code, void *wparam, void *lparam)
{
    return 0;
}

/* kernel32 SetProcessWorkingSetSize(process, min, max): the memory manager here trims on its own;
 * reports success. */
int SetProcessWorkingSetSize(void *process, int minSize, int maxSize)
{
    return 1;
}

/* gdi32, used by the screenshot window to copy the screen: there is no GDI screen DC here.
 * CreateDC/CreateCompatibleDC/CreateCompatibleBitmap return NULL (no object), SelectObject NULL,
 * GetDeviceCaps 0, BitBlt 0 (nothing copied), DeleteDC 1. */
void *CreateDC(const char *driver, const char *device, const char *output, int init)
{
    return NULL;
}

void *CreateCompatibleDC(void *hdc)
{
    return NULL;
}

int GetDeviceCaps(void *hdc, int index)
{
    return 0;
}

void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    return NULL;
}

void *SelectObject(void *hdc, void *obj)
{
    return NULL;
}

int BitBlt(void *dest, int x, int y, int width, int height, void *src, int sx, int sy, unsigned int rop)
{
    return 0;
}

int DeleteDC(void *hdc)
{
    return 1;
}

/* winmm PlaySound(sound, hmod, flags): no Windows sound device here; the sound is not played and
 * 0 (FALSE) is returned, which the callers log as "could not play". */
int PlaySound(const void *sound, void *hmod, unsigned int flags)
{
    return 0;
}

/* wininet InternetSetOption / InternetQueryOption (IE proxy settings): there is no IE proxy
 * setting here; both fail (0), and a query reports an empty buffer size. */
int InternetSetOption(void *internet, int option, void *buffer, int length)
{
    return 0;
}

int InternetQueryOption(void *internet, int option, void *buffer, int *length)
{
    if (length != NULL)
        *length = 0;
    return 0;
}
