/* Stand-in for ATL/MFC CString and its default string manager. A CString is an int holding the
   address of its UTF-16 characters; 16 bytes before them: manager, length, capacity, references. */
#include "stubs.h"
#include <pthread.h>

typedef struct { int32_t mgr, len, cap, refs; } sdata;

static void *manager;
static sdata *nil; /* shared empty string, never freed */
static pthread_once_t once = PTHREAD_ONCE_INIT;

static void init(void)
{
	manager = arena_alloc(16);
	nil = arena_alloc(sizeof(sdata) + 2);
	if (!manager || !nil)
		return;
	nil->mgr = ADDR(manager);
	nil->refs = 2;
	seti(manager, 0, ADDR(nil));
}

static sdata *nil_data(void)
{
	pthread_once(&once, init);
	if (!nil)
		throw_managed("System", "OutOfMemoryException", NULL, 0);
	return nil;
}

static uint16_t *chars(sdata *d) { return (uint16_t *)(d + 1); }
static sdata *data_of(void *str)
{
	int32_t v = geti(str, 0);
	return v ? (sdata *)PTR(v - 16) : NULL;
}

void *StringMgrAllocate(void *mgr, int n, int charSize)
{
	sdata *d;
	int cap;
	if (n < 0 || charSize <= 0 || n > 0x3FFFFFF0 / charSize)
		return NULL;
	cap = (n + 8) & ~7;
	d = arena_alloc(sizeof(sdata) + ((size_t)cap + 1) * charSize);
	if (!d)
		return NULL;
	d->mgr = ADDR(mgr);
	d->cap = cap;
	d->refs = 1;
	return d;
}

void StringMgrFree(void *mgr, void *data)
{
	if (data && data != nil)
		arena_free(data);
}

void *StringMgrReallocate(void *mgr, void *data, int n, int charSize)
{
	sdata *d = data, *r;
	if (!d || d == nil)
		return StringMgrAllocate(mgr, n, charSize);
	if (d->cap >= n)
		return d;
	if (!(r = StringMgrAllocate(mgr, n, charSize)))
		return NULL;
	memcpy(r + 1, d + 1, ((size_t)d->len + 1) * charSize);
	r->len = d->len;
	r->refs = d->refs;
	StringMgrFree(mgr, d);
	return r;
}

static void release(sdata *d)
{
	if (d && d != nil && __atomic_sub_fetch(&d->refs, 1, __ATOMIC_ACQ_REL) <= 0)
		StringMgrFree(PTR(d->mgr), d);
}

/* Give str a copy of text[0..n): in place when its buffer is its own and big enough. */
void cstr_assign(void *str, const uint16_t *text, int n)
{
	sdata *o = data_of(str), *d = nil_data();
	if (o && o != nil && (o->refs == 1 || o->refs < 0) && o->cap >= n) {
		if (n)
			memmove(chars(o), text, (size_t)n * 2);
		chars(o)[n] = 0;
		o->len = n;
		return;
	}
	if (n == 0)
		__atomic_add_fetch(&d->refs, 1, __ATOMIC_ACQ_REL);
	else if ((d = StringMgrAllocate(o ? PTR(o->mgr) : manager, n, 2)))
		memcpy(chars(d), text, (size_t)n * 2), d->len = n;
	else
		throw_managed("System", "OutOfMemoryException", NULL, 0);
	seti(str, 0, ADDR(chars(d)));
	release(o);
}

uint16_t *cstr_text(void *str)
{
	sdata *d = data_of(str);
	return chars(d ? d : nil_data());
}

void *StringConstruct(void *str, const uint16_t *text)
{
	seti(str, 0, 0);
	cstr_assign(str, text, len16(text));
	return str;
}

void *StringAssign(void *str, void *src)
{
	sdata *s = data_of(src);
	cstr_assign(str, cstr_text(src), s ? s->len : 0);
	return str;
}

uint16_t *StringGetText(void *str) { return cstr_text(str); }
uint16_t *SimpleStringGetText(void *str) { return cstr_text(str); }
