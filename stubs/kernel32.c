/* Stand-in for the three kernel32.dll loader calls that MemoryIO makes (LoadLibrary,
 * GetProcAddress, FreeLibrary), over dlopen, dlsym and dlclose, for tests and tries on Linux
 * under Mono only. As Windows looks for a bare DLL name in the program's folder, LoadLibrary
 * looks for it in the folder this library lies in, beside the program's files. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    Dl_info self;
    char path[4096];
    const char *slash;

    if (!dladdr((void *)LoadLibrary, &self) || (slash = strrchr(self.dli_fname, '/')) == NULL)
        return dlopen(name, RTLD_NOW);
    snprintf(path, sizeof path, "%.*s/%s", (int)(slash - self.dli_fname), self.dli_fname, name);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return module != NULL ? dlsym(module, name) : NULL;
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
