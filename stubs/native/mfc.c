/* Stand-in for MFC and the host's MFC-based UI library: module state, culture, DLL main hooks,
   windows and edits (text and control id only, no real windows), dialogs driven through the
   module's vtable and shown in the window the host registers, the base form, the information
   box, key state, and MFC's exceptions. */
#include "stubs.h"
#include <limits.h>
#include <stdlib.h>

enum { W_TEXT = 0, W_INTEGER = 8, W_ID = 16, E_VALUE = 20, E_MIN = 24, E_MAX = 28 };
/* The dialog's base part ends where the module's own members start, at byte 380. */
enum { D_RESULT = 16, D_TEMPLATE = 20, D_PARENT = 24, D_COUNT = 32, D_CONTROLS = 40 };
enum { D_MAX = (380 - D_CONTROLS) / 8 };

void AfxThrowMemoryException(void) { throw_managed("System", "OutOfMemoryException", NULL, 0); }
void AfxThrowInvalidArgException(void) { throw_managed("System", "ArgumentException", NULL, 0); }
void _com_issue_error(int hr);
void AfxThrowOleException(int hr) { _com_issue_error(hr); }

/* A process-wide block made once; the first one published wins. */
static void *publish(void **slot, void *blk)
{
	void *z = NULL;
	if (!__atomic_compare_exchange_n(slot, &z, blk, 0, __ATOMIC_ACQ_REL, __ATOMIC_ACQUIRE)) {
		arena_free(blk);
		return z;
	}
	return blk;
}

static void *state, *culture, *instance, *formclass;

void *AfxGetAppModuleState(void)
{
	void *s = __atomic_load_n(&state, __ATOMIC_ACQUIRE);
	return s ? s : publish(&state, arena_alloc(64));
}

static int locale_lcid(void)
{
	static const struct { const char *tag; int lcid; } map[] = {
		{"en_GB", 0x0809}, {"pt_BR", 0x0416}, {"zh_TW", 0x0404}, {"de_AT", 0x0C07},
		{"de_CH", 0x0807}, {"fr_CA", 0x0C0C}, {"en", 0x0409}, {"de", 0x0407},
		{"fr", 0x040C}, {"es", 0x0C0A}, {"it", 0x0410}, {"ru", 0x0419}, {"pl", 0x0415},
		{"nl", 0x0413}, {"pt", 0x0816}, {"ja", 0x0411}, {"zh", 0x0804}, {"uk", 0x0422},
	};
	const char *l = getenv("LC_ALL");
	size_t i, n;
	if (!l || !*l)
		l = getenv("LANG");
	for (i = 0; l && i < sizeof map / sizeof map[0]; i++) {
		n = strlen(map[i].tag);
		if (!strncmp(l, map[i].tag, n) && (l[n] == 0 || l[n] == '_' || l[n] == '.' || l[n] == '@'))
			return map[i].lcid;
	}
	return 0x7F; /* invariant */
}

void *GetCurrentCulture(void)
{
	void *c = __atomic_load_n(&culture, __ATOMIC_ACQUIRE), *b;
	if (c || !(b = arena_alloc(32)))
		return c;
	seti(b, 4, locale_lcid());
	return publish(&culture, b);
}

int AfxIsModuleDll(void) { return 1; }

void *AfxGetInstanceHandleHelper(void)
{
	void *h = __atomic_load_n(&instance, __ATOMIC_ACQUIRE);
	return h ? h : publish(&instance, arena_alloc(16));
}

int InternalDllMain(void *inst, uint32_t reason, void *reserved)
{
	record("InternalDllMain", (int)reason);
	return 1;
}

int RawDllMain(void *inst, uint32_t reason, void *reserved)
{
	record("RawDllMain", (int)reason);
	return 1;
}

/* CRuntimeClass of the base form: class name pointer, object size, schema 0xFFFF. */
void *GetCtrlFormClass(void)
{
	static const char name[] = "CUiCtrlForm";
	void *c = __atomic_load_n(&formclass, __ATOMIC_ACQUIRE), *b;
	char *s;
	if (c || !(b = arena_alloc(64)) || !(s = arena_alloc(sizeof name)))
		return c;
	memcpy(s, name, sizeof name);
	setp(b, 0, s);
	seti(b, 12, 0xFFFF);
	return publish(&formclass, b);
}

void *CtrlFormConstruct(void *form, uint32_t templateId)
{
	seti(form, 8, (int)templateId);
	return form;
}

void UiInformationBox(uint32_t id, void *parent) { record("UiInformationBox", (int)id); }

/* Windows: pointer slot 0 = text (arena copy, NULL = empty), int at 8 = integer edit or not,
   int at 16 = control id. */
void *WndConstruct(void *w)
{
	setp(w, W_TEXT, NULL);
	seti(w, W_INTEGER, 0);
	seti(w, W_ID, 0);
	return w;
}

void WndSetWindowText(void *w, const uint16_t *text)
{
	void *old = getp(w, W_TEXT);
	setp(w, W_TEXT, text ? dup16(text, len16(text)) : NULL);
	arena_free(old);
}

void WndGetWindowText(void *w, void *out)
{
	uint16_t *t = getp(w, W_TEXT);
	cstr_assign(out, t, len16(t));
}

