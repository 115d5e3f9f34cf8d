/* Stand-in for Windows Installer's msi.dll (built into bin/libmsi.so): it knows one installed
   product, this build, whose version string is PRODUCT_VERSION. */
#include <stdint.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PROPERTY 1608

static const char PRODUCT_CODE[] = "{5B0E1C7A-3D2F-4E8B-9A61-0C4D7E2F1A93}";

/* CharSet.Auto: UTF-8 strings on Mono. */
int MsiEnumRelatedProducts(const char *upgradeCode, int reserved, int index, char *productCode)
{
    if (index != 0)
        return ERROR_NO_MORE_ITEMS;
    memcpy(productCode, PRODUCT_CODE, sizeof PRODUCT_CODE);
    return ERROR_SUCCESS;
}

/* CharSet.Unicode: UTF-16 strings; *len holds the buffer size in characters. */
int MsiGetProductInfo(const uint16_t *product, const uint16_t *property, uint16_t *value, int *len)
{
    static const char version[] = PRODUCT_VERSION;
    static const char name[] = "VersionString";
    int i;
    for (i = 0; name[i]; i++)
        if (property[i] != (uint16_t)name[i])
            return ERROR_UNKNOWN_PROPERTY;
    if (property[i] != 0)
        return ERROR_UNKNOWN_PROPERTY;
    if (*len <= (int)strlen(version)) {
        *len = (int)strlen(version);
        return ERROR_MORE_DATA;
    }
    for (i = 0; version[i]; i++)
        value[i] = (uint16_t)version[i];
    value[i] = 0;
    *len = i;
    return ERROR_SUCCESS;
}
