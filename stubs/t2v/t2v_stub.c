/*
 * Stand-in for the native T2V engine (T2vCoreEngineAPI.dll), built as libT2vCoreEngineAPI.so.
 * It renders nothing. It holds only the functions T2VCore.Player calls and keeps, per engine,
 * the current script's lines, the line it is on, pause, volume and the loaded FILs. Every
 * script it is given and every volume change is appended to its log file
 * ($T2V_LOG_DIR, else $TMPDIR or /tmp, then T2vCoreEngine.log), which shows what was played.
 * Strings cross as UTF-16 (CharSet.Unicode); bool is a 4-byte int.
 */
#include <dirent.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar;

typedef struct {
    pthread_mutex_t lock;
    int lines, line, paused, script_set, volume, mute;
    int nfil;
    char **fil_names;
} Engine;

/* UTF-16 -> newly allocated UTF-8, backslashes kept unless path is set */
static char *utf8(const wchar *s, int path) {
    size_t n = 0;
    while (s && s[n]) n++;
    char *out = malloc(n * 4 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c == '\\' && path) c = '/';
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 63); *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
    }
    *p = 0;
    return out;
}

/* UTF-8 -> UTF-16 into out (when given); returns the length in UTF-16 units */
static int utf16(const char *s, wchar *out) {
    int n = 0;
    for (const unsigned char *p = (const unsigned char *)s; *p;) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 7) << 18 | (p[0] & 63) << 12 | (p[1] & 63) << 6 | (p[2] & 63); p += 3; }
        else if (c >= 0xE0) { c = (c & 15) << 12 | (p[0] & 63) << 6 | (p[1] & 63); p += 2; }
        else if (c >= 0xC0) { c = (c & 31) << 6 | (p[0] & 63); p += 1; }
        if (c >= 0x10000) {
            if (out) { out[n] = 0xD800 + ((c - 0x10000) >> 10); out[n + 1] = 0xDC00 + ((c - 0x10000) & 0x3FF); }
            n += 2;
        } else {
            if (out) out[n] = c;
            n++;
        }
    }
    if (out) out[n] = 0;
    return n;
}

/* size-then-fill: a null buffer asks for the size (in characters, with the terminator) */
static int give(const char *text, uint32_t *size, wchar *out) {
    int n = utf16(text, NULL);
    if (!out) { *size = n + 1; return 1; }
    if (*size < (uint32_t)n + 1) return 0;
    utf16(text, out);
    return 1;
}

static const char *log_dir(void) {
    const char *d = getenv("T2V_LOG_DIR");
    if (!d || !*d) d = getenv("TMPDIR");
    return d && *d ? d : "/tmp";
}

static void log_path(char *buf, size_t n) { snprintf(buf, n, "%s/T2vCoreEngine.log", log_dir()); }

static void log_text(const char *kind, const char *text) {
    char path[4096];
    log_path(path, sizeof path);
    FILE *f = fopen(path, "a");
    if (!f) return;
    fprintf(f, "--- %s\n%s\n", kind, text);
    fclose(f);
}

static int count_lines(const char *text) {
    int n = 0, filled = 0;
    for (const char *p = text; ; p++) {
        if (*p == '\n' || *p == 0) { n += filled; filled = 0; if (!*p) break; }
        else if (*p != '\r' && *p != ' ' && *p != '\t') filled = 1;
    }
    return n;
}

static int set_script(Engine *e, const char *text, const char *kind) {
    log_text(kind, text);
    pthread_mutex_lock(&e->lock);
    e->lines = count_lines(text);
    e->line = 0;
    e->paused = 0;
    e->script_set = 1;
    pthread_mutex_unlock(&e->lock);
    return 1;
}

int T2V_CreateEngine(int w, int h, int full, Engine **out) {
    (void)w; (void)h; (void)full;
    Engine *e = calloc(1, sizeof(Engine));
    pthread_mutex_init(&e->lock, NULL);
    e->volume = 100;
    *out = e;
    return 1;
}

int T2V_CreateEngineEx(void *window, void *instance, int w, int h, int full, Engine **out) {
    (void)window; (void)instance;
    return T2V_CreateEngine(w, h, full, out);
}

int T2V_DeleteEngine(Engine **pe) {
    Engine *e = *pe;
    if (!e) return 0;
    for (int i = 0; i < e->nfil; i++) free(e->fil_names[i]);
    free(e->fil_names);
    pthread_mutex_destroy(&e->lock);
    free(e);
    *pe = NULL;
    return 1;
}

int64_t T2V_DrawThreadStart(Engine *e) { (void)e; return 0; }
int64_t T2V_DrawThreadEnd(Engine *e) { (void)e; return 0; }

int T2V_Draw(Engine *e) {
    pthread_mutex_lock(&e->lock);
    if (!e->paused && e->line < e->lines) e->line++;
    pthread_mutex_unlock(&e->lock);
    return 1;
}

int T2V_PlayScript(Engine *e, const wchar *script, const wchar **paths, int capture) {
    (void)paths; (void)capture;
    char *text = utf8(script, 0);
    int ok = set_script(e, text, "script");
    free(text);
    return ok;
}

int T2V_PlayScriptNoReset(Engine *e, const wchar *script, const wchar **paths, int capture) {
    return T2V_PlayScript(e, script, paths, capture);
}

int T2V_PlayScriptFile(Engine *e, const wchar *file, const wchar **paths, int capture) {
    (void)paths; (void)capture;
    char *name = utf8(file, 1);
    FILE *f = fopen(name, "rb");
    free(name);
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = calloc(1, n + 1);
    n = fread(text, 1, n, f);
    fclose(f);
    int ok = set_script(e, text, "script file");
    free(text);
    return ok;
}

