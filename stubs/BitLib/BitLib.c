/*
 * Stand-in for BitLib.dll, the native device layer that writes whole disks. Here a disk is an
 * image file in the folder that the environment variable BITLIB_DISKS names; this library never
 * writes anywhere else. Built into libBitLib.so beside BribeTia.exe, where Mono's DllImport of
 * "BitLib.dll" finds it.
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

/* Counts the disk images: the regular files in the BITLIB_DISKS folder. */
int getDiskConnected(void)
{
    const char *folder = getenv("BITLIB_DISKS");
    DIR *dir = folder ? opendir(folder) : NULL;
    struct dirent *entry;
    struct stat info;
    char path[4096];
    int count = 0;

    if (!dir)
        return 0;
    while ((entry = readdir(dir)) != NULL) {
        snprintf(path, sizeof path, "%s/%s", folder, entry->d_name);
        if (stat(path, &info) == 0 && S_ISREG(info.st_mode))
            count++;
    }
    closedir(dir);
    return count;
}

/*
 * Overwrites, one sector at a time, the image whose file name is the drive text with '/', '\' and
 * ':' read as '_', from its start up to the smaller of size and the image's length; the buffer is
 * repeated over that span. Returns 1, or 0 when there is no such image or a write fails.
 */
int writePhysicalDisk(const char *drive, long long size, int bytesPerSector, const unsigned char *buffer, int bufferLength)
{
    const char *folder = getenv("BITLIB_DISKS");
    char name[1024], path[4096], *c;
    unsigned char *sector;
    struct stat info;
    long long limit, offset;
    int i, length, ok = 1;
    FILE *image;

    if (!folder || !drive || !buffer || bufferLength <= 0 || bytesPerSector <= 0)
        return 0;
    snprintf(name, sizeof name, "%s", drive);
    for (c = name; *c; c++)
        if (*c == '/' || *c == '\\' || *c == ':')
            *c = '_';
    snprintf(path, sizeof path, "%s/%s", folder, name);
    if (stat(path, &info) != 0 || !S_ISREG(info.st_mode) || (image = fopen(path, "r+b")) == NULL)
        return 0;

    limit = size < (long long)info.st_size ? size : (long long)info.st_size;
    sector = malloc(bytesPerSector);
    for (offset = 0; ok && sector && offset < limit; offset += bytesPerSector) {
        length = limit - offset < bytesPerSector ? (int)(limit - offset) : bytesPerSector;
        for (i = 0; i < length; i++)
            sector[i] = buffer[(offset + i) % bufferLength];
        ok = fwrite(sector, 1, length, image) == (size_t)length;
    }
    free(sector);
    if (fclose(image) != 0)
        ok = 0;
    return ok && limit >= 0;
}
