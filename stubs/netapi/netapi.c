/* Stand-in for the Windows network API (netapi32.dll: NetServerEnum, NetApiBufferFree; mpr.dll:
 * WNetOpenEnum, WNetEnumResource, WNetCloseEnum), which this machine lacks. Mono's dllmap
 * (DataAccess/DataAccess.dll.config) points those calls here. The network it shows holds one
 * workgroup with one workstation: this machine, by its own host name.
 * Build: gcc -shared -fPIC -o stubs/netapi/libnetapistub.so stubs/netapi/netapi.c */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t wchar;
typedef struct { int32_t platform_id; wchar *name; } SERVER_INFO_100;
typedef struct { int32_t scope, type, display_type, usage; wchar *local_name, *remote_name, *comment, *provider; } NETRESOURCE;

#define ERROR_NO_MORE_ITEMS 259
#define RESOURCEUSAGE_CONNECTABLE 1
#define RESOURCEUSAGE_CONTAINER 2
#define RESOURCEDISPLAYTYPE_DOMAIN 1
#define RESOURCEDISPLAYTYPE_SERVER 2

/* text as UTF-16, as the Unicode entry points give it */
static wchar *wide(const char *text)
{
	size_t n = strlen(text);
	wchar *w = calloc(n + 1, sizeof(wchar));
	for (size_t i = 0; i < n; i++)
		w[i] = (unsigned char)text[i];
	return w;
}

static wchar *host(const char *prefix)
{
	char name[256], text[300];
	gethostname(name, sizeof name);
	name[sizeof name - 1] = 0;
	strcpy(text, prefix);
	strcat(text, name);
	return wide(text);
}

int NetServerEnum(const wchar *server, int level, void **buffer, int max_length, int *read, int *total,
	uint32_t type, const wchar *domain, void *resume)
{
	SERVER_INFO_100 *info = calloc(1, sizeof *info);
	info->platform_id = 500;
	info->name = host("");
	*buffer = info;
	*read = *total = 1;
	return 0;
}

int NetApiBufferFree(void *buffer)
{
	return 0;
}

/* a handle remembers which level it lists: 0 the workgroup, 1 its workstation, 2 nothing more */
int WNetOpenEnum(int scope, int type, int usage, NETRESOURCE *resource, intptr_t *handle)
{
	int *level = malloc(sizeof *level);
	*level = resource == NULL ? 0 : (resource->usage & RESOURCEUSAGE_CONTAINER) ? 1 : 2;
	*handle = (intptr_t)level;
	return 0;
}

int WNetEnumResource(intptr_t handle, int *count, void *buffer, int *size)
{
	int *level = (int *)handle;
	if (*level > 1 || *size < (int)sizeof(NETRESOURCE))
		return ERROR_NO_MORE_ITEMS;
	NETRESOURCE *resource = buffer;
	memset(resource, 0, sizeof *resource);
	resource->scope = 2;
	if (*level == 0) {
		resource->display_type = RESOURCEDISPLAYTYPE_DOMAIN;
		resource->usage = RESOURCEUSAGE_CONTAINER;
		resource->remote_name = wide("WORKGROUP");
	} else {
		resource->display_type = RESOURCEDISPLAYTYPE_SERVER;
		resource->usage = RESOURCEUSAGE_CONNECTABLE;
		resource->remote_name = host("\\\\");
	}
	*level = 2;
	*count = 1;
	return 0;
}

int WNetCloseEnum(intptr_t handle)
{
	free((int *)handle);
	return 0;
}
