/*
 * Stand-in for the Windows user32/gdi32/winmm/shell32/iphlpapi calls BitMeter2 makes,
 * so the program runs under Mono on Linux (mapped with <dllmap> to libwin32stubs.so).
 *
 * - Window calls (SendMessage, ReleaseCapture, SetWindowPos, SetForegroundWindow,
 *   CreateRectRgn, CombineRgn, SetWindowRgn, DeleteObject) have no effect.
 * - GetWindowLong/SetWindowLong keep values in a small table.
 * - PlaySound plays nothing; it reports what it was asked to play on stderr and, if
 *   WINMM_STUB_LOG names a file, appends the same line there.
 * - SHGetFolderPath answers only CSIDL_COMMON_STARTUP: the system-wide XDG autostart folder.
 * - GetIfTable builds a MIB_IFTABLE from /proc/net/dev (or $BITMETER_PROC_NET_DEV) and
 *   /sys/class/net/<name>/.
 *
 * Build: gcc -shared -fPIC -O2 -o libwin32stubs.so stubs/native/win32stubs.c
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* ---------------------------------------------------------------- window calls */

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    (void)hWnd; (void)Msg; (void)wParam; (void)lParam;
    return 0;
}

int ReleaseCapture(void)
{
    return 1;
}

int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint32_t uFlags)
{
    (void)hWnd; (void)hWndInsertAfter; (void)X; (void)Y; (void)cx; (void)cy; (void)uFlags;
    return 1;
}

uint32_t SetForegroundWindow(int hwnd)
{
    (void)hwnd;
    return 1;
}

int CreateRectRgn(int X1, int Y1, int X2, int Y2)
{
    static int last_region = 0;
    (void)X1; (void)Y1; (void)X2; (void)Y2;
    return __sync_add_and_fetch(&last_region, 1);
}

int CombineRgn(int hDestRgn, int hSrcRgn1, int hSrcRgn2, int nCombineMode)
{
    (void)hDestRgn; (void)hSrcRgn1; (void)hSrcRgn2; (void)nCombineMode;
    return 2; /* SIMPLEREGION */
}

int SetWindowRgn(int hwnd, int hRgn, int bRedraw)
{
    (void)hwnd; (void)hRgn; (void)bRedraw;
    return 1;
}

int DeleteObject(int hObject)
{
    (void)hObject;
    return 1;
}

/* ------------------------------------------------------ GetWindowLong/SetWindowLong */

#define WINDOW_LONG_SLOTS 64

static struct {
    void *hwnd;
    int index;
    int value;
    int used;
} window_longs[WINDOW_LONG_SLOTS];

int GetWindowLong(void *hWnd, int nIndex)
{
    int i;
    for (i = 0; i < WINDOW_LONG_SLOTS; i++)
        if (window_longs[i].used && window_longs[i].hwnd == hWnd && window_longs[i].index == nIndex)
            return window_longs[i].value;
    return 0;
}

int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    int i, free_slot = -1, previous;
    for (i = 0; i < WINDOW_LONG_SLOTS; i++) {
        if (window_longs[i].used && window_longs[i].hwnd == hWnd && window_longs[i].index == nIndex) {
            previous = window_longs[i].value;
            window_longs[i].value = dwNewLong;
            return previous;
        }
        if (!window_longs[i].used && free_slot < 0)
            free_slot = i;
    }
    if (free_slot >= 0) {
        window_longs[free_slot].hwnd = hWnd;
        window_longs[free_slot].index = nIndex;
        window_longs[free_slot].value = dwNewLong;
        window_longs[free_slot].used = 1;
    }
    return 0;
}

/* ------------------------------------------------------------------ PlaySound */

#define SND_MEMORY 0x0004
#define PATH_CHARS 260

/* PlaySound(pszSound, hmod, fdwSound): a NUL-terminated file name, or a WAV image in memory
 * with SND_MEMORY, or NULL to stop. */
