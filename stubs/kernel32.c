/* Stand-in for Windows' kernel32, built as libkernel32.so: LoadLibrary only, through dlopen. */
#include <dlfcn.h>
#include <stddef.h>

void *LoadLibrary(const char *lpFileName)
{
    /* dlopen would hand back the main program for these; Windows' LoadLibrary fails. */
    if (lpFileName == NULL || *lpFileName == '\0')
        return NULL;
    return dlopen(lpFileName, RTLD_NOW | RTLD_GLOBAL);
}
