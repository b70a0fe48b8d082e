/* Stand-in for the OLE automation BSTR functions (oleaut32): a 4-byte byte length, the UTF-16
   text and a 2-byte zero, in the stand-in arena; the pointer handed out is the text. */
#include "stubs.h"

int len16(const uint16_t *s)
{
	int n = 0;
	while (s && s[n])
		n++;
	return n;
}

uint16_t *dup16(const uint16_t *s, int n)
{
	uint16_t *d = arena_alloc(((size_t)n + 1) * 2);
	if (d && s)
		memcpy(d, s, (size_t)n * 2);
	return d;
}

static uint16_t *bstr(const void *src, uint32_t bytes)
{
	char *b;
	if (bytes > 0x7FFFFFF0u)
		return NULL;
	b = arena_alloc((size_t)bytes + 6);
	if (!b)
		return NULL;
	memcpy(b, &bytes, 4);
	if (src)
		memcpy(b + 4, src, bytes);
	return (uint16_t *)(b + 4);
}

uint16_t *SysAllocString(const uint16_t *s) { return s ? bstr(s, (uint32_t)len16(s) * 2) : NULL; }

/* Low 32 bits of s only: the module reads it from a slot it filled as an int. */
uint16_t *SysAllocStringLen(const uint16_t *s, uint32_t len)
{
	return len > 0x3FFFFFF0u ? NULL : bstr(PTR((uintptr_t)s), len * 2);
}

uint16_t *SysAllocStringByteLen(const char *s, uint32_t len) { return bstr(s, len); }

void SysFreeString(uint16_t *s)
{
	if (s)
		arena_free((char *)s - 4);
}

uint32_t SysStringByteLen(const uint16_t *s)
{
	uint32_t n = 0;
	if (s)
		memcpy(&n, (const char *)s - 4, 4);
	return n;
}