int PlaySound(const unsigned char *data, intptr_t hmod, int dwFlags)
{
    char line[PATH_CHARS + 64];
    const char *log_name;
    (void)hmod;

    if (data == NULL) {
        snprintf(line, sizeof line, "PlaySound: stop");
    } else if ((dwFlags & SND_MEMORY) && memcmp(data, "RIFF", 4) == 0) {
        uint32_t riff_size = (uint32_t)data[4] | (uint32_t)data[5] << 8
                           | (uint32_t)data[6] << 16 | (uint32_t)data[7] << 24;
        snprintf(line, sizeof line, "PlaySound: memory WAV, %lu bytes, flags 0x%x",
                 (unsigned long)riff_size + 8, (unsigned)dwFlags);
    } else {
        snprintf(line, sizeof line, "PlaySound: file %.*s, flags 0x%x", PATH_CHARS,
                 (const char *)data, (unsigned)dwFlags);
    }

    fprintf(stderr, "%s\n", line);
    log_name = getenv("WINMM_STUB_LOG");
    if (log_name != NULL && log_name[0] != '\0') {
        FILE *log = fopen(log_name, "a");
        if (log != NULL) {
            fprintf(log, "%s\n", line);
            fclose(log);
        }
    }
    return 1;
}

/* ------------------------------------------------------------ SHGetFolderPath */

#define CSIDL_COMMON_STARTUP 0x18
#define S_OK_HR 0
#define E_FAIL_HR ((int)0x80004005)
#define E_INVALIDARG_HR ((int)0x80070057)
/* The caller passes a StringBuilder(256), not MAX_PATH (260): stay within 256 bytes. */
#define FOLDER_PATH_BYTES 256

/* mkdir -p; returns 0 when dir exists as a directory afterwards */
static int make_dirs(const char *dir)
{
    char buf[PATH_CHARS + 1];
    struct stat st;
    size_t i, len = strlen(dir);

    if (len > PATH_CHARS)
        return -1;
    memcpy(buf, dir, len + 1);
    for (i = 1; i <= len; i++) {
        if (buf[i] == '/' || buf[i] == '\0') {
            char c = buf[i];
            buf[i] = '\0';
            if (mkdir(buf, 0755) != 0 && errno != EEXIST)
                return -1;
            buf[i] = c;
        }
    }
    return (stat(dir, &st) == 0 && S_ISDIR(st.st_mode)) ? 0 : -1;
}

/*
 * Only CSIDL_COMMON_STARTUP is answered: the first entry of $XDG_CONFIG_DIRS (default
 * /etc/xdg) + "/autostart". The path is written even if the folder cannot be created, so
 * the program's own file calls report the permission problem; the result says it failed.
 */
int SHGetFolderPath(void *owner, int nFolder, void *accessToken, int dwFlags, char *path)
{
    char dir[PATH_CHARS + 16];
    const char *dirs = getenv("XDG_CONFIG_DIRS");
    size_t first_len;

    (void)owner; (void)accessToken; (void)dwFlags;
    if (path == NULL)
        return E_INVALIDARG_HR;
    path[0] = '\0';
    if (nFolder != CSIDL_COMMON_STARTUP)
        return E_INVALIDARG_HR;

    first_len = dirs != NULL ? strcspn(dirs, ":") : 0;
    if (first_len == 0 || dirs[0] != '/')
        dirs = "/etc/xdg", first_len = strlen(dirs);
    while (first_len > 0 && dirs[first_len - 1] == '/')
        first_len--;
    if (first_len + sizeof "/autostart" > FOLDER_PATH_BYTES)
        return E_FAIL_HR;
    memcpy(dir, dirs, first_len);
    strcpy(dir + first_len, "/autostart");

    strcpy(path, dir);
    return make_dirs(dir) == 0 ? S_OK_HR : E_FAIL_HR;
}

/* ----------------------------------------------------------------- GetIfTable */

#define NO_ERROR 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122

#define IFROW_SIZE 860
#define IFROW_NAME_CHARS 256
#define IFROW_PHYS_LEN 8
#define IFROW_DESCR_LEN 256

/* byte offsets inside one MIB_IFROW */
#define OFF_INDEX 512
#define OFF_TYPE 516
#define OFF_MTU 520
#define OFF_SPEED 524
#define OFF_PHYSLEN 528
#define OFF_PHYSADDR 532
#define OFF_ADMIN 540
#define OFF_OPER 544
#define OFF_LASTCHANGE 548
#define OFF_IN_OCTETS 552
#define OFF_IN_UCAST 556
#define OFF_IN_NUCAST 560
#define OFF_IN_DISCARDS 564
#define OFF_IN_ERRORS 568
#define OFF_IN_UNKNOWN 572
#define OFF_OUT_OCTETS 576
#define OFF_OUT_UCAST 580
#define OFF_OUT_NUCAST 584
#define OFF_OUT_DISCARDS 588
#define OFF_OUT_ERRORS 592
#define OFF_OUT_QLEN 596
#define OFF_DESCRLEN 600
#define OFF_DESCR 604