void WndDestruct(void *w)
{
	arena_free(getp(w, W_TEXT));
	setp(w, W_TEXT, NULL);
}
void EditDestruct(void *w) { WndDestruct(w); }

int WndGetDlgCtrlID(void *w) { return w ? geti(w, W_ID) : 0; }

/* Key state kept from the messages the host routes through PreTranslateMessage:
   bit 0 the key is down, bit 1 it went down since the last GetAsyncKeyState. */
static unsigned char keys[256];

int WndPreTranslateMessage(void *w, const int *msg)
{
	if (msg && msg[1] == 256)
		__atomic_fetch_or(&keys[msg[2] & 0xFF], 3, __ATOMIC_RELAXED);
	else if (msg && msg[1] == 257)
		__atomic_fetch_and(&keys[msg[2] & 0xFF], 2, __ATOMIC_RELAXED);
	return 0;
}

/* The high bit while the key is down, the low bit when it went down since the last call. */
short GetAsyncKeyState(int key)
{
	unsigned char k = __atomic_fetch_and(&keys[key & 0xFF], 1, __ATOMIC_RELAXED);
	return (short)((k & 1 ? 0x8000 : 0) | (k >> 1));
}

/* Integer edit: a window with value, minimum and maximum. */
void *IntegerEditConstruct(void *e)
{
	WndConstruct(e);
	seti(e, W_INTEGER, 1);
	seti(e, E_VALUE, 0);
	seti(e, E_MIN, INT_MIN);
	seti(e, E_MAX, INT_MAX);
	return e;
}
void IntegerEditDestruct(void *e) { WndDestruct(e); }
int IntegerEditGetValue(void *e) { return geti(e, E_VALUE); }
int IntegerEditSetValue(void *e, int v, int notify)
{
	seti(e, E_VALUE, v);
	return 1;
}
void IntegerEditSetMinimum(void *e, int v) { seti(e, E_MIN, v); }
void IntegerEditSetMaximum(void *e, int v) { seti(e, E_MAX, v); }

/* Dialogs: the module's vtable in slot 0: [0] OnInitDialog, [1] DoDataExchange, [2] OnOK. The
   controls bound by DDX_Control are kept in the base part, in binding order. */
typedef struct { void *dlg; int save; } dataexchange;
/* What the dialog window gets of each bound control, to show it in an input. */
typedef struct { void *wnd; int id, integer, value, min, max; const uint16_t *text; } dlgcontrol;
typedef int (*dialogwindow)(int templateId, int count, dlgcontrol *controls); /* 1 = OK */
static dialogwindow window;

/* Host API: the host's modal window for dialogs, registered at its start. */
void HostSetDialogWindow(dialogwindow w) { __atomic_store_n(&window, w, __ATOMIC_RELEASE); }

void *DlgBaseConstruct(void *d, uint32_t templateId, int flags, void *parent)
{
	seti(d, D_RESULT, 0);
	seti(d, D_TEMPLATE, (int)templateId);
	setp(d, D_PARENT, parent);
	seti(d, D_COUNT, 0);
	return d;
}

void DDX_Control(void *dx, int id, void *w)
{
	void *d = ((dataexchange *)dx)->dlg;
	int n = geti(d, D_COUNT);
	seti(w, W_ID, id);
	if (n < D_MAX) {
		setp(d, D_CONTROLS + 8 * n, w);
		seti(d, D_COUNT, n + 1);
	}
}

int AxiomDialogOnInitDialog(void *d)
{
	fnptr *vt = getp(d, 0);
	dataexchange dx = { d, 0 };
	seti(d, D_COUNT, 0);
	if (vt && vt[1])
		((void (*)(void *, void *))vt[1])(d, &dx);
	return 1;
}

/* Modal run: after OnInitDialog succeeds, the host's window shows each bound control; its OK has
   written the inputs back, and the module's OnOK reads them and ends with IDOK. Cancel, or no
   window registered (no user to confirm), ends with IDCANCEL. */
int AxiomDialogDoModal(void *d)
{
	fnptr *vt = getp(d, 0);
	dialogwindow show = __atomic_load_n(&window, __ATOMIC_ACQUIRE);
	dlgcontrol c[D_MAX];
	int i, n;
	seti(d, D_RESULT, 2);
	if (!vt || !((int (*)(void *))vt[0])(d) || !show)
		return geti(d, D_RESULT);
	n = geti(d, D_COUNT);
	for (i = 0; i < n; i++) {
		c[i].wnd = getp(d, D_CONTROLS + 8 * i);
		c[i].id = geti(c[i].wnd, W_ID);
		c[i].integer = geti(c[i].wnd, W_INTEGER);
		c[i].value = geti(c[i].wnd, E_VALUE);
		c[i].min = geti(c[i].wnd, E_MIN);
		c[i].max = geti(c[i].wnd, E_MAX);
		c[i].text = getp(c[i].wnd, W_TEXT);
	}
	if (show(geti(d, D_TEMPLATE), n, c))
		((void (*)(void *))vt[2])(d);
	return geti(d, D_RESULT);
}

void DialogOnOK(void *d) { seti(d, D_RESULT, 1); }
void AxiomDialogDestruct(void *d) {}
int HostGetModalResult(void *d) { return d ? geti(d, D_RESULT) : 0; }
