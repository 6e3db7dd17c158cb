/* Stand-in for the native updater helper, ObrotroReceiverUpdaterHelper.dll, which is Windows-only:
 * built as libObrotroReceiverUpdaterHelper.so, which Mono loads for that name. It holds only the
 * four entry points that the project calls. Strings are UTF-16, as CharSet.Unicode marshals them. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define DEFAULT_POLICY_OWNER 5 /* AUTOUPADTE_POLICY_OWNER.DEFAULT */
#define UPDATER_NAME "ObrotroReceiverUpdater.exe"

/* Writes the line, as UTF-8, to standard error; the real helper writes the updater's UI log. */
void WriteUILog(const uint16_t *log)
{
    for (; log != NULL && *log != 0; log++)
    {
        uint32_t c = *log;
        if (c >= 0xD800 && c < 0xDC00 && log[1] >= 0xDC00 && log[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++log - 0xDC00);
        if (c < 0x80)
            fputc(c, stderr);
        else if (c < 0x800)
            fprintf(stderr, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
        else if (c < 0x10000)
            fprintf(stderr, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
        else
            fprintf(stderr, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F),
                    0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
    }
    fputc('\n', stderr);
    fflush(stderr);
}

/* The owner's number from AUTOUPDATE_POLICY_OWNER; DEFAULT where it is unset. */
int GetAutoUpdatePolicyOwner(void)
{
    const char *owner = getenv("AUTOUPDATE_POLICY_OWNER");
    return owner != NULL && *owner != '\0' ? atoi(owner) : DEFAULT_POLICY_OWNER;
}

/* A Win32 BOOL: true where PREVIOUS_ADMIN_INSTALL is 1. */
int IsPreviousAdminInstall(void)
{
    const char *admin = getenv("PREVIOUS_ADMIN_INSTALL");
    return admin != NULL && strcmp(admin, "1") == 0;
}

static int CopyFile(const char *from, const char *to)
{
    struct stat info;
    char buffer[65536];
    size_t count;
    int failed = 0;
    FILE *in, *out;
    if (stat(from, &info) != 0 || (in = fopen(from, "rb")) == NULL)
        return 1;
    if ((out = fopen(to, "wb")) == NULL)
    {
        fclose(in);
        return 1;
    }
    while ((count = fread(buffer, 1, sizeof buffer, in)) > 0)
        failed |= fwrite(buffer, 1, count, out) != count;
    failed |= ferror(in);
    fclose(in);
    failed |= fclose(out) != 0;
    /* The updater keeps its run bit. */
    return failed || chmod(to, info.st_mode & 07777) != 0;
}

/* Copies the updater from the folder that holds this library (the install folder) into a new
 * folder under the temp directory, and writes that folder's path into tempLocPath, which the
 * caller sizes. Returns 0, or non-zero when the copy fails. */
int CopyAUBinariesToTempLoc(uint16_t *tempLocPath)
{
    Dl_info self;
    const char *tmp = getenv("TMPDIR");
    char installDir[4096], tempDir[4096], from[4096], to[4096];
    const unsigned char *p;
    if (dladdr((void *)CopyAUBinariesToTempLoc, &self) == 0 || self.dli_fname == NULL)
        return 1;
    snprintf(installDir, sizeof installDir, "%s", self.dli_fname);
    snprintf(from, sizeof from, "%s/" UPDATER_NAME, dirname(installDir));
    snprintf(tempDir, sizeof tempDir, "%s/AUBinaries.XXXXXX", tmp != NULL && *tmp != '\0' ? tmp : "/tmp");
    if (mkdtemp(tempDir) == NULL)
        return 1;
    snprintf(to, sizeof to, "%s/" UPDATER_NAME, tempDir);
    if (CopyFile(from, to) != 0)
    {
        unlink(to);
        rmdir(tempDir);
        return 1;
    }
    /* UTF-8 to UTF-16 */
    for (p = (const unsigned char *)tempDir; *p != 0; p++)
    {
        uint32_t c = *p;
        if (c >= 0xF0)
            c = (c & 0x07) << 18 | (p[1] & 0x3F) << 12 | (p[2] & 0x3F) << 6 | (p[3] & 0x3F), p += 3;
        else if (c >= 0xE0)
            c = (c & 0x0F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F), p += 2;
        else if (c >= 0xC0)
            c = (c & 0x1F) << 6 | (p[1] & 0x3F), p += 1;
        if (c >= 0x10000)
        {
            *tempLocPath++ = 0xD800 + ((c - 0x10000) >> 10);
            c = 0xDC00 + ((c - 0x10000) & 0x3FF);
        }
        *tempLocPath++ = (uint16_t)c;
    }
    *tempLocPath = 0;
    return 0;
}