#define STATE(expr) { pthread_mutex_lock(&e->lock); int r = (expr); pthread_mutex_unlock(&e->lock); return r; }
int T2V_DidPlayEnd(Engine *e) STATE(e->line >= e->lines)
int T2V_GetStatusPlay(Engine *e) STATE(e->line < e->lines)
int T2V_GetStatusPause(Engine *e) STATE(e->paused)
int T2V_GetStatusScriptSet(Engine *e) STATE(e->script_set)
int T2V_GetStatusSeek(Engine *e) STATE(0)
int T2V_GetStatusSkipProcessing(Engine *e) STATE(0)
int T2V_Play(Engine *e) STATE((e->paused = 0, 1))
int T2V_Pause(Engine *e) STATE((e->paused = 1, 1))
int T2V_Stop(Engine *e) STATE((e->line = e->lines, e->paused = 0, 1))
int T2V_StepForwardLine(Engine *e) STATE((e->line < e->lines ? e->line++ : 0, 1))

int T2V_GetLineNumber(Engine *e, int *line) {
    pthread_mutex_lock(&e->lock);
    *line = e->line;
    pthread_mutex_unlock(&e->lock);
    return 1;
}

int T2V_GetStatusInterruptPlay(Engine *e, int *status) { (void)e; *status = 0; return 1; }

int T2V_SetVolume(Engine *e, int now, int min, int max, int mute) {
    char text[128];
    pthread_mutex_lock(&e->lock);
    e->volume = now;
    e->mute = mute;
    pthread_mutex_unlock(&e->lock);
    snprintf(text, sizeof text, "volume=%d min=%d max=%d mute=%s", now, min, max, mute ? "on" : "off");
    log_text("volume", text);
    return 1;
}

static int find_fil(Engine *e, const char *name) {
    for (int i = 0; i < e->nfil; i++)
        if (strcmp(e->fil_names[i], name) == 0) return i;
    return -1;
}

/* loads a .fil file by its path (UTF-8, forward slashes); the FIL is named after the file */
static int load_fil(Engine *e, const char *path, uint32_t *index) {
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    fclose(f);
    const char *base = strrchr(path, '/');
    base = base ? base + 1 : path;
    char *name = strdup(base), *dot = strrchr(name, '.');
    if (dot) *dot = 0;
    pthread_mutex_lock(&e->lock);
    int i = find_fil(e, name);
    if (i < 0) {
        e->fil_names = realloc(e->fil_names, sizeof(char *) * (e->nfil + 1));
        e->fil_names[i = e->nfil++] = name;
    } else {
        free(name);
    }
    pthread_mutex_unlock(&e->lock);
    if (index) *index = i;
    return 1;
}

int T2V_LoadFil(Engine *e, const wchar *file, uint32_t *index) {
    char *path = utf8(file, 1);
    int ok = load_fil(e, path, index);
    free(path);
    return ok;
}

int T2V_RemoveFilAll(Engine *e) {
    pthread_mutex_lock(&e->lock);
    for (int i = 0; i < e->nfil; i++) free(e->fil_names[i]);
    e->nfil = 0;
    pthread_mutex_unlock(&e->lock);
    return 1;
}

int T2V_LoadFilFromPath(Engine *e, const wchar *dir, int remove_before, uint32_t *count) {
    char *path = utf8(dir, 1);
    DIR *d = opendir(path);
    if (!d) { free(path); return 0; }
    if (remove_before) T2V_RemoveFilAll(e);
    struct dirent *ent;
    while ((ent = readdir(d))) {
        size_t n = strlen(ent->d_name);
        if (n > 4 && strcasecmp(ent->d_name + n - 4, ".fil") == 0) {
            char file[4096];
            snprintf(file, sizeof file, "%s/%s", path, ent->d_name);
            load_fil(e, file, NULL);
        }
    }
    closedir(d);
    free(path);
    *count = e->nfil;
    return 1;
}

int T2V_GetNumberOfLoadedFil(Engine *e, uint32_t *count) STATE((*count = e->nfil, 1))

int T2V_GetFilName(Engine *e, uint32_t index, uint32_t *size, wchar *out) {
    if (index >= (uint32_t)e->nfil) return 0;
    return give(e->fil_names[index], size, out);
}

int T2V_GetFilExist(Engine *e, const wchar *name) {
    char *n = utf8(name, 0);
    int found = find_fil(e, n) >= 0;
    free(n);
    return found;
}

int T2V_RemoveFil(Engine *e, const wchar *name) {
    char *n = utf8(name, 0);
    pthread_mutex_lock(&e->lock);
    int i = find_fil(e, n);
    if (i >= 0) {
        free(e->fil_names[i]);
        memmove(e->fil_names + i, e->fil_names + i + 1, sizeof(char *) * (e->nfil - i - 1));
        e->nfil--;
    }
    pthread_mutex_unlock(&e->lock);
    free(n);
    return i >= 0;
}

/* holds no filter rules: a loaded FIL gives back the FIL script it is given */
int T2V_FilProcess(Engine *e, const wchar *fil, const wchar *script, int start, int end, int *size, wchar *out) {
    (void)start; (void)end;
    char *name = utf8(fil, 0);
    int found = find_fil(e, name) >= 0;
    free(name);
    if (!found) return 0;
    char *text = utf8(script, 0);
    int ok = give(text, (uint32_t *)size, out);
    free(text);
    return ok;
}

int T2V_GetLogFilePath(Engine *e, uint32_t *size, wchar *out) {
    (void)e;
    char path[4096];
    log_path(path, sizeof path);
    return give(path, size, out);
}

int T2V_GetLogOutputPath(Engine *e, uint32_t *size, wchar *out) {
    (void)e;
    return give(log_dir(), size, out);
}