static void put_u32(unsigned char *p, uint32_t v)
{
    p[0] = (unsigned char)v;
    p[1] = (unsigned char)(v >> 8);
    p[2] = (unsigned char)(v >> 16);
    p[3] = (unsigned char)(v >> 24);
}

static const char *proc_net_dev_path(void)
{
    const char *p = getenv("BITMETER_PROC_NET_DEV");
    return (p != NULL && p[0] != '\0') ? p : "/proc/net/dev";
}

/* Splits one /proc/net/dev data line into the name and its counters; 0 if not a data line. */
static int parse_dev_line(char *line, char **name, unsigned long long counters[16])
{
    char *colon = strchr(line, ':'), *p, *end;
    int i;

    if (colon == NULL)
        return 0;
    *colon = '\0';
    p = line;
    while (*p == ' ' || *p == '\t')
        p++;
    end = colon;
    while (end > p && (end[-1] == ' ' || end[-1] == '\t'))
        *--end = '\0';
    if (*p == '\0' || strchr(p, '|') != NULL)
        return 0;
    *name = p;
    p = colon + 1;
    for (i = 0; i < 16; i++) {
        counters[i] = strtoull(p, &end, 10);
        if (end == p)
            counters[i] = 0;
        p = end;
    }
    return 1;
}

static int count_interfaces(void)
{
    char line[512], *name;
    unsigned long long counters[16];
    int n = 0;
    FILE *f = fopen(proc_net_dev_path(), "r");

    if (f == NULL)
        return 0;
    while (fgets(line, sizeof line, f) != NULL)
        if (parse_dev_line(line, &name, counters))
            n++;
    fclose(f);
    return n;
}

/* Reads the first line of /sys/class/net/<name>/<file> into buf; 0 on success. */
static int read_sys(const char *name, const char *file, char *buf, size_t size)
{
    char path[512];
    FILE *f;
    size_t len;

    if (strchr(name, '/') != NULL)
        return -1;
    snprintf(path, sizeof path, "/sys/class/net/%s/%s", name, file);
    f = fopen(path, "r");
    if (f == NULL)
        return -1;
    if (fgets(buf, (int)size, f) == NULL) {
        fclose(f);
        return -1;
    }
    fclose(f);
    len = strlen(buf);
    while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == ' '))
        buf[--len] = '\0';
    return 0;
}

static int read_sys_long(const char *name, const char *file, long long *value)
{
    char buf[64], *end;
    if (read_sys(name, file, buf, sizeof buf) != 0)
        return -1;
    *value = strtoll(buf, &end, 0);
    return end == buf ? -1 : 0;
}

