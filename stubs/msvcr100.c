/*
 * Stand-in for the MSVC C runtime and C++ library (msvcr100 / msvcp100) that the decompiled code
 * imports. Only the entry points that the code calls are here.
 *
 * The code keeps its 32-bit layout and stores pointers as 32-bit ints, so every block this heap
 * hands out (new, new[], malloc, calloc) comes from one region mapped below 2 GiB. The blocks are
 * kept in power-of-two size classes, each with a 16-byte header naming its class; a freed block
 * goes back on its class's free list.
 *
 * memmove and ldexp are not defined here: the loader finds them in this library's dependencies,
 * the C library and its maths library. The file is built with -fno-builtin, since it defines
 * malloc, calloc, free, rand and putc itself, and includes no header that declares them.
 */
#define _GNU_SOURCE
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <sys/mman.h>
#include <unistd.h>

void abort(void);

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define LOW_HEAP_SIZE (512u << 20)
#define HEADER 16u
#define CLASSES 32

static char *heap_next, *heap_end;
static void *free_lists[CLASSES];
static pthread_mutex_t heap_lock = PTHREAD_MUTEX_INITIALIZER;

/* Maps the region at the first free address from 256 MiB up that keeps it below 2 GiB. */
static int low_heap_map(void)
{
    uintptr_t address;
    for (address = 0x10000000u; address + LOW_HEAP_SIZE <= 0x80000000u; address += 0x4000000u) {
        void *region = mmap((void *)address, LOW_HEAP_SIZE, PROT_READ | PROT_WRITE,
                            MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
        if (region == MAP_FAILED)
            continue;
        if ((uintptr_t)region != address) {
            munmap(region, LOW_HEAP_SIZE);
            continue;
        }
        heap_next = region;
        heap_end = heap_next + LOW_HEAP_SIZE;
        return 1;
    }
    return 0;
}

static void *low_alloc(size_t size)
{
    unsigned klass = 5;
    char *block = NULL;
    while (klass < CLASSES && ((size_t)1 << klass) < size + HEADER)
        klass++;
    if (klass == CLASSES)
        return NULL;
    pthread_mutex_lock(&heap_lock);
    if (free_lists[klass] != NULL) {
        block = free_lists[klass];
        free_lists[klass] = *(void **)(block + HEADER);
    } else if ((heap_next != NULL || low_heap_map()) && (size_t)(heap_end - heap_next) >= ((size_t)1 << klass)) {
        block = heap_next;
        heap_next += (size_t)1 << klass;
    }
    pthread_mutex_unlock(&heap_lock);
    if (block == NULL)
        return NULL;
    *(unsigned *)block = klass;
    return block + HEADER;
}

static void low_free(void *memory)
{
    char *block;
    if (memory == NULL)
        return;
    block = (char *)memory - HEADER;
    pthread_mutex_lock(&heap_lock);
    *(void **)memory = free_lists[*(unsigned *)block];
    free_lists[*(unsigned *)block] = block;
    pthread_mutex_unlock(&heap_lock);
}

/* std::bad_alloc thrown and not caught: the process ends. */
void buh(void)
{
    static const char message[] = "bad allocation\n";
    if (write(2, message, sizeof message - 1) < 0)
        abort();
    abort();
}

void *malloc(uint32_t size) { return low_alloc(size); }

void *calloc(uint32_t count, uint32_t size)
{
    uint64_t total = (uint64_t)count * size;
    char *memory = total > 0xFFFFFFFFu ? NULL : low_alloc((size_t)total);
    for (uint64_t k = 0; memory != NULL && k < total; k++)
        memory[k] = 0;
    return memory;
}

void free(void *memory) { low_free(memory); }

/* operator new and new[]: a failure throws bad_alloc. */
void *new(uint32_t size)
{
    void *memory = low_alloc(size);
    if (memory == NULL)
        buh();
    return memory;
}

void *buc(uint32_t size) { return new(size); }

void delete(void *memory) { low_free(memory); }

void bub(void *memory) { low_free(memory); }

double _hypot(double x, double y) { return hypot(x, y); }

/* xorshift32, its top 15 bits: 0..32767. */
static uint32_t rand_state = 2463534242u;

int rand(void)
{
    rand_state ^= rand_state << 13;
    rand_state ^= rand_state >> 17;
    rand_state ^= rand_state << 5;
    return (int)(rand_state >> 17);
}

/* stdin, stdout and stderr: 32-byte records holding their file descriptor at 0. */
static int32_t iob[3][8] = {{0}, {1}, {2}};

void *__iob_func(void) { return iob; }

int putc(int character, int32_t *stream)
{
    unsigned char byte = (unsigned char)character;
    return write(stream[0], &byte, 1) == 1 ? byte : -1;
}

/* std::exception's destructor: frees the message (pointer at 4) when it owns it (flag at 8). */
void bug(char *exception)
{
    uint32_t *message = (uint32_t *)(exception + 4);
    if (*(int32_t *)(exception + 8) != 0 && *message != 0)
        low_free((void *)(uintptr_t)*message);
    *message = 0;
    *(int32_t *)(exception + 8) = 0;
}

/* exception_ptr's copy: the record at 0 and its reference count at 4, which goes up by one. */
void __ExceptionPtrCopy(uint32_t *target, const uint32_t *source)
{
    target[0] = source[0];
    target[1] = source[1];
    if (target[1] != 0)
        ++*(int32_t *)(uintptr_t)target[1];
}

/* _Container_base0::_Orphan_all: there are no iterators to orphan. */
void bvv(void *container) { (void)container; }

/*
 * basic_streambuf<char>, as this stand-in lays out its first 56 bytes: the table slot at 0, then
 * the get area (eback, gptr, egptr) and the put area (pbase, pptr, epptr), a pointer each.
 */
struct streambuf {
    void *table;
    char *eback, *gptr, *egptr;
    char *pbase, *pptr, *epptr;
};

char *buy(struct streambuf *buffer) { return buffer->eback; }

char *buz(struct streambuf *buffer) { return buffer->gptr; }

char *bvc(struct streambuf *buffer) { return buffer->egptr; }

char *bvb(struct streambuf *buffer) { return buffer->pptr; }

char *bvf(struct streambuf *buffer) { return buffer->epptr; }

void bvd(struct streambuf *buffer, int count) { buffer->gptr += count; }

void bve(struct streambuf *buffer, char *first, char *next, char *last)
{
    buffer->eback = first;
    buffer->gptr = next;
    buffer->egptr = last;
}

void bvh(struct streambuf *buffer, char *first, char *last)
{
    buffer->pbase = first;
    buffer->pptr = first;
    buffer->epptr = last;
}

/* ios_base's destructor: frees the word storage it owns (pointer at 8). */
void bup(char *stream)
{
    uint32_t *storage = (uint32_t *)(stream + 8);
    low_free((void *)(uintptr_t)*storage);
    *storage = 0;
}
