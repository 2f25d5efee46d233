/*
 * Stand-in for the one Windows kernel32 call that PMS Link makes, GetPrivateProfileString,
 * built as libkernel32.so beside PMSLinkLibrary.dll so that Mono finds it for
 * DllImport("kernel32"). It reads an INI file as Windows does: section and key in any letter
 * case, blanks around the value dropped, one pair of enclosing double quotes removed, the default
 * copied when the file, section or key is missing. Backslashes in the path are taken as slashes.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *ret, int size)
{
    int len = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (len > size - 1)
        len = size - 1;
    memcpy(ret, value, len);
    ret[len] = '\0';
    return len;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char file[4096];
    char line[4096];
    int in_section = 0;
    size_t i;
    FILE *f;

    snprintf(file, sizeof(file), "%s", path ? path : "");
    for (i = 0; file[i]; i++)
        if (file[i] == '\\')
            file[i] = '/';

    f = fopen(file, "r");
    if (f != NULL)
    {
        while (fgets(line, sizeof(line), f) != NULL)
        {
            char *text = trim(line);
            char *equal;
            size_t len = strlen(text);

            if (text[0] == '[' && len > 1 && text[len - 1] == ']')
            {
                text[len - 1] = '\0';
                in_section = strcasecmp(trim(text + 1), section) == 0;
                continue;
            }
            equal = strchr(text, '=');
            if (!in_section || equal == NULL)
                continue;
            *equal = '\0';
            if (strcasecmp(trim(text), key) == 0)
            {
                char *value = trim(equal + 1);
                len = strlen(value);
                if (len >= 2 && value[0] == '"' && value[len - 1] == '"')
                {
                    value[len - 1] = '\0';
                    value++;
                }
                fclose(f);
                return copy_out(value, ret, size);
            }
        }
        fclose(f);
    }
    return copy_out(def ? def : "", ret, size);
}
