/* Stand-in for TdCrAddInMgr.dll (the add-in manager that collects logs from the devices),
 * user32.dll!FindWindow and uxtheme.dll!SetWindowTheme, none of which exist under Mono/Linux.
 * App.config maps them here with <dllmap>. CharSet.Unicode strings arrive as UTF-16;
 * the default (Ansi) ones as UTF-8 char*. */
#include <stdint.h>
#include <stdio.h>

/* UTF-16 -> UTF-8 (BMP only), '\\' -> '/' */
static void to_utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; *s && n + 3 < size; s++)
    {
        uint16_t c = *s == '\\' ? '/' : *s;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

int TdCrSetup(void *hWnd, const uint16_t *save_dir, int cr_locale)
{
    char dir[4096];
    to_utf8(save_dir, dir, sizeof dir);
    fprintf(stderr, "TdCrAddInMgr stand-in: TdCrSetup(%s, %d)\n", dir, cr_locale);
    return 0;
}

int TdCrRun(void *hWnd, const uint16_t *save_dir)
{
    char dir[4096];
    to_utf8(save_dir, dir, sizeof dir);
    fprintf(stderr, "TdCrAddInMgr stand-in: TdCrRun(%s)\n", dir);
    return 0;
}

int TdCrGetVersions(const uint16_t *output_filepath)
{
    char path[4096];
    to_utf8(output_filepath, path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return -1;
    fputs("TdCrAddInMgr (stand-in add-in manager)\nVersion 0.0.0\n", f);
    fclose(f);
    return 0;
}

void *FindWindow(const char *cls, const char *name)
{
    return (void *)1;
}

int SetWindowTheme(void *hWnd, const char *app, const char *idlist)
{
    return 0;
}
