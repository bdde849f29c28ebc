/*
 * Stand-in for the file dialogs of gsgetfile. Without a CE shell there is no dialog: the file is
 * picked from the folder the caller gives (a CE path such as "\My Documents\CPadLog\"), as the
 * setting STUB_PICK_FILE names it, else the first file in name order that fits the filter. The
 * answer is the CE path, with backslashes, as the program writes its own paths. A user at the dialog
 * cancels it when it opens again on a file already chosen: a caller that hands in a buffer holding a
 * name (as the log screen's delete does when it reopens the dialog) gets Cancel.
 */
#include <dirent.h>
#include <fnmatch.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int pick(const char *filter, char *file, unsigned int max, char *title, unsigned int maxTitle,
                const char *dir)
{
    char unixDir[1024], best[256] = "", pattern[64] = "*";
    const char *open = strrchr(filter, '('), *close = strrchr(filter, ')');
    const char *wanted = getenv("STUB_PICK_FILE");
    struct dirent *e;
    DIR *d;
    size_t i;
    /* The filter "text File (*.txt)\0*.txt\0\0" reaches here cut at its first NUL: the pattern
       is read from the brackets of its description. */
    if (open != NULL && close != NULL && close - open - 1 < (int)sizeof(pattern))
        snprintf(pattern, sizeof(pattern), "%.*s", (int)(close - open - 1), open + 1);
    if (file[0] != '\0' || dir == NULL || strlen(dir) >= sizeof(unixDir)) return 0;
    for (i = 0; dir[i]; i++) unixDir[i] = dir[i] == '\\' ? '/' : dir[i];
    unixDir[i] = '\0';
    d = opendir(unixDir);
    if (d == NULL) return 0;
    while ((e = readdir(d)) != NULL) {
        if (e->d_name[0] == '.' || fnmatch(pattern, e->d_name, 0) != 0) continue;
        if (wanted != NULL && wanted[0] != '\0') {
            if (strcmp(wanted, e->d_name) == 0) strcpy(best, e->d_name);
        } else if (best[0] == '\0' || strcmp(e->d_name, best) < 0) {
            strncpy(best, e->d_name, sizeof(best) - 1);
        }
    }
    closedir(d);
    if (best[0] == '\0') return 0;
    snprintf(file, max, "%s%s%s", dir, dir[strlen(dir) - 1] == '\\' ? "" : "\\", best);
    if (title != NULL && maxTitle > 0) snprintf(title, maxTitle, "%s", best);
    return 1;
}

int gsGetOpenFileName(void *owner, const char *filter, char *file, unsigned int max, char *title,
                      unsigned int maxTitle, const char *dir, const char *caption, unsigned int flags)
{
    return pick(filter, file, max, title, maxTitle, dir);
}

int gsGetDeleteFileName(void *owner, const char *filter, char *file, unsigned int max, char *title,
                        unsigned int maxTitle, const char *dir, const char *caption, unsigned int flags)
{
    return pick(filter, file, max, title, maxTitle, dir);
}
