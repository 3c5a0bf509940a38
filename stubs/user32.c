/*
 * Stand-in for the Windows user32 library, holding only GetFocus. It is not the real user32.
 */

#include <stddef.h>

/* No native window has the focus under Mono, so there is never a handle to give. */
void *GetFocus(void)
{
	return NULL;
}
