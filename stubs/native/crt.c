/* Stand-in for the C runtime and Win32 kernel pieces the module imports (memcpy_s, Interlocked*,
   critical sections, pointer encoding, _cexit) and for the COM support error (_com_issue_error).
   Managed exceptions are raised through the Mono embedding API of the hosting mono process. */
#include "stubs.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

typedef struct MonoObj MonoObj;
extern void *mono_get_corlib(void) __attribute__((weak));
extern MonoObj *mono_exception_from_name_msg(void *image, const char *ns, const char *name,
					     const char *msg) __attribute__((weak));
extern void *mono_class_from_name(void *image, const char *ns, const char *name) __attribute__((weak));
extern void *mono_class_get_field_from_name(void *klass, const char *name) __attribute__((weak));
extern void mono_field_set_value(MonoObj *obj, void *field, void *value) __attribute__((weak));
extern void mono_raise_exception(MonoObj *ex) __attribute__((weak, noreturn));

/* Raise ns.name; a non-zero hr is stored in Exception._HResult. */
void throw_managed(const char *ns, const char *name, const char *msg, int hr)
{
	if (mono_get_corlib && mono_exception_from_name_msg && mono_raise_exception) {
		void *img = mono_get_corlib();
		MonoObj *ex = mono_exception_from_name_msg(img, ns, name, msg);
		if (ex && hr && mono_class_from_name && mono_class_get_field_from_name && mono_field_set_value) {
			void *k = mono_class_from_name(img, "System", "Exception");
			void *f = k ? mono_class_get_field_from_name(k, "_HResult") : NULL;
			if (f)
				mono_field_set_value(ex, f, &hr);
		}
		if (ex)
			mono_raise_exception(ex);
	}
	fprintf(stderr, "libstubs: cannot raise %s.%s (%s)\n", ns, name, msg ? msg : "");
	abort();
}

void _com_issue_error(int hr)
{
	char msg[64];
	snprintf(msg, sizeof msg, "Exception from HRESULT: 0x%08X", (unsigned)hr);
	throw_managed("System.Runtime.InteropServices", "COMException", msg, hr);
}

int memcpy_s(void *dst, uint32_t size, const void *src, uint32_t count)
{
	if (count == 0)
		return 0;
	if (!dst)
		return 22;
	if (!src || count > size) {
		memset(dst, 0, size);
		return src ? 34 : 22;
	}
	memmove(dst, src, count);
	return 0;
}

int InterlockedIncrement(int *p) { return __atomic_add_fetch(p, 1, __ATOMIC_SEQ_CST); }
int InterlockedDecrement(int *p) { return __atomic_sub_fetch(p, 1, __ATOMIC_SEQ_CST); }

/* Critical section: pointer slot 0 of the block holds a recursive pthread mutex. */
static pthread_mutex_t cs_lock = PTHREAD_MUTEX_INITIALIZER;

static pthread_mutex_t *cs_mutex(void *cs)
{
	pthread_mutex_t *m = getp(cs, 0);
	if (!m) { /* not initialised yet: create it once */
		pthread_mutex_lock(&cs_lock);
		m = getp(cs, 0);
		if (!m && (m = malloc(sizeof *m))) {
			pthread_mutexattr_t a;
			pthread_mutexattr_init(&a);
			pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
			pthread_mutex_init(m, &a);
			pthread_mutexattr_destroy(&a);
			setp(cs, 0, m);
		}
		pthread_mutex_unlock(&cs_lock);
	}
	return m;
}

void InitializeCriticalSection(void *cs)
{
	setp(cs, 0, NULL);
	cs_mutex(cs);
}
void EnterCriticalSection(void *cs) { pthread_mutex_lock(cs_mutex(cs)); }
int TryEnterCriticalSection(void *cs) { return pthread_mutex_trylock(cs_mutex(cs)) == 0; }
/* The module reads the section from a pointer slot that it filled as an int beside a flag at byte 4: low 32 bits. */
void LeaveCriticalSection(void *cs) { pthread_mutex_unlock(cs_mutex((void *)(uintptr_t)(uint32_t)(uintptr_t)cs)); }

/* Per-process cookie in the low 31 bits, so an encoded arena address still fits an int. */
static uintptr_t cookie_v;

static uintptr_t cookie(void)
{
	uintptr_t c = __atomic_load_n(&cookie_v, __ATOMIC_ACQUIRE), z = 0;
	if (!c) {
		struct timespec t;
		clock_gettime(CLOCK_REALTIME, &t);
		c = ((uintptr_t)t.tv_nsec * 2654435761u ^ (uintptr_t)getpid() << 12 ^ (uintptr_t)&z) & 0x7FFFFFF0;
		c |= 0x40000000;
		if (!__atomic_compare_exchange_n(&cookie_v, &z, c, 0, __ATOMIC_ACQ_REL, __ATOMIC_ACQUIRE))
			c = z;
	}
	return c;
}

void *_encode_pointer(void *p) { return (void *)((uintptr_t)p ^ cookie()); }
void *_decode_pointer(void *p) { return (void *)((uintptr_t)p ^ cookie()); }

void _cexit(void) { record("_cexit", 0); }
