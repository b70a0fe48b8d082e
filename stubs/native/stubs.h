/* Shared declarations of the native stand-ins (libstubs.so). Helpers here are internal (hidden). */
#ifndef STUBS_H
#define STUBS_H
#include <stddef.h>
#include <stdint.h>
#include <string.h>

#define HID __attribute__((visibility("hidden")))
/* 32-bit view of an arena address, and back (low 32 bits only). */
#define ADDR(p) ((int32_t)(uintptr_t)(p))
#define PTR(i) ((void *)(uintptr_t)(uint32_t)(i))

typedef void (*fnptr)(void); /* a vtable entry handed over by the module */

HID void *arena_alloc(size_t n); /* zero-filled, below 2 GB, NULL on failure */
HID void arena_free(void *p);    /* ignores pointers not from the arena */
HID int len16(const uint16_t *s);
HID uint16_t *dup16(const uint16_t *s, int n); /* arena copy of n chars + terminator */
HID void record(const char *name, int value);
HID void throw_managed(const char *ns, const char *name, const char *msg, int hr)
    __attribute__((noreturn));
HID void cstr_assign(void *str, const uint16_t *text, int n);
HID uint16_t *cstr_text(void *str);

/* Fields of objects laid out by the module may be unaligned: copy them. */
static inline void *getp(const void *o, int off)
{
	void *p;
	memcpy(&p, (const char *)o + off, sizeof p);
	return p;
}
static inline void setp(void *o, int off, void *p) { memcpy((char *)o + off, &p, sizeof p); }
static inline int geti(const void *o, int off)
{
	int v;
	memcpy(&v, (const char *)o + off, sizeof v);
	return v;
}
static inline void seti(void *o, int off, int v) { memcpy((char *)o + off, &v, sizeof v); }

#endif
