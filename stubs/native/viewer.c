/* Stand-in for the report viewer host: a plain viewer, reporter, text fields bar and style
   combo kept in memory, the sheet base part, the record of calls, and the host API that the
   example and the tests use to drive and inspect them. */
#include "stubs.h"
#include <pthread.h>
#include <stdlib.h>

typedef struct { int n, cap; uint16_t **text; int *id; } list; /* bar (names, ids) or combo */
typedef struct { list *bar, *combo; } reporter;
typedef struct { reporter *rep; } viewer;

enum { S_VIEWER = 8 }; /* the sheet keeps its viewer at byte 8; slot 0 = the module's vtable */

/* Records: process-wide (name, value) list. */
static struct rec { char name[32]; int value; } *recs;
static int nrecs, caprecs;
static pthread_mutex_t rlock = PTHREAD_MUTEX_INITIALIZER;

void record(const char *name, int value)
{
	pthread_mutex_lock(&rlock);
	if (nrecs == caprecs) {
		struct rec *r = realloc(recs, sizeof *r * (caprecs ? caprecs * 2 : 64));
		if (r)
			recs = r, caprecs = caprecs ? caprecs * 2 : 64;
	}
	if (nrecs < caprecs) {
		strncpy(recs[nrecs].name, name, sizeof recs->name - 1);
		recs[nrecs].name[sizeof recs->name - 1] = 0;
		recs[nrecs++].value = value;
	}
	pthread_mutex_unlock(&rlock);
}

int HostCount(const char *name, int value)
{
	int i, n = 0;
	pthread_mutex_lock(&rlock);
	for (i = 0; i < nrecs; i++)
		n += !strcmp(recs[i].name, name) && (value == -1 || recs[i].value == value);
	pthread_mutex_unlock(&rlock);
	return n;
}

/* Lists */
static void list_clear(list *l)
{
	int i;
	if (!l)
		return;
	for (i = 0; i < l->n; i++)
		arena_free(l->text[i]);
	l->n = 0;
}

static void list_add(list *l, const uint16_t *text, int n, int id)
{
	if (!l)
		return;
	if (l->n == l->cap) {
		int cap = l->cap ? l->cap * 2 : 16;
		uint16_t **t = realloc(l->text, sizeof *t * cap);
		int *ids = t ? realloc(l->id, sizeof *ids * cap) : NULL;
		if (t)
			l->text = t;
		if (!ids)
			throw_managed("System", "OutOfMemoryException", NULL, 0);
		l->id = ids;
		l->cap = cap;
	}
	if (!(l->text[l->n] = dup16(text, n)))
		throw_managed("System", "OutOfMemoryException", NULL, 0);
	l->id[l->n++] = id;
}

void TextFieldsBarClear(list *bar) { list_clear(bar); }
void TextFieldsBarAddField(list *bar, void *name, int id)
{
	uint16_t *t = cstr_text(name);
	list_add(bar, t, len16(t), id);
}
void ComboBoxClear(list *combo) { list_clear(combo); }
void ComboBoxAddItem(list *combo, const uint16_t *text) { list_add(combo, text, len16(text), 0); }

int HostBarCount(list *bar) { return bar ? bar->n : 0; }
uint16_t *HostBarName(list *bar, int i) { return bar && i >= 0 && i < bar->n ? bar->text[i] : NULL; }
int HostBarId(list *bar, int i) { return bar && i >= 0 && i < bar->n ? bar->id[i] : -1; }
int HostComboCount(list *combo) { return combo ? combo->n : 0; }
uint16_t *HostComboItem(list *combo, int i)
{
	return combo && i >= 0 && i < combo->n ? combo->text[i] : NULL;
}

/* Viewer and reporter */
reporter *ReportViewerGetReporter(viewer *v) { return v ? v->rep : NULL; }
list *ReporterGetTextFieldsBar(reporter *r) { return r ? r->bar : NULL; }
list *ReporterGetStyleCombo(reporter *r) { return r ? r->combo : NULL; }
void ReporterUpdate(reporter *r) { record("ReporterUpdate", 0); }

viewer *HostCreateViewer(int withReporter)
{
	viewer *v = arena_alloc(sizeof *v);
	reporter *r;
	if (v && withReporter && (r = arena_alloc(sizeof *r))) {
		r->bar = arena_alloc(sizeof(list));
		r->combo = arena_alloc(sizeof(list));
		v->rep = r;
	}
	return v;
}

/* Sheet base part (CUiPrxSheet) inside the module's document. */
void *SheetConstruct(void *sheet, viewer *v)
{
	setp(sheet, S_VIEWER, v);
	return sheet;
}

viewer *SheetGetViewer(void *sheet) { return getp(sheet, S_VIEWER); }

void SheetFillStyleCombo(void *sheet, list *combo)
{
	fnptr *vt = getp(sheet, 0);
	((void (*)(void *, void *))vt[1])(sheet, combo);
}

/* The viewer takes the sheet and, with a reporter, has it refresh the bar and the combo. */
void HostAttachViewer(void *sheet, viewer *v)
{
	fnptr *vt;
	setp(sheet, S_VIEWER, v);
	if (!v || !v->rep)
		return;
	vt = getp(sheet, 0);
	((void (*)(void *))vt[0])(sheet);
	((void (*)(void *, void *))vt[1])(sheet, v->rep->combo);
}

void SheetCommandFirst(void *sheet) { record("SheetCommandFirst", 0); }
void SheetCommandSecond(void *sheet) { record("SheetCommandSecond", 0); }
void SheetCommandThird(void *sheet) { record("SheetCommandThird", 0); }
