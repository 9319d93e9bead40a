/* Stand-in for Win32 (user32, kernel32, wininet, urlmon) under Mono: all in memory. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <unistd.h>
#include <sys/syscall.h>
#include <dlfcn.h>

typedef uint16_t WCHAR;
typedef uint32_t DWORD;
typedef intptr_t (*HOOKPROC)(int code, intptr_t wParam, intptr_t lParam);
#define API __attribute__((visibility("default")))
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
#define LOCK pthread_mutex_lock(&mu)
#define UNLOCK pthread_mutex_unlock(&mu)

static size_t wlen(const WCHAR *s) { size_t n = 0; while (s && s[n]) n++; return n; }
static WCHAR *wdup(const WCHAR *s, size_t n) {
  WCHAR *d = malloc((n + 1) * 2); memcpy(d, s, n * 2); d[n] = 0; return d;
}

/* kernel32 */
API DWORD GetCurrentThreadId(void) { return syscall(SYS_gettid); }
API DWORD QueryDosDeviceW(const WCHAR *device, WCHAR *target, DWORD max) { return 0; }

/* user32: hook chain, newest first; unhooking unlinks, never frees */
typedef struct Hook { struct Hook *next; int id, dead; HOOKPROC proc; DWORD tid; } Hook;
static Hook *hooks;

static HOOKPROC find_hook(Hook *h, int id) {
  HOOKPROC p = NULL; DWORD tid = GetCurrentThreadId();
  LOCK;
  for (; h && !p; h = h->next) if (!h->dead && h->id == id && (!h->tid || h->tid == tid)) p = h->proc;
  UNLOCK;
  return p;
}
API void *SetWindowsHookExW(int idHook, HOOKPROC proc, void *hmod, DWORD threadId) {
  Hook *h = calloc(1, sizeof *h);
  h->id = idHook; h->proc = proc; h->tid = threadId;
  LOCK; h->next = hooks; hooks = h; UNLOCK;
  return h;
}
API int UnhookWindowsHookEx(void *hhk) {
  int ok = 0;
  LOCK;
  for (Hook **p = &hooks; *p; p = &(*p)->next)
    if (*p == hhk) { (*p)->dead = ok = 1; *p = (*p)->next; break; }
  UNLOCK;
  return ok;
}
API intptr_t CallNextHookEx(void *hhk, int code, intptr_t wParam, intptr_t lParam) {
  HOOKPROC p = hhk ? find_hook(((Hook *)hhk)->next, ((Hook *)hhk)->id) : NULL;
  return p ? p(code, wParam, lParam) : 0;
}

/* user32: hidden windows; handle = 0x100 + 1-based slot */
#define MAXWIN 1024
static struct { WCHAR *cls; void *parent; int vis; } wins[MAXWIN];
static int nwin;
static int widx(void *h) { intptr_t i = (intptr_t)h - 0x101; return i >= 0 && i < nwin ? (int)i : -1; }

API void *CreateWindowExW(DWORD exStyle, const WCHAR *className, const WCHAR *windowName, DWORD style,
    int x, int y, int w, int h, void *parent, void *menu, void *instance, void *param) {
  void *r = NULL;
  LOCK;
  if (nwin < MAXWIN) {  /* atom class: "" */
    wins[nwin].cls = wdup(className, (uintptr_t)className < 0x10000 ? 0 : wlen(className));
    wins[nwin].parent = parent;
    r = (void *)(intptr_t)(0x101 + nwin++);
  }
  UNLOCK;
  return r;
}

typedef struct { intptr_t lParam, wParam; DWORD message; void *hwnd; } CWPSTRUCT;
typedef struct { void *hwnd, *hwndInsertAfter; int x, y, cx, cy; DWORD flags; } WINDOWPOS;

