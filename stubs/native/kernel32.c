/*
 * Stand-in for the five kernel32 profile (INI file) functions that GalviFen imports. They read
 * and write the INI file for real: "[section]" headers and "key=value" lines, names matched
 * without regard to case, the file rewritten on every write. Built by stubs/Stubs.csproj into
 * libkernel32.so; Login.Libraries.dll.config maps kernel32.dll to it under Mono.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **lines; int count; } ini_t;

static void ini_load(const char *file, ini_t *ini)
{
    char buf[32768];
    FILE *f = fopen(file, "r");
    ini->lines = NULL;
    ini->count = 0;
    if (!f) return;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static int ini_save(const char *file, ini_t *ini)
{
    FILE *f = fopen(file, "w");
    int i;
    if (!f) return 0;
    for (i = 0; i < ini->count; i++) fprintf(f, "%s\n", ini->lines[i]);
    fclose(f);
    return 1;
}

static void ini_free(ini_t *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

static void ini_insert(ini_t *ini, int at, const char *line)
{
    ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
    memmove(ini->lines + at + 1, ini->lines + at, sizeof(char *) * (ini->count - at));
    ini->lines[at] = strdup(line);
    ini->count++;
}

static void ini_delete(ini_t *ini, int at)
{
    free(ini->lines[at]);
    memmove(ini->lines + at, ini->lines + at + 1, sizeof(char *) * (ini->count - at - 1));
    ini->count--;
}

/* Copies the text between start and end without surrounding blanks. */
static void trimmed(const char *start, const char *end, char *out, size_t size)
{
    size_t n;
    while (start < end && isspace((unsigned char)*start)) start++;
    while (end > start && isspace((unsigned char)end[-1])) end--;
    n = (size_t)(end - start) < size - 1 ? (size_t)(end - start) : size - 1;
    memcpy(out, start, n);
    out[n] = '\0';
}

/* Fills name with the section of a "[name]" line; 0 for any other line. */
static int section_of(const char *line, char *name, size_t size)
{
    const char *close;
    while (isspace((unsigned char)*line)) line++;
    if (*line != '[' || !(close = strchr(line, ']'))) return 0;
    trimmed(line + 1, close, name, size);
    return 1;
}

/* Fills key with the key of a "key=value" line and returns the value; NULL for any other line. */
static const char *key_of(const char *line, char *key, size_t size)
{
    const char *eq = strchr(line, '=');
    char first[2];
    trimmed(line, line + strlen(line), first, sizeof first);
    if (!eq || first[0] == ';' || first[0] == '[') return NULL;
    trimmed(line, eq, key, size);
    return eq + 1;
}

static int find_section(ini_t *ini, const char *section)
{
    char name[1024];
    int i;
    for (i = 0; i < ini->count; i++)
        if (section_of(ini->lines[i], name, sizeof name) && strcasecmp(name, section) == 0) return i;
    return -1;
}

static int section_end(ini_t *ini, int header)
{
    char name[1024];
    int i = header + 1;
    while (i < ini->count && !section_of(ini->lines[i], name, sizeof name)) i++;
    return i;
}

static int find_key(ini_t *ini, int header, const char *key)
{
    char name[1024];
    int i, end = section_end(ini, header);
    for (i = header + 1; i < end; i++)
        if (key_of(ini->lines[i], name, sizeof name) && strcasecmp(name, key) == 0) return i;
    return -1;
}

/* Position after the last non-blank line of the section, where a new key goes. */
static int section_append_at(ini_t *ini, int header)
{
    int at = section_end(ini, header);
    while (at > header + 1 && ini->lines[at - 1][0] == '\0') at--;
    return at;
}

static int add_section(ini_t *ini, const char *section)
{
    char line[1024];
    snprintf(line, sizeof line, "[%s]", section);
    ini_insert(ini, ini->count, line);
    return ini->count - 1;
}

/* Appends text and its NUL to a double-NUL list; returns 0 once the buffer is full. */
static int list_add(char *buf, int size, int *used, const char *text)
{
    int n = (int)strlen(text);
    if (*used + n + 2 > size) return 0;
    memcpy(buf + *used, text, n + 1);
    *used += n + 1;
    return 1;
}

int GetPrivateProfileSectionNamesA(char *buf, int size, const char *file)
{
    ini_t ini;
    char name[1024];
    int i, used = 0;
    if (size < 2) return 0;
    ini_load(file, &ini);
    for (i = 0; i < ini.count; i++)
        if (section_of(ini.lines[i], name, sizeof name) && !list_add(buf, size, &used, name)) break;
    buf[used] = '\0';
    ini_free(&ini);
    return used;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                             char *ret, int size, const char *file)
{
    ini_t ini;
    char value[32768];
    int header, line;
    if (size < 1) return 0;
    ini_load(file, &ini);
    header = find_section(&ini, section);
    line = header < 0 ? -1 : find_key(&ini, header, key);
    if (line >= 0) {
        char name[1024];
        const char *v = key_of(ini.lines[line], name, sizeof name);
        trimmed(v, v + strlen(v), value, sizeof value);
    } else {
        snprintf(value, sizeof value, "%s", def ? def : "");
    }
    snprintf(ret, size, "%s", value);
    ini_free(&ini);
    return (int)strlen(ret);
}

long WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    ini_t ini;
    char line[32768];
    int header, at, ok;
    ini_load(file, &ini);
    header = find_section(&ini, section);
    if (key == NULL) {
        /* No key: the whole section goes. */
        if (header >= 0) {
            int end = section_end(&ini, header);
            while (end-- > header) ini_delete(&ini, header);
        }
    } else {
        if (header < 0) header = add_section(&ini, section);
        char name[1024];
        at = find_key(&ini, header, key);
        /* An existing key keeps its place and the spelling it had. */
        if (at >= 0) {
            key = key_of(ini.lines[at], name, sizeof name) ? name : key;
            ini_delete(&ini, at);
        } else {
            at = section_append_at(&ini, header);
        }
        if (value != NULL) {
            snprintf(line, sizeof line, "%s=%s", key, value);
            ini_insert(&ini, at, line);
        }
    }
    ok = ini_save(file, &ini);
    ini_free(&ini);
    return ok;
}

int GetPrivateProfileSection(const char *section, char *buf, int size, const char *file)
{
    ini_t ini;
    char key[1024], entry[32768];
    int header, i, end, used = 0;
    if (size < 2) return 0;
    ini_load(file, &ini);
    header = find_section(&ini, section);
    end = header < 0 ? header : section_end(&ini, header);
    for (i = header + 1; i < end; i++) {
        if (!key_of(ini.lines[i], key, sizeof key)) continue;
        trimmed(ini.lines[i], ini.lines[i] + strlen(ini.lines[i]), entry, sizeof entry);
        if (!list_add(buf, size, &used, entry)) break;
    }
    buf[used] = '\0';
    ini_free(&ini);
    return used;
}

int WritePrivateProfileSection(const char *section, const char *text, const char *file)
{
    ini_t ini;
    int header, end, ok;
    ini_load(file, &ini);
    header = find_section(&ini, section);
    if (header < 0) header = add_section(&ini, section);
    /* The section's entries are replaced by the NUL-separated lines of text; NULL leaves it empty. */
    end = section_append_at(&ini, header);
    while (end-- > header + 1) ini_delete(&ini, header + 1);
    end = header + 1;
    for (; text && *text; text += strlen(text) + 1) ini_insert(&ini, end++, text);
    ok = ini_save(file, &ini);
    ini_free(&ini);
    return ok;
}
