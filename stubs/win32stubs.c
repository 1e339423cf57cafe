/*
 * Replacement for the Win32 calls that SlideMax makes, for machines without Windows (Mono maps
 * kernel32.dll and shell32.dll to this library in src/App.config; the build compiles it).
 * - GetPrivateProfileString and WritePrivateProfileString (kernel32.dll, IniFile.cs): a real,
 *   small INI reader and writer on the file the caller names. Section and key names match
 *   without regard to case; strings arrive as UTF-8.
 * - SHGetFileInfo (shell32.dll, LoadIcon.cs): a stand-in for the Windows shell, which is not
 *   rebuilt. It reports no icon, so the caller falls back to its own default icon.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file as a string, or NULL where it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text = NULL;
    long size;

    if (f == NULL)
        return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (size = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (text = malloc(size + 1)) != NULL)
        text[fread(text, 1, size, f)] = '\0';
    fclose(f);
    return text;
}

static const char *skip_blanks(const char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    return s;
}

/* The length of the first n bytes of s, less the blanks at their end. */
static size_t trimmed_length(const char *s, size_t n)
{
    while (n > 0 && (s[n - 1] == ' ' || s[n - 1] == '\t'))
        n--;
    return n;
}

static int same_name(const char *s, size_t n, const char *name)
{
    return strlen(name) == n && strncasecmp(s, name, n) == 0;
}

/* Whether the line is a section header; if so, *matches tells whether it names section. */
static int is_header(const char *line, const char *section, int *matches)
{
    const char *s = skip_blanks(line), *end = strchr(s, ']');

    if (*s != '[' || end == NULL)
        return 0;
    s = skip_blanks(s + 1);
    *matches = same_name(s, trimmed_length(s, end - s), section);
    return 1;
}

/* The value on the line when the line holds key, else NULL. */
static const char *value_of(const char *line, const char *key)
{
    const char *s = skip_blanks(line), *equals = strchr(s, '=');

    if (equals == NULL || !same_name(s, trimmed_length(s, equals - s), key))
        return NULL;
    return skip_blanks(equals + 1);
}

int GetPrivateProfileString(const char *section, const char *key, const char *default_value,
                            char *returned, int size, const char *file_name)
{
    char *text = read_file(file_name), *line;
    const char *value = default_value != NULL ? default_value : "";
    int in_section = 0;
    size_t n;

    for (line = text != NULL ? strtok(text, "\r\n") : NULL; line != NULL; line = strtok(NULL, "\r\n")) {
        const char *found;
        if (is_header(line, section, &in_section))
            continue;
        if (in_section && (found = value_of(line, key)) != NULL) {
            value = found;
            break;
        }
    }
    /* The value is cut to the buffer, never inside a UTF-8 character. */
    n = trimmed_length(value, strlen(value));
    if (n > (size_t)size - 1) {
        n = size - 1;
        while (n > 0 && (value[n] & 0xC0) == 0x80)
            n--;
    }
    memcpy(returned, value, n);
    returned[n] = '\0';
    free(text);
    return (int)n;
}

/* Sets key in section to value, creating what is missing; a NULL value deletes the key, and a
   NULL key the whole section. */
int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *file_name)
{
    char *text = read_file(file_name), *line;
    int in_section = 0, written = 0;
    FILE *out = fopen(file_name, "w");

    if (out == NULL) {
        free(text);
        return 0;
    }
    for (line = text != NULL ? strtok(text, "\r\n") : NULL; line != NULL; line = strtok(NULL, "\r\n")) {
        int was_in_section = in_section;
        if (is_header(line, section, &in_section)) {
            /* A key that the section did not hold goes at the section's end. */
            if (was_in_section && !written && key != NULL && value != NULL) {
                fprintf(out, "%s=%s\n", key, value);
                written = 1;
            }
        } else if (in_section && key != NULL && value_of(line, key) != NULL) {
            if (value != NULL && !written)
                fprintf(out, "%s=%s\n", key, value);
            written = 1;
            continue;
        }
        if (!(in_section && key == NULL))
            fprintf(out, "%s\n", line);
    }
    if (!written && key != NULL && value != NULL) {
        if (!in_section)
            fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    free(text);
    return fclose(out) == 0;
}

void *SHGetFileInfo(const char *path, unsigned int attributes, void *file_info,
                    unsigned int size, unsigned int flags)
{
    return NULL;
}
