/* Stand-in for the Windows user32.dll functions the program calls through P/Invoke (Mono on Linux has
 * no user32): AnimateWindow and GetCursorPos. Built by Win32.csproj with gcc into libuser32.so.
 * AnimateWindow plays no animation: the window's visibility is the caller's (Windows Forms) to set;
 * it reports success. GetCursorPos asks the X server (libX11, loaded when first needed) for the
 * pointer's place on the screen. */
#include <dlfcn.h>
#include <stddef.h>

typedef struct { int x, y; } POINT;

int AnimateWindow(void *hwnd, int time, int flags)
{
    return 1;
}

typedef void *(*XOpenDisplayFn)(const char *);
typedef unsigned long (*XDefaultRootWindowFn)(void *);
typedef int (*XQueryPointerFn)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned int *);

int GetCursorPos(POINT *point)
{
    static void *display;
    static XQueryPointerFn query;
    static XDefaultRootWindowFn root;
    unsigned long rootReturn, child;
    int rootX = 0, rootY = 0, winX, winY, ok = 0;
    unsigned int mask;

    if (display == NULL)
    {
        void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
        XOpenDisplayFn open = x11 ? (XOpenDisplayFn)dlsym(x11, "XOpenDisplay") : NULL;
        query = x11 ? (XQueryPointerFn)dlsym(x11, "XQueryPointer") : NULL;
        root = x11 ? (XDefaultRootWindowFn)dlsym(x11, "XDefaultRootWindow") : NULL;
        display = (open && query && root) ? open(NULL) : NULL;
    }
    if (display != NULL)
        ok = query(display, root(display), &rootReturn, &child, &rootX, &rootY, &winX, &winY, &mask);
    point->x = rootX;
    point->y = rootY;
    return ok != 0;
}
