/* Stand-in for Windows' kernel32.dll: GetPrivateProfileString, reading the INI file with iniparser. */
#include <stdio.h>
#include <string.h>
#include <iniparser/iniparser.h>

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def, char *buf, unsigned int size, const char *file)
{
    char name[1024];
    dictionary *ini = iniparser_load(file);
    snprintf(name, sizeof name, "%s:%s", app, key);
    const char *value = iniparser_getstring(ini, name, def);
    size_t n = strlen(value);
    if (n >= size)
        n = size - 1;
    memcpy(buf, value, n);
    buf[n] = '\0';
    iniparser_freedict(ini);
    return n;
}
