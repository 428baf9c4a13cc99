/* Stand-in for user32.dll (the Windows desktop API) under Mono: src/App.config maps user32.dll
 * to libuser32stub.so, built beside zzEPG.exe. Exports the plain names the program imports.
 * There are no foreign windows here, except the stand-in TV viewer window named by the
 * environment variable ZZEPG_TV_WINDOW = "class|title" (optionally "|left,top,right,bottom";
 * default 100,100,740,580): FindWindow finds it and answers with a fixed fake handle, and the
 * other calls answer for it. Hot keys register (nothing fires them). Every call that sends keys
 * or messages to a window prints one line on stderr. ZZEPG_IDLE_MS gives the user's idle time
 * (GetLastInputInfo; default 0: the user is present). */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/syscall.h>

typedef int32_t BOOL;
typedef intptr_t HWND;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t x, y; } POINT;
typedef struct { uint32_t cbSize, dwTime; } LASTINPUTINFO;

#define TV_HWND ((HWND)0x7E570001)
#define DESKTOP_HWND ((HWND)0x7E570002)
#define SHELL_HWND ((HWND)0x7E570003)

/* Handles may come as 32-bit ints: only the low 32 bits count. */
static uint32_t low(HWND h) { return (uint32_t)(uintptr_t)h; }

static HWND foreground = 0;
static int tv_iconic = 0;
/* The ZZEPG_TV_WINDOW value of a viewer window closed by WM_CLOSE: that window is gone. */
static char tv_closed[1024] = "";

/* The TV window from ZZEPG_TV_WINDOW; 0 when none is named. */
static int tv_window(char *cls, char *title, RECT *r, size_t n)
{
    const char *v = getenv("ZZEPG_TV_WINDOW");
    const char *bar, *bar2;
    RECT def = { 100, 100, 740, 580 };
    if (v == NULL || (bar = strchr(v, '|')) == NULL || strcmp(v, tv_closed) == 0) return 0;
    if (cls) { snprintf(cls, n, "%.*s", (int)(bar - v), v); }
    bar2 = strchr(bar + 1, '|');
    if (title) { snprintf(title, n, "%.*s", (int)(bar2 ? bar2 - bar - 1 : (long)strlen(bar + 1)), bar + 1); }
    if (r) {
        *r = def;
        if (bar2 && sscanf(bar2 + 1, "%d,%d,%d,%d", &r->left, &r->top, &r->right, &r->bottom) != 4) *r = def;
    }
    return 1;
}

static int is_tv(HWND h) { return low(h) == low(TV_HWND) && tv_window(NULL, NULL, NULL, 0); }

static const char *who(HWND h)
{
    static char buf[64];
    if (is_tv(h)) return "the TV viewer window";
    if (h == 0) return "no window";
    snprintf(buf, sizeof buf, "window 0x%lx", (unsigned long)low(h));
    return buf;
}

/* ---- windows ---- */

HWND FindWindow(const char *cls, const char *title)
{
    char c[512], t[512];
    if (!tv_window(c, t, NULL, sizeof c)) return 0;
    if (cls != NULL && strcmp(cls, c) != 0) return 0;
    if (title != NULL && strcmp(title, t) != 0) return 0;
    return TV_HWND;
}

BOOL GetWindowRect(HWND h, RECT *r)
{
    if (r == NULL) return 0;
    if (!tv_window(NULL, NULL, r, 0) || !is_tv(h)) { memset(r, 0, sizeof *r); return 0; }
    return 1;
}

int32_t GetWindowLong(HWND h, int32_t index) { (void)h; (void)index; return 0; }

HWND WindowFromPoint(POINT p)
{
    RECT r;
    if (tv_window(NULL, NULL, &r, 0) && p.x >= r.left && p.x < r.right && p.y >= r.top && p.y < r.bottom) return TV_HWND;
    return 0;
}

static int copy_out(char *buf, int32_t max, const char *s)
{
    if (buf == NULL || max <= 0) return 0;
    snprintf(buf, (size_t)max, "%s", s);
    return (int)strlen(buf);
}

int32_t GetWindowTextLength(HWND h)
{
    char t[512];
    if (!is_tv(h) || !tv_window(NULL, t, NULL, sizeof t)) return 0;
    return (int32_t)strlen(t);
}

int32_t GetWindowText(HWND h, char *buf, int32_t max)
{
    char t[512];
    if (!is_tv(h) || !tv_window(NULL, t, NULL, sizeof t)) return copy_out(buf, max, "");
    return copy_out(buf, max, t);
}

int32_t GetClassName(HWND h, char *buf, int32_t max)
{
    char c[512];
    if (!is_tv(h) || !tv_window(c, NULL, NULL, sizeof c)) return copy_out(buf, max, "");
    return copy_out(buf, max, c);
}

/* Every window here, the TV viewer too, is this process's own. */
uint32_t GetWindowThreadProcessId(HWND h, uint32_t *pid)
{
    if (h == 0) { if (pid) *pid = 0; return 0; }
    if (pid) *pid = (uint32_t)getpid();
    return (uint32_t)syscall(SYS_gettid);
}

HWND GetForegroundWindow(void) { return foreground; }
HWND GetDesktopWindow(void) { return DESKTOP_HWND; }
HWND GetShellWindow(void) { return SHELL_HWND; }

BOOL SetForegroundWindow(HWND h)
{
    if (h == 0) return 0;
    foreground = h;
    return 1;
}

/* Minimize commands (2, 6, 7, 11) make the TV window iconic, show/restore commands undo it.
 * The program's own windows are Mono's, out of reach here: nothing changes for them. */
BOOL ShowWindow(HWND h, uint32_t cmd)
{
    int was;
    if (!is_tv(h)) return 0;
    was = !tv_iconic;
    if (cmd == 2 || cmd == 6 || cmd == 7 || cmd == 11) tv_iconic = 1;
    else if (cmd != 0) tv_iconic = 0;
    return was;
}

