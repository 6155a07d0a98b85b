/*
 * Stands in for Windows' user32.dll (the window manager's entry points GarveVik calls) off Windows,
 * answering as Windows does for what GarveVik passes. Under Mono another process's MainWindowHandle
 * is always 0, so SetForegroundWindow only ever gets 0. Mono maps "user32.dll" here through the
 * GarveVik.dll.config that 004_GarveVik/GarveVik.csproj writes beside GarveVik.dll (with this
 * library's full path).
 */
#include <stdint.h>

/* Like Windows for a null window: 0, nothing brought forward. */
int SetForegroundWindow(intptr_t Handle)
{
	(void) Handle;
	return 0;
}

/* X has no window messages; like Windows for a message a window does not handle, the result is 0. */
intptr_t SendMessage(intptr_t Window, int Message, intptr_t WParam, intptr_t LParam)
{
	(void) Window; (void) Message; (void) WParam; (void) LParam;
	return 0;
}
