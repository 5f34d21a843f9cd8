/* Stand-in for Windows kernel32.dll GetVolumeInformation: a drive root such as "E:\" is the
   folder "E:" here; the volume serial is taken from the file system id of that folder. */
#include <string.h>
#include <sys/vfs.h>

int GetVolumeInformation(const char *root, char *name, int nameSize, int *serial,
                         int maxComponentLength, int fileSystemFlags, char *fsName, int fsNameSize)
{
    char path[4096];
    struct statfs st;
    strncpy(path, root, sizeof path - 1);
    path[sizeof path - 1] = 0;
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    if (statfs(path, &st) != 0)
        return 0;
    *serial = st.f_fsid.__val[0] ^ st.f_fsid.__val[1];
    return 1;
}
