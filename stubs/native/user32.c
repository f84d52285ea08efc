/*
 * Stand-in for user32's EnumDisplaySettings, which ResolutionSelect calls: it reports the screen
 * sizes the X server lists through XRandR, one mode per size, and false past the last one or when
 * dmSize is not the size of DEVMODE. The DEVMODE layout is the one ResolutionSelect.DEVMODE
 * declares. Built by stubs/Stubs.csproj into libuser32.so, which Mono finds by name next to the
 * assembly.
 */
#include <X11/Xlib.h>
#include <X11/extensions/Xrandr.h>

typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields, dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
    int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2;
    int dmPanningWidth, dmPanningHeight;
} DEVMODE;

int EnumDisplaySettings(const char *deviceName, int modeNum, DEVMODE *devMode)
{
    int count = 0, found = 0;
    XRRScreenSize *sizes;
    Display *display;
    /* As user32 does, the caller must give the structure's size in dmSize. */
    if (devMode->dmSize != sizeof(DEVMODE)) return 0;
    display = XOpenDisplay(NULL);
    if (!display) return 0;
    sizes = XRRSizes(display, DefaultScreen(display), &count);
    if (modeNum >= 0 && modeNum < count) {
        devMode->dmPelsWidth = sizes[modeNum].width;
        devMode->dmPelsHeight = sizes[modeNum].height;
        devMode->dmBitsPerPel = DefaultDepth(display, DefaultScreen(display));
        found = 1;
    }
    XCloseDisplay(display);
    return found;
}