BOOL IsIconic(HWND h) { return is_tv(h) && tv_iconic; }

BOOL AnimateWindow(HWND h, uint32_t time, uint32_t flags)
{
    (void)time; (void)flags;
    return h != 0;
}

/* ---- hot keys: kept in a table; a key combination taken by another id fails ---- */

static struct { HWND h; int32_t id; uint32_t mods, vk; } hotkeys[64];
static int nhotkeys = 0;

BOOL RegisterHotKey(HWND h, int32_t id, uint32_t mods, uint32_t vk)
{
    int i;
    for (i = 0; i < nhotkeys; i++) {
        if (hotkeys[i].mods == mods && hotkeys[i].vk == vk) return low(hotkeys[i].h) == low(h) && hotkeys[i].id == id;
        if (low(hotkeys[i].h) == low(h) && hotkeys[i].id == id) return 0;
    }
    if (nhotkeys == 64) return 0;
    hotkeys[nhotkeys].h = h; hotkeys[nhotkeys].id = id; hotkeys[nhotkeys].mods = mods; hotkeys[nhotkeys].vk = vk;
    nhotkeys++;
    return 1;
}

BOOL UnregisterHotKey(HWND h, int32_t id)
{
    int i;
    for (i = 0; i < nhotkeys; i++) {
        if (low(hotkeys[i].h) == low(h) && hotkeys[i].id == id) {
            hotkeys[i] = hotkeys[--nhotkeys];
            return 1;
        }
    }
    return 0;
}

/* ---- messages and keys: each call prints one line ---- */

static const char *message_name(uint32_t msg)
{
    switch (msg) {
    case 0x0010: return "WM_CLOSE";
    case 0x000B: return "WM_SETREDRAW";
    case 0x0100: return "WM_KEYDOWN";
    case 0x0101: return "WM_KEYUP";
    case 0x0102: return "WM_CHAR";
    default: return "message";
    }
}

intptr_t SendMessage(HWND h, uint32_t msg, int32_t wParam, intptr_t lParam)
{
    fprintf(stderr, "user32stub: SendMessage to %s: %s 0x%04x, wParam 0x%x, lParam 0x%lx\n", who(h), message_name(msg), msg, (uint32_t)wParam, (unsigned long)lParam);
    return 0;
}

/* WM_CLOSE posted to the TV window closes it. */
BOOL PostMessage(HWND h, uint32_t msg, int32_t wParam, int32_t lParam)
{
    const char *v = getenv("ZZEPG_TV_WINDOW");
    fprintf(stderr, "user32stub: PostMessage to %s: %s 0x%04x, wParam 0x%x, lParam 0x%x\n", who(h), message_name(msg), msg, (uint32_t)wParam, (uint32_t)lParam);
    if (msg == 0x0010 && is_tv(h) && v != NULL) snprintf(tv_closed, sizeof tv_closed, "%s", v);
    return h != 0;
}

static const char *key_name(uint8_t vk)
{
    static char buf[8];
    switch (vk) {
    case 0x10: return "Shift";
    case 0x11: return "Ctrl";
    case 0x12: return "Alt";
    case 0x0D: return "Enter";
    case 0x20: return "Space";
    }
    if ((vk >= '0' && vk <= '9') || (vk >= 'A' && vk <= 'Z')) { snprintf(buf, sizeof buf, "%c", vk); return buf; }
    return "key";
}

/* Input goes to the foreground window. */
void keybd_event(uint8_t vk, uint8_t scan, uint32_t flags, uintptr_t extra)
{
    (void)scan; (void)extra;
    fprintf(stderr, "user32stub: keybd_event to %s: %s (0x%02x) %s\n", who(foreground), key_name(vk), vk, (flags & 2) ? "up" : "down");
}

/* ---- input state ---- */

/* Virtual key and shift state (high byte, 1 = Shift) of a character on a US keyboard. */
int16_t VkKeyScan(uint16_t ch)
{
    static const char shifted[] = ")!@#$%^&*(";
    static const char *punct = ";=,-./`[\\]'", *punct_shift = ":+<_>?~{|}\"";
    static const uint8_t punct_vk[] = { 0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE };
    const char *p;
    if (ch >= 'a' && ch <= 'z') return (int16_t)(ch - 'a' + 'A');
    if (ch >= 'A' && ch <= 'Z') return (int16_t)(0x100 | ch);
    if (ch >= '0' && ch <= '9') return (int16_t)ch;
    if (ch == ' ') return 0x20;
    if (ch == '\r' || ch == '\n') return 0x0D;
    if (ch == '\t') return 0x09;
    if (ch == 8) return 0x08;
    if (ch == 27) return 0x1B;
    if (ch == 0 || ch > 0x7E) return -1;
    if ((p = strchr(shifted, (char)ch)) != NULL) return (int16_t)(0x100 | ('0' + (p - shifted)));
    if ((p = strchr(punct, (char)ch)) != NULL) return punct_vk[p - punct];
    if ((p = strchr(punct_shift, (char)ch)) != NULL) return (int16_t)(0x100 | punct_vk[p - punct_shift]);
    return -1;
}

BOOL GetLastInputInfo(LASTINPUTINFO *lii)
{
    struct timespec ts;
    const char *idle = getenv("ZZEPG_IDLE_MS");
    uint32_t now;
    if (lii == NULL) return 0;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    now = (uint32_t)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
    lii->dwTime = now - (uint32_t)(idle ? strtoul(idle, NULL, 10) : 0);
    return 1;
}

BOOL MessageBeep(uint32_t type)
{
    (void)type;
    fputc('\a', stderr);
    return 1;
}
