/* Stand-in for Windows' shell32.dll: only SHGetSpecialFolderPath, as CheckAcrobatInst calls it.
   CSIDL_COMMON_APPDATA answers this machine's common application-data folder: the first entry of
   XDG_DATA_DIRS when set, else /usr/share (what Mono gives for CommonApplicationData). */
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define CSIDL_COMMON_APPDATA 0x0023
#define MAX_PATH 260

int SHGetSpecialFolderPath(void *hwndOwner, char *lpszPath, int nFolder, int fCreate)
{
    const char *dirs = getenv("XDG_DATA_DIRS");
    size_t len;
    (void)hwndOwner;
    if (nFolder != CSIDL_COMMON_APPDATA || lpszPath == NULL)
        return 0;
    if (dirs == NULL || *dirs == '\0')
        dirs = "/usr/share";
    len = strcspn(dirs, ":");
    if (len >= MAX_PATH)
        return 0;
    memcpy(lpszPath, dirs, len);
    lpszPath[len] = '\0';
    if (fCreate)
        mkdir(lpszPath, 0755);
    return 1;
}
