/* Stand-in for the Windows/CRT heap (operator new/delete) and the host's buffer allocator:
   zero-filled blocks from an arena mapped below 2 GB, so 32-bit code may keep addresses in ints. */
#define _GNU_SOURCE
#include "stubs.h"
#include <pthread.h>
#include <sys/mman.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif
#define LIMIT 0x80000000UL
#define CHUNK ((size_t)64 << 20)
#define MAGIC 0x5AFEB10Cu
#define FREED 0xDEADB10Cu

typedef struct { uint32_t magic, cls, pad[2]; } head; /* 16 bytes before each block */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char *cur, *end;          /* bump region */
static void *freel[32];          /* free lists by size class (block = 1 << cls bytes) */
static struct { uintptr_t lo, hi; } chunks[64];
static int nchunks;
static uintptr_t hint = 0x10000000;

static void *try_map(uintptr_t at, size_t len, int flags)
{
	void *p = mmap((void *)at, len, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | flags, -1, 0);
	if (p == MAP_FAILED)
		return NULL;
	if ((uintptr_t)p + len > LIMIT) {
		munmap(p, len);
		return NULL;
	}
	return p;
}

static int grow(size_t need)
{
	size_t len = (need + CHUNK - 1) & ~(CHUNK - 1);
	uintptr_t h;
	void *p = NULL;
	if (nchunks == 64)
		return 0;
	for (h = hint; !p && h + len <= LIMIT; h += CHUNK)
		p = try_map(h, len, MAP_FIXED_NOREPLACE);
	for (h = 0x1000000; !p && h + len <= 0x10000000; h += CHUNK)
		p = try_map(h, len, MAP_FIXED_NOREPLACE);
#ifdef MAP_32BIT
	if (!p)
		p = try_map(0, len, MAP_32BIT);
#endif
	if (!p)
		return 0;
	cur = p;
	end = cur + len;
	hint = (uintptr_t)end;
	chunks[nchunks].lo = (uintptr_t)p;
	chunks[nchunks++].hi = (uintptr_t)end;
	return 1;
}

static int in_arena(uintptr_t a)
{
	int i;
	for (i = 0; i < nchunks; i++)
		if (a >= chunks[i].lo + sizeof(head) && a < chunks[i].hi)
			return 1;
	return 0;
}

void *arena_alloc(size_t n)
{
	uint32_t cls = 5;
	head *b;
	if (n > (LIMIT >> 2))
		return NULL;
	while (((size_t)1 << cls) < n + sizeof(head))
		cls++;
	pthread_mutex_lock(&lock);
	b = freel[cls];
	if (b)
		freel[cls] = *(void **)(b + 1);
	else if ((size_t)(end - cur) >= ((size_t)1 << cls) || grow((size_t)1 << cls)) {
		b = (head *)cur;
		cur += (size_t)1 << cls;
	}
	pthread_mutex_unlock(&lock);
	if (!b)
		return NULL;
	b->magic = MAGIC;
	b->cls = cls;
	memset(b + 1, 0, ((size_t)1 << cls) - sizeof(head));
	return b + 1;
}

void arena_free(void *p)
{
	head *b = (head *)p - 1;
	pthread_mutex_lock(&lock);
	if (p && in_arena((uintptr_t)p) && b->magic == MAGIC) {
		b->magic = FREED;
		*(void **)p = freel[b->cls];
		freel[b->cls] = b;
	}
	pthread_mutex_unlock(&lock);
}

/* Blocks are twice the asked size: pointer slots of 32-bit layouts take 8 bytes here. */
void *new(uint32_t size) { return arena_alloc(size ? (size_t)size * 2 : 1); }
void delete(void *p) { arena_free(p); }
void *AllocateBuffer(uint32_t size) { return arena_alloc(size ? (size_t)size * 2 : 1); }
/* The module hands a pointer slot that it filled as an int: use the low 32 bits. */
void FreeBuffer(void *p) { arena_free(PTR((uintptr_t)p)); }
