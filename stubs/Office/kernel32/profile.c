/* Stand-in for kernel32's GetPrivateProfileStringW on Linux. Mono passes CharSet.Unicode strings
 * as UTF-16, so the arguments are UTF-16; the file name may use Windows backslashes. Reads
 * "[Section]" / "key=value" lines (names matched case-insensitively, blanks trimmed, one pair of
 * surrounding quotes removed) and copies the value, or lpDefault, into the buffer as UTF-16.
 * Returns the number of characters copied, without the terminating NUL (at most nSize-1).
 * Only the single-value form is supported: a NULL section or key returns an empty string. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef uint16_t wch;

static char *to_utf8(const wch *s)
{
    size_t n = 0, o = 0;
    if (!s) return NULL;
    while (s[n]) n++;
    char *r = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = 0xC0 | (c >> 6); r[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { r[o++] = 0xE0 | (c >> 12); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xF0 | (c >> 18); r[o++] = 0x80 | ((c >> 12) & 0x3F); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

/* Writes s as UTF-16 into out (room for cap units incl. NUL); returns units written. */
static uint32_t from_utf8(const unsigned char *s, wch *out, uint32_t cap)
{
    uint32_t o = 0;
    if (!out || cap == 0) return 0;
    while (*s) {
        uint32_t c = *s++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra) c &= 0x3F >> extra;
        while (extra-- > 0 && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 > cap - 1) break;
            c -= 0x10000; out[o++] = 0xD800 + (c >> 10); out[o++] = 0xDC00 + (c & 0x3FF);
        } else {
            if (o + 1 > cap - 1) break;
            out[o++] = (wch)c;
        }
    }
    out[o] = 0;
    return o;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

uint32_t GetPrivateProfileStringW(const wch *lpAppName, const wch *lpKeyName, const wch *lpDefault,
                                  wch *lpReturnedString, uint32_t nSize, const wch *lpFileName)
{
    char *app = to_utf8(lpAppName), *key = to_utf8(lpKeyName), *file = to_utf8(lpFileName);
    char *def = lpDefault ? to_utf8(lpDefault) : strdup("");
    char *found = NULL, line[4096];
    FILE *f = NULL;
    if (file) {
        for (char *p = file; *p; p++) if (*p == '\\') *p = '/';
        f = fopen(file, "r");
    }
    if (f && app && key) {
        int in_section = 0;
        while (!found && fgets(line, sizeof line, f)) {
            char *l = line;
            if ((unsigned char)l[0] == 0xEF && (unsigned char)l[1] == 0xBB && (unsigned char)l[2] == 0xBF) l += 3;
            l = trim(l);
            if (*l == '[') {
                char *end = strchr(l, ']');
                if (end) *end = 0;
                in_section = strcasecmp(trim(l + 1), app) == 0;
            } else if (in_section && *l != ';' && *l != '#') {
                char *eq = strchr(l, '=');
                if (!eq) continue;
                *eq = 0;
                if (strcasecmp(trim(l), key) == 0) {
                    char *v = trim(eq + 1);
                    size_t n = strlen(v);
                    if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) { v[n - 1] = 0; v++; }
                    found = strdup(v);
                }
            }
        }
    }
    if (f) fclose(f);
    uint32_t n = from_utf8((const unsigned char *)(found ? found : (app && key ? trim(def) : "")), lpReturnedString, nSize);
    free(app); free(key); free(file); free(def); free(found);
    return n;
}
