/*
 * Stands in for Windows' user32.dll (the window manager's entry points GarveVik calls) off Windows,
 * on the X Window System. Mono maps "user32.dll" here through the GarveVik.dll.config that
 * 004_GarveVik/GarveVik.csproj writes beside GarveVik.dll (with this library's full path).
 * libX11 is loaded at run time (dlopen), so building needs no X11 headers.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

typedef struct _XDisplay Display;
typedef unsigned long Window;
typedef struct { int type; Display *display; unsigned long resourceid, serial; unsigned char error_code, request_code, minor_code; } XErrorEvent;
typedef int (*XErrorHandler)(Display *, XErrorEvent *);

#define RevertToParent 2
#define CurrentTime 0L

static int Failed;

static int OnError(Display *Dpy, XErrorEvent *Event) { (void) Dpy; (void) Event; Failed = 1; return 0; }

/* Raises the X window Handle and gives it the input focus; 0 for a null handle, no display or an X error. */
int SetForegroundWindow(intptr_t Handle)
{
	static void *X11;
	Display *(*OpenDisplay)(const char *);
	XErrorHandler (*SetErrorHandler)(XErrorHandler);
	XErrorHandler Previous;
	Display *Dpy;

	if (Handle == 0 || (X11 == NULL && (X11 = dlopen("libX11.so.6", RTLD_LAZY)) == NULL))
		return 0;
	OpenDisplay = (Display *(*)(const char *)) dlsym(X11, "XOpenDisplay");
	SetErrorHandler = (XErrorHandler (*)(XErrorHandler)) dlsym(X11, "XSetErrorHandler");
	if ((Dpy = OpenDisplay(NULL)) == NULL)
		return 0;

	/* An unknown or unmapped window is an X error; the default handler would end the process. */
	Failed = 0;
	Previous = SetErrorHandler(OnError);
	((int (*)(Display *, Window)) dlsym(X11, "XRaiseWindow"))(Dpy, (Window) Handle);
	((int (*)(Display *, Window, int, long)) dlsym(X11, "XSetInputFocus"))(Dpy, (Window) Handle, RevertToParent, CurrentTime);
	((int (*)(Display *, int)) dlsym(X11, "XSync"))(Dpy, 0);
	SetErrorHandler(Previous);
	((int (*)(Display *)) dlsym(X11, "XCloseDisplay"))(Dpy);
	return !Failed;
}

/* X has no window messages; like Windows for a message a window does not handle, the result is 0. */
intptr_t SendMessage(intptr_t Window, int Message, intptr_t WParam, intptr_t LParam)
{
	(void) Window; (void) Message; (void) WParam; (void) LParam;
	return 0;
}
