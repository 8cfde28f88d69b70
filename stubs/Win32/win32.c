/* Stand-in for the Win32 libraries user32, kernel32 and winmm, which Linux lacks: the entry points the client
   calls, answering as a Windows desktop would where no other instance of the client runs. Mono maps the DLL
   names to this library (dllmap in TraderClient.exe.config). */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <dlfcn.h>

typedef void *HWND;

/* user32: windows are Mono's own, so the calls change nothing and answer as for an enabled window. */
int ShowWindow(HWND hWnd, int nCmdShow) { return 0; }
int SetForegroundWindow(HWND hWnd) { return hWnd != 0; }
/* Whether a window takes input is known to Mono's window system alone (a modal dialog disables the others):
   it is asked through Mono's embedding interface, XplatUI.IsEnabled(handle). */
int IsWindowEnabled(HWND hWnd)
{
    static void *(*image_loaded)(const char *), *(*class_from_name)(void *, const char *, const char *),
        *(*method_from_name)(void *, const char *, int), *(*invoke)(void *, void *, void **, void **), *(*unbox)(void *);
    void *image, *klass, *method, *args[1], *result;
    if (!image_loaded)
    {
        *(void **)&image_loaded = dlsym(RTLD_DEFAULT, "mono_image_loaded");
        *(void **)&class_from_name = dlsym(RTLD_DEFAULT, "mono_class_from_name");
        *(void **)&method_from_name = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
        *(void **)&invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
        *(void **)&unbox = dlsym(RTLD_DEFAULT, "mono_object_unbox");
    }
    if (!hWnd || !image_loaded || !(image = image_loaded("System.Windows.Forms"))
        || !(klass = class_from_name(image, "System.Windows.Forms", "XplatUI"))
        || !(method = method_from_name(klass, "IsEnabled", 1)))
        return hWnd != 0;
    args[0] = &hWnd;
    result = invoke(method, 0, args, 0);
    return result ? *(unsigned char *)unbox(result) : 1;
}
int ReleaseCapture(void) { return 1; }
/* No window of another instance exists to find or to take a message. */
HWND FindWindow(const char *lpClassName, const char *lpWindowName) { return 0; }
int SendMessage(HWND hWnd, int Msg, void *wParam, void *lParam) { return 0; }
HWND GetSystemMenu(HWND hWnd, int bRevert) { return 0; }
HWND RemoveMenu(HWND hMenu, unsigned uPosition, unsigned uFlags) { return 0; }
int SetWindowLong(int hWnd, int nIndex, long long dwNewLong) { return 0; }

/* kernel32: the process writes to the terminal it has. */
int AllocConsole(void) { return 1; }
int FreeConsole(void) { return 1; }

/* winmm: there is no sound device; a synchronous call lasts as long as the wave file plays. */
#define SND_ASYNC 0x0001
#define SND_NODEFAULT 0x0002
int PlaySound(const char *pszSound, void *hmod, int fdwSound)
{
    FILE *f = pszSound ? fopen(pszSound, "rb") : 0;
    unsigned char h[8];
    unsigned long rate = 0, size = 0, len;
    if (!f) return !(fdwSound & SND_NODEFAULT);
    if (fread(h, 1, 8, f) == 8 && !memcmp(h, "RIFF", 4) && fread(h, 1, 4, f) == 4 && !memcmp(h, "WAVE", 4))
        while (fread(h, 1, 8, f) == 8)
        {
            unsigned char fmt[16];
            len = h[4] | h[5] << 8 | h[6] << 16 | (unsigned long)h[7] << 24;
            if (!memcmp(h, "fmt ", 4) && len >= 16 && fread(fmt, 1, 16, f) == 16)
            {
                rate = fmt[8] | fmt[9] << 8 | fmt[10] << 16 | (unsigned long)fmt[11] << 24;
                fseek(f, (long)(len - 16 + (len & 1)), SEEK_CUR);
            }
            else if (!memcmp(h, "data", 4)) { size = len; break; }
            else fseek(f, (long)(len + (len & 1)), SEEK_CUR);
        }
    fclose(f);
    if (!(fdwSound & SND_ASYNC) && rate) usleep((useconds_t)(size * 1000000.0 / rate));
    return 1;
}
