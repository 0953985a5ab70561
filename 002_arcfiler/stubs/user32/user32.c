/* Stand-in for the one function of Windows' user32.dll that flib_cli.DataObject_DelayRender
 * calls: GetAsyncKeyState for the mouse buttons, answered from the X server's pointer state.
 * Built as libuser32.so beside arcfiler.exe, where Mono finds it for DllImport("user32.dll"). */
#include <X11/Xlib.h>

#define VK_LBUTTON  0x01
#define VK_RBUTTON  0x02
#define VK_MBUTTON  0x04

/* Bit 15 set while the button is down; 0 for other keys and for the side buttons
 * (VK_XBUTTON1/2), which the core pointer state does not report. */
short GetAsyncKeyState(int vKey)
{
	static Display *display;
	Window root, child;
	int root_x, root_y, win_x, win_y;
	unsigned int mask, button;

	switch (vKey) {
	case VK_LBUTTON: button = Button1Mask; break;
	case VK_MBUTTON: button = Button2Mask; break;
	case VK_RBUTTON: button = Button3Mask; break;
	default: return 0;
	}
	if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
		return 0;
	if (!XQueryPointer(display, DefaultRootWindow(display), &root, &child,
			&root_x, &root_y, &win_x, &win_y, &mask))
		return 0;
	return (mask & button) ? (short)0x8000 : 0;
}
