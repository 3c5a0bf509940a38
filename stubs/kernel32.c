/*
 * Stand-in for the Windows kernel32 library: LoadLibrary, GetProcAddress and FreeLibrary
 * over dlopen, dlsym and dlclose, so that the player can load its native engines under Mono.
 * It is not the real kernel32.
 */

#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

#define MAX_LIBRARIES 256

/* The callers keep handles in 32-bit integers, so a handle is one more than a slot here. */
static void *s_libraries[MAX_LIBRARIES];

int LoadLibrary(const char *path)
{
	char *name;
	char *p;
	void *library;
	int i;

	/* A bare name is looked up in the working folder, as Windows does. */
	name = malloc(strlen(path) + 3);
	if (name == NULL)
	{
		return 0;
	}
	strcpy(name, path);
	for (p = name; *p != '\0'; p++)
	{
		if (*p == '\\')
		{
			*p = '/';
		}
	}
	if (strchr(name, '/') == NULL)
	{
		memmove(name + 2, name, strlen(name) + 1);
		memcpy(name, "./", 2);
	}
	library = dlopen(name, RTLD_NOW | RTLD_LOCAL);
	free(name);
	if (library == NULL)
	{
		return 0;
	}
	for (i = 0; i < MAX_LIBRARIES; i++)
	{
		if (s_libraries[i] == NULL)
		{
			s_libraries[i] = library;
			return i + 1;
		}
	}
	dlclose(library);
	return 0;
}

void *GetProcAddress(int module, const char *name)
{
	if (module < 1 || module > MAX_LIBRARIES || s_libraries[module - 1] == NULL)
	{
		return NULL;
	}
	return dlsym(s_libraries[module - 1], name);
}

int FreeLibrary(int module)
{
	if (module < 1 || module > MAX_LIBRARIES || s_libraries[module - 1] == NULL)
	{
		return 0;
	}
	dlclose(s_libraries[module - 1]);
	s_libraries[module - 1] = NULL;
	return 1;
}
