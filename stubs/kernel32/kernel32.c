/*
 * Stands in for Windows' kernel32 on Linux: the three calls that KernelExtensions imports,
 * over dlopen.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <link.h>
#include <stdio.h>
#include <string.h>

/*
 * A bare name is looked for in this library's folder first, as Windows looks in the program's
 * folder.
 */
void *LoadLibrary(const char *name)
{
    Dl_info self;
    if (!strchr(name, '/') && dladdr((void *)LoadLibrary, &self) && strrchr(self.dli_fname, '/')) {
        char path[4096];
        int folder = (int)(strrchr(self.dli_fname, '/') + 1 - self.dli_fname);
        snprintf(path, sizeof path, "%.*s%s", folder, self.dli_fname, name);
        void *module = dlopen(path, RTLD_NOW);
        if (module)
            return module;
    }
    return dlopen(name, RTLD_NOW);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

/* The loaded file's path and its length; the size itself when the path is cut; 0 on failure. */
unsigned GetModuleFileName(void *module, char *fileName, unsigned size)
{
    struct link_map *map;
    if (size == 0 || dlinfo(module, RTLD_DI_LINKMAP, &map) != 0)
        return 0;
    snprintf(fileName, size, "%s", map->l_name);
    size_t length = strlen(map->l_name);
    return length < size ? (unsigned)length : size;
}
