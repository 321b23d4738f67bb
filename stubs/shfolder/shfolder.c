/*
 * Stand-in for shfolder.dll's SHGetFolderPath, which 011_Shortcut calls through P/Invoke and
 * which does not exist off Windows. Built as libshfolder.so (see build.sh) and placed beside
 * Shortcut.exe, where Mono looks for "shfolder.dll". It answers only the folder 011 asks for,
 * the common (all users) desktop, from the setting SHFOLDER_COMMON_DESKTOP. Mono marshals the
 * CharSet.Auto StringBuilder as a UTF-8 char buffer of MAX_PATH characters.
 */
#include <stdlib.h>
#include <string.h>

#define MAX_PATH 260
#define CSIDL_COMMON_DESKTOPDIRECTORY 0x0019
#define S_OK 0
#define E_FAIL ((int)0x80004005)
#define E_INVALIDARG ((int)0x80070057)

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, int dwFlags, char *pszPath)
{
    const char *dir = getenv("SHFOLDER_COMMON_DESKTOP");

    pszPath[0] = '\0';
    if (nFolder != CSIDL_COMMON_DESKTOPDIRECTORY)
        return E_INVALIDARG;
    if (dir == NULL || strlen(dir) >= MAX_PATH)
        return E_FAIL;
    strcpy(pszPath, dir);
    return S_OK;
}
