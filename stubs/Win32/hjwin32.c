/* Stand-in for the Windows DLLs (user32, gdi32, winmm, wininet, and kernel32's
 * SetProcessWorkingSetSize) that the program calls through [DllImport]; Mono maps them here with
 * <dllmap> in the config of the assembly that holds the [DllImport] (HJLiveChat.exe.config,
 * HJMainUI.dll.config). Only the entry points that are called, each doing the plain thing that lets
 * the program go on: there is no Windows desktop here, and Mono's Windows Forms draws and shows the
 * windows itself (a window handle here is Mono's, not one this library could act on). */

#include <dlfcn.h>
#include <stddef.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* libgdiplus, Mono's System.Drawing (linked with -lgdiplus). */
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipBitmapSetPixel(void *bitmap, int x, int y, unsigned int argb);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDisposeImage(void *image);
int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);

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

/* gdi32, used by the screenshot (FrmChat.Getallscreen, FrmScreen.GetPartScreen) to copy the
 * screen. Under Mono an HBITMAP is a libgdiplus bitmap (what Bitmap.FromHbitmap reads), so the
 * bitmaps are made by libgdiplus; the screen is the root window of the X display ($DISPLAY), read
 * with XGetImage. A DC is one of the slots below, holding the bitmap selected into it. */
static struct { int used; void *bitmap; } dcs[16];
static Display *display = NULL;

static void *newDC(void)
{
    int i;
    for (i = 0; i < 16; i++)
        if (!dcs[i].used)
        {
            dcs[i].used = 1;
            dcs[i].bitmap = NULL;
            return &dcs[i];
        }
    return NULL;
}

/* The slot of a DC made here, -1 for any other handle. */
static int slot(void *hdc)
{
    int i;
    for (i = 0; i < 16; i++)
        if (hdc == &dcs[i] && dcs[i].used)
            return i;
    return -1;
}

/* CreateDC("DISPLAY", ...): the screen's DC, when the X display can be opened. */
void *CreateDC(const char *driver, const char *device, const char *output, int init)
{
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display == NULL ? NULL : newDC();
}

void *CreateCompatibleDC(void *hdc)
{
    return newDC();
}

/* HORZRES (8) and VERTRES (10): the size of the X screen; 0 for anything else. */
int GetDeviceCaps(void *hdc, int index)
{
    if (display == NULL)
        return 0;
    if (index == 8)
        return DisplayWidth(display, DefaultScreen(display));
    if (index == 10)
        return DisplayHeight(display, DefaultScreen(display));
    return 0;
}

/* A libgdiplus bitmap of that size (32 bpp RGB), NULL if it can't be made. */
void *CreateCompatibleBitmap(void *hdc, int width, int height)
{
    void *bitmap = NULL;
    if (GdipCreateBitmapFromScan0(width, height, 0, 0x00022009, NULL, &bitmap) != 0)
        return NULL;
    return bitmap;
}

/* Selects the bitmap into a DC made here and returns the one selected before. */
void *SelectObject(void *hdc, void *obj)
{
    void *old;
    int i = slot(hdc);
    if (i < 0)
        return NULL;
    old = dcs[i].bitmap;
    dcs[i].bitmap = obj;
    return old;
}

/* Copies width x height pixels of the screen from (sx, sy) (the source is the screen in the
 * program's calls: the DISPLAY DC, or the HDC of Graphics.FromHwnd(0)) to (x, y) of the destination:
 * the bitmap selected into a DC made here, or else an HDC from Mono's Graphics.GetHdc, which is the
 * libgdiplus Graphics itself. A pixel of a TrueColor X screen is 0xRRGGBB. */
int BitBlt(void *dest, int x, int y, int width, int height, void *src, int sx, int sy, unsigned int rop)
{
    int i = slot(dest), ox = i >= 0 ? x : 0, oy = i >= 0 ? y : 0, px, py;
    void *bitmap = i >= 0 ? dcs[i].bitmap : CreateCompatibleBitmap(dest, width, height), *hdc;
    XImage *image;
    if (display == NULL)
        display = XOpenDisplay(NULL);
    image = bitmap == NULL || display == NULL ? NULL : XGetImage(display, DefaultRootWindow(display), sx, sy, width, height, AllPlanes, ZPixmap);
    if (image == NULL)
        return 0;
    for (py = 0; py < height; py++)
        for (px = 0; px < width; px++)
            GdipBitmapSetPixel(bitmap, ox + px, oy + py, 0xFF000000 | XGetPixel(image, px, py));
    XDestroyImage(image);
    if (i < 0)
    {
        /* The Graphics is busy while its HDC is out: it is freed to draw the copy on it, then taken again. */
        GdipReleaseDC(dest, dest);
        GdipDrawImageRectI(dest, bitmap, x, y, width, height);
        GdipGetDC(dest, &hdc);
        GdipDisposeImage(bitmap);
    }
    return 1;
}

int DeleteDC(void *hdc)
{
    int i = slot(hdc);
    if (i >= 0)
        dcs[i].used = 0;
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
