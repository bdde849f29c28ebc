/*
 * Stand-in for the Windows CE system library coredll, built into libcoredll.so beside the exe.
 * Window calls are plain stand-ins (there is no CE window manager here). GetModuleFileName gives
 * the running exe's real path with backslashes. The serial calls (CreateFile, ReadFile, WriteFile,
 * SetCommState, SetCommTimeouts, CloseHandle) reach the communication card and transmitter
 * stand-in in device.c.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <unistd.h>

int device_open(const char *name);
int device_read(int handle, void *buffer, int size, int *read);
int device_write(int handle, const void *buffer, int size, int *written);
int device_close(int handle);

int MoveWindow(void *hwnd, int x, int y, int w, int h, int repaint) { return 1; }
void *GetForegroundWindow(void) { return (void *)0; }
void *FindWindow(const char *cls, const char *name) { return (void *)0; }
int ShowWindow(void *hwnd, int cmd) { return 1; }
int SetWindowPos(void *hwnd, int after, int x, int y, int cx, int cy, unsigned int flags) { return 1; }
int EnableWindow(void *hwnd, int enable) { return 1; }
void *SetForegroundWindow(void *hwnd) { return hwnd; }
int RegisterHotKey(void *hwnd, int id, int modifiers, int key) { return 1; }
int UnregisterFunc1(int modifiers, int key) { return 1; }
int SipShowIM(int flag) { return 1; }
void *ImmGetContext(void *hwnd) { return (void *)0; }
int ImmSetConversionStatus(void *himc, int conversion, int sentence) { return 1; }
int ImmReleaseContext(void *hwnd, void *himc) { return 1; }
int GetLastError(void) { return 0; }
int WaitForSingleObject(void *handle, int wait) { return 0; }

/* No other program is started here: the help viewer does not exist on this machine. */
int CreateProcess(const char *image, const char *cmdline, void *pa, void *ta, int inherit,
                  int flags, void *env, void *dir, void *si, void *pi) { return 0; }

/*
 * The path of the .exe that Mono runs: the first argument of the process that ends in ".exe", or,
 * where a host runs the program's code (the test runner), the exe that the setting STUB_EXE names.
 */
int GetModuleFileName(int module, char *file, int size)
{
    char args[8192], full[PATH_MAX];
    FILE *f = fopen("/proc/self/cmdline", "rb");
    size_t n, i;
    const char *exe = NULL;
    if (getenv("STUB_EXE") != NULL) exe = getenv("STUB_EXE");
    if (f == NULL) return 0;
    n = fread(args, 1, sizeof(args) - 1, f);
    fclose(f);
    args[n] = '\0';
    for (i = 0; i < n && exe == NULL; i += strlen(args + i) + 1) {
        size_t len = strlen(args + i);
        if (len > 4 && strcasecmp(args + i + len - 4, ".exe") == 0) { exe = args + i; break; }
    }
    if (exe == NULL) return 0;
    if (realpath(exe, full) == NULL) {
        if (exe[0] == '/' || getcwd(full, sizeof(full)) == NULL) full[0] = '\0';
        if (full[0] != '\0') strcat(full, "/");
        strncat(full, exe, sizeof(full) - strlen(full) - 1);
    }
    if ((int)strlen(full) >= size) return 0;
    for (i = 0; full[i]; i++) if (full[i] == '/') full[i] = '\\';
    strcpy(file, full);
    return (int)strlen(file);
}

int CreateFile(const char *name, unsigned int access, unsigned int share, unsigned int security,
               unsigned int disposition, unsigned int flags, unsigned int templ)
{
    return device_open(name);
}

int ReadFile(int handle, void *buffer, int size, int *read, int overlapped)
{
    return device_read(handle, buffer, size, read);
}

int WriteFile(int handle, const void *buffer, int size, int *written, int overlapped)
{
    return device_write(handle, buffer, size, written);
}

int SetCommState(int handle, void *dcb) { return handle > 0; }
int SetCommTimeouts(int handle, void *timeouts) { return handle > 0; }
int CloseHandle(int handle) { return device_close(handle); }