static void send_msg(void *hwnd, DWORD msg, intptr_t wParam, intptr_t lParam) {
  CWPSTRUCT cwp = { lParam, wParam, msg, hwnd };
  HOOKPROC p = find_hook(hooks, 4 /* WH_CALLWNDPROC */);
  if (p) p(0 /* HC_ACTION */, 1, (intptr_t)&cwp);
}
API int ShowWindow(void *hwnd, int nCmdShow) {
  int i, prev = 0, show = nCmdShow != 0;
  LOCK;
  if ((i = widx(hwnd)) >= 0) { prev = wins[i].vis; wins[i].vis = show; }
  UNLOCK;
  if (i < 0 || prev == show) return prev;
  WINDOWPOS wp = { hwnd, NULL, 0, 0, 0, 0, (show ? 0x40u : 0x80u) | 3u };
  send_msg(hwnd, 0x18 /* WM_SHOWWINDOW */, show, 0);
  send_msg(hwnd, 0x46 /* WM_WINDOWPOSCHANGING */, 0, (intptr_t)&wp);
  return prev;
}
API int GetClassNameW(void *hwnd, WCHAR *buf, int max) {
  int i, n = 0;
  LOCK;
  if ((i = widx(hwnd)) >= 0 && buf && max > 0) {
    n = wlen(wins[i].cls);
    if (n > max - 1) n = max - 1;
    memcpy(buf, wins[i].cls, n * 2); buf[n] = 0;
  }
  UNLOCK;
  return n;
}
API void *GetAncestor(void *hwnd, DWORD flags) {
  void *r = NULL; int i;
  LOCK;  /* a parent is older than its child */
  if ((i = widx(hwnd)) >= 0 && flags == 1) r = wins[i].parent;
  else if (i >= 0 && (flags == 2 || flags == 3))
    for (r = hwnd; (i = widx(wins[i].parent)) >= 0; ) r = (void *)(intptr_t)(0x101 + i);
  UNLOCK;
  return r;
}
/* the X display's DPI: pixels against millimetres of the default screen; 96 without a display */
static DWORD dpi;
API DWORD GetDpiForWindow(void *hwnd) {
  void *x11, *d;
  if (dpi) return dpi;
  dpi = 96;
  if (!(x11 = dlopen("libX11.so.6", RTLD_LAZY))) return dpi;
  void *(*open)(const char *) = dlsym(x11, "XOpenDisplay");
  int (*screen)(void *) = dlsym(x11, "XDefaultScreen"), (*close)(void *) = dlsym(x11, "XCloseDisplay");
  int (*width)(void *, int) = dlsym(x11, "XDisplayWidth"), (*mm)(void *, int) = dlsym(x11, "XDisplayWidthMM");
  if (open && screen && close && width && mm && (d = open(NULL))) {
    int s = screen(d);
    if (mm(d, s) > 0) dpi = (DWORD)(width(d, s) * 25.4 / mm(d, s) + 0.5);
    close(d);
  }
  dlclose(x11);
  return dpi;
}

/* wininet: cookie jar; key = scheme://host[:port], nv = "name=value" */
typedef struct Cookie { struct Cookie *next; WCHAR *key, *nv; } Cookie;
static Cookie *jar;

static WCHAR *url_key(const WCHAR *url) {  /* up to the third '/' */
  size_t s = 0, k = 0;
  while (url && url[s] && url[s] != '?' && url[s] != '#' && !(url[s] == '/' && ++k == 3)) s++;
  return url ? wdup(url, s) : NULL;
}
static size_t nlen(const WCHAR *nv) { size_t n = 0; while (nv[n] && nv[n] != '=') n++; return n; }
static int same(const WCHAR *a, const WCHAR *b) { size_t n = wlen(a); return n == wlen(b) && !memcmp(a, b, n * 2); }

API int InternetSetCookieW(const WCHAR *url, const WCHAR *name, const WCHAR *data) {
  WCHAR *key = url_key(url), *nv;
  size_t an = wlen(name), dn = 0, n = 0;
  if (!key || !data) { free(key); return 0; }
  while (data[dn] && data[dn] != ';') dn++;  /* drop attributes */
  nv = malloc((an + dn + 2) * 2);
  if (name) { memcpy(nv, name, an * 2); nv[an] = '='; n = an + 1; }
  memcpy(nv + n, data, dn * 2); nv[n + dn] = 0;
  n = nlen(nv);
  LOCK;
  Cookie *c = jar;  /* same key and name? */
  while (c && !(same(c->key, key) && nlen(c->nv) == n && !memcmp(c->nv, nv, n * 2))) c = c->next;
  if (c) { free(c->nv); free(key); c->nv = nv; }
  else { c = malloc(sizeof *c); c->key = key; c->nv = nv; c->next = jar; jar = c; }
  UNLOCK;
  return 1;
}
API int InternetGetCookieW(const WCHAR *url, const WCHAR *name, WCHAR *data, DWORD *size) {
  WCHAR *key = url_key(url);
  size_t need = 1, n = 0, k = 0;
  int ok = 0;
  if (!size) { free(key); return 0; }
  LOCK;
  for (Cookie *c = jar; c; c = c->next) if (same(c->key, key)) need += (k++ ? 2 : 0) + wlen(c->nv);
  if (k && (!data || *size < need)) ok = !data;
  else if (k) {
    for (Cookie *c = jar; c; c = c->next) if (same(c->key, key)) {
      if (n) { data[n++] = ';'; data[n++] = ' '; }
      memcpy(data + n, c->nv, wlen(c->nv) * 2); n += wlen(c->nv);
    }
    data[n] = 0; ok = 1;
  }
  if (k) *size = need;
  UNLOCK;
  free(key);
  return ok;
}

/* urlmon: the session user agent (ANSI bytes) */
static char *ua;
static DWORD ualen;

API int32_t UrlMkSetSessionOption(DWORD option, void *buffer, DWORD length, DWORD reserved) {
  if (option != 0x10000001) return (int32_t)0x80070057;
  char *p = malloc(length + 1);
  if (buffer) memcpy(p, buffer, length); else length = 0;
  LOCK; free(ua); ua = p; ualen = length; UNLOCK;
  return 0;
}
API int32_t UrlMkGetSessionOption(DWORD option, void *buffer, DWORD bufferLength, DWORD *length, DWORD reserved) {
  DWORD r = option != 0x10000001 ? 0x80070057 : 0;
  LOCK;
  if (!r && !ua) r = 0x80004005;
  else if (!r && length) *length = ualen;
  if (!r && (!buffer || bufferLength < ualen)) r = 0x8007000E;
  else if (!r) memcpy(buffer, ua, ualen);
  UNLOCK;
  return r;
}
