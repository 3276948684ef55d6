/*
 * Stands in for hc_wrapper.dll, the outside native hashing library, on Linux: the two calls
 * that HCWrapperExtensions imports, handing the hashing on to libgcrypt.
 */
#include <errno.h>
#include <stdio.h>
#include <gcrypt.h>

/* Status codes, as ElveRel.Enums.Status numbers them. */
enum { OK = 0, FILE_NOT_FOUND = 5, MORE_DATA = 7, FILE_READ_ERROR = 11, INVALID_PARAMETER = 13 };

/* VeldetoHashAlgorithm GostR256 to Sha512, numbers 0 to 5. */
static const int algorithms[] = {
    GCRY_MD_STRIBOG256, GCRY_MD_STRIBOG512, GCRY_MD_SHA1, GCRY_MD_SHA256, GCRY_MD_SHA384, GCRY_MD_SHA512
};

__attribute__((constructor)) static void init(void)
{
    gcry_check_version(NULL);
    gcry_control(GCRYCTL_INITIALIZATION_FINISHED, 0);
}

int VeldetoHc_GetHashSize(int algorithm)
{
    return algorithm < 0 || algorithm > 5 ? 0 : (int)gcry_md_get_algo_dlen(algorithms[algorithm]);
}

int VeldetoHc_CalculateHash(const char *path, int algorithm, char *hash, int hashSize)
{
    if (algorithm < 0 || algorithm > 5)
        return INVALID_PARAMETER;
    int size = VeldetoHc_GetHashSize(algorithm);
    if (hashSize < 2 * size + 1)
        return MORE_DATA;

    FILE *file = fopen(path, "rb");
    if (!file)
        return errno == ENOENT ? FILE_NOT_FOUND : FILE_READ_ERROR;

    gcry_md_hd_t md;
    gcry_md_open(&md, algorithms[algorithm], 0);
    unsigned char buffer[16384];
    size_t read;
    while ((read = fread(buffer, 1, sizeof buffer, file)) > 0)
        gcry_md_write(md, buffer, read);
    int failed = ferror(file);
    fclose(file);

    const unsigned char *digest = gcry_md_read(md, 0);
    for (int i = 0; !failed && i < size; i++)
        sprintf(hash + 2 * i, "%02x", digest[i]);
    gcry_md_close(md);
    return failed ? FILE_READ_ERROR : OK;
}