static void fill_row(unsigned char *row, int number, const char *name,
                     const unsigned long long counters[16])
{
    char buf[512], descr[IFROW_DESCR_LEN];
    long long v;
    int i, is_lo, arphrd, up;
    uint32_t type, speed = 0;
    size_t len;

    memset(row, 0, IFROW_SIZE);

    /* wszName: UTF-16LE, NUL-terminated */
    for (i = 0; name[i] != '\0' && i < IFROW_NAME_CHARS - 1; i++)
        row[2 * i] = (unsigned char)name[i];

    is_lo = strcmp(name, "lo") == 0;
    put_u32(row + OFF_INDEX, read_sys_long(name, "ifindex", &v) == 0 ? (uint32_t)v : (uint32_t)number + 1);
    put_u32(row + OFF_MTU, read_sys_long(name, "mtu", &v) == 0 ? (uint32_t)v : 0);

    arphrd = read_sys_long(name, "type", &v) == 0 ? (int)v : (is_lo ? 772 : 1);
    switch (arphrd) {
    case 1: type = 6; break;    /* ethernet */
    case 772: type = 24; break; /* loopback */
    case 512: type = 23; break; /* PPP */
    default: type = 1; break;   /* other */
    }
    put_u32(row + OFF_TYPE, type);
    if (arphrd == 772)
        is_lo = 1;

    if (read_sys_long(name, "speed", &v) == 0 && v > 0)
        speed = v >= 4295 ? 0xFFFFFFFFu : (uint32_t)(v * 1000000);
    put_u32(row + OFF_SPEED, speed);

    /* physical address; the loopback device has six zero bytes even without /sys */
    if (read_sys(name, "address", buf, sizeof buf) != 0)
        strcpy(buf, is_lo ? "00:00:00:00:00:00" : "");
    {
        char *p = buf, *end;
        int n = 0;
        while (n < IFROW_PHYS_LEN && *p != '\0') {
            unsigned long b = strtoul(p, &end, 16);
            if (end == p)
                break;
            row[OFF_PHYSADDR + n++] = (unsigned char)b;
            p = end;
            if (*p != ':')
                break;
            p++;
        }
        put_u32(row + OFF_PHYSLEN, (uint32_t)n);
    }

    up = read_sys_long(name, "flags", &v) == 0 ? (int)(v & 0x1) : 1; /* IFF_UP */
    put_u32(row + OFF_ADMIN, up ? 1 : 2);
    put_u32(row + OFF_OPER, up ? 5 : 2);

    /* counters: rx bytes packets errs drop fifo frame compressed multicast, tx bytes packets errs drop ... */
    put_u32(row + OFF_IN_OCTETS, (uint32_t)counters[0]);
    put_u32(row + OFF_IN_UCAST, (uint32_t)(counters[1] >= counters[7] ? counters[1] - counters[7] : counters[1]));
    put_u32(row + OFF_IN_NUCAST, (uint32_t)counters[7]);
    put_u32(row + OFF_IN_DISCARDS, (uint32_t)counters[3]);
    put_u32(row + OFF_IN_ERRORS, (uint32_t)counters[2]);
    put_u32(row + OFF_OUT_OCTETS, (uint32_t)counters[8]);
    put_u32(row + OFF_OUT_UCAST, (uint32_t)counters[9]);
    put_u32(row + OFF_OUT_DISCARDS, (uint32_t)counters[11]);
    put_u32(row + OFF_OUT_ERRORS, (uint32_t)counters[10]);

    /* description: ASCII, NUL-terminated, length counts the NUL */
    if (is_lo) {
        snprintf(descr, sizeof descr, "Software loopback interface (%.100s)", name);
    } else {
        char link[512];
        ssize_t n = -1;
        if (strchr(name, '/') == NULL) {
            snprintf(buf, sizeof buf, "/sys/class/net/%s/device/driver", name);
            n = readlink(buf, link, sizeof link - 1);
        }
        if (n > 0) {
            const char *driver;
            link[n] = '\0';
            driver = strrchr(link, '/');
            driver = driver != NULL ? driver + 1 : link;
            snprintf(descr, sizeof descr, "%.100s network adapter (%.100s)", name, driver);
        } else {
            snprintf(descr, sizeof descr, "%.100s network adapter", name);
        }
    }
    for (i = 0; descr[i] != '\0'; i++)
        if ((unsigned char)descr[i] < 0x20 || (unsigned char)descr[i] > 0x7e)
            descr[i] = '?';
    len = strlen(descr);
    memcpy(row + OFF_DESCR, descr, len + 1);
    put_u32(row + OFF_DESCRLEN, (uint32_t)len + 1);
}

/* MIB_IFTABLE { uint32 dwNumEntries; MIB_IFROW table[]; }, bOrder is not used. */
uint32_t GetIfTable(unsigned char *pIfTable, uint32_t *pdwSize, int bOrder)
{
    char line[512], *name;
    unsigned long long counters[16];
    uint32_t needed;
    int n, rows = 0;
    FILE *f;

    (void)bOrder;
    if (pdwSize == NULL)
        return ERROR_INVALID_PARAMETER;
    n = count_interfaces();
    needed = 4 + (uint32_t)n * IFROW_SIZE;
    if (pIfTable == NULL || *pdwSize < needed) {
        *pdwSize = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }

    f = fopen(proc_net_dev_path(), "r");
    if (f != NULL) {
        while (rows < n && fgets(line, sizeof line, f) != NULL) {
            if (!parse_dev_line(line, &name, counters))
                continue;
            fill_row(pIfTable + 4 + (size_t)rows * IFROW_SIZE, rows, name, counters);
            rows++;
        }
        fclose(f);
    }
    put_u32(pIfTable, (uint32_t)rows);
    return NO_ERROR;
}
