/* Stand-in for the CAD host program's core (see host.h): strings, the command line's output and
 * input, the documents with their notifications, and the display calls. */
#include "host.h"
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* ---- strings ---------------------------------------------------------------------------- */

size_t u16_len(const uint16_t *text)
{
    size_t n = 0;
    while (text && text[n])
        n++;
    return n;
}

uint16_t *u16_from_utf8(const char *text)
{
    size_t n = strlen(text), i = 0, o = 0;
    uint16_t *out = malloc((n + 1) * sizeof(uint16_t));
    while (i < n) {
        unsigned char c = (unsigned char)text[i];
        uint32_t cp;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        cp = extra == 3 ? c & 0x07 : extra == 2 ? c & 0x0F : extra == 1 ? c & 0x1F : c;
        for (i++; extra > 0 && i < n; extra--, i++)
            cp = (cp << 6) | ((unsigned char)text[i] & 0x3F);
        if (cp >= 0x10000) {
            cp -= 0x10000;
            out[o++] = (uint16_t)(0xD800 + (cp >> 10));
            out[o++] = (uint16_t)(0xDC00 + (cp & 0x3FF));
        } else
            out[o++] = (uint16_t)cp;
    }
    out[o] = 0;
    return out;
}

char *utf8_from_u16(const uint16_t *text)
{
    size_t n = u16_len(text), o = 0;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t cp = text[i];
        if (cp >= 0xD800 && cp < 0xDC00 && i + 1 < n)
            cp = 0x10000 + ((cp - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (cp < 0x80)
            out[o++] = (char)cp;
        else if (cp < 0x800) {
            out[o++] = (char)(0xC0 | (cp >> 6));
            out[o++] = (char)(0x80 | (cp & 0x3F));
        } else if (cp < 0x10000) {
            out[o++] = (char)(0xE0 | (cp >> 12));
            out[o++] = (char)(0x80 | ((cp >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (cp & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | (cp >> 18));
            out[o++] = (char)(0x80 | ((cp >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((cp >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (cp & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

/* IcString: constructed from UTF-16, read back with c_str, destroyed. */
EXPORT IcString *fxw(IcString *s, const uint16_t *text)
{
    size_t n = u16_len(text);
    s->s = malloc((n + 1) * sizeof(uint16_t));
    memcpy(s->s, text ? text : (const uint16_t *)u"", (n + 1) * sizeof(uint16_t));
    if (!text)
        s->s[0] = 0;
    return s;
}

/* Replaces the text of a constructed IcString. */
void host_assign(IcString *s, const char *text)
{
    uint16_t *t = u16_from_utf8(text);
    free(s->s);
    s->s = t;
}

EXPORT const uint16_t *fxq(IcString *s) { return s->s; }
EXPORT void fxx(IcString *s) { free(s->s); s->s = NULL; }
EXPORT const uint16_t *cwk(OdString *s) { return s->s; }

EXPORT void *new(uint32_t size) { return calloc(1, size ? size : 1); }
EXPORT void delete(void *p) { free(p); }
EXPORT void *cmp(uint32_t size) { return calloc(1, size ? size : 1); }

/* ---- output and input -------------------------------------------------------------------- */

static char *g_log;
static size_t g_logLength, g_logCapacity;
static char **g_queue;
static int g_queueHead, g_queueCount, g_queueCapacity;
static int g_stdinClosed;

void host_print(const char *format, ...)
{
    char buffer[4096];
    va_list args;
    va_start(args, format);
    vsnprintf(buffer, sizeof buffer, format, args);
    va_end(args);
    fputs(buffer, stdout);
    fflush(stdout);
    size_t n = strlen(buffer);
    if (g_logLength + n + 1 > g_logCapacity) {
        g_logCapacity = (g_logLength + n + 1) * 2;
        g_log = realloc(g_log, g_logCapacity);
    }
    memcpy(g_log + g_logLength, buffer, n + 1);
    g_logLength += n;
}

/* Everything the host printed since the last call, as UTF-16; valid until the next call. */
EXPORT const uint16_t *hostTakeLog(void)
{
    static uint16_t *last;
    free(last);
    last = u16_from_utf8(g_log ? g_log : "");
    g_logLength = 0;
    if (g_log)
        g_log[0] = 0;
    return last;
}

/* Queues one answer line for the next prompt. */
EXPORT void hostQueueInput(const uint16_t *line)
{
    if (g_queueHead + g_queueCount == g_queueCapacity) {
        g_queueCapacity = g_queueCapacity ? g_queueCapacity * 2 : 16;
        g_queue = realloc(g_queue, g_queueCapacity * sizeof(char *));
    }
    g_queue[g_queueHead + g_queueCount++] = utf8_from_u16(line);
}

/* With closed set, the input ends where the queue does and stdin is not read. */
EXPORT void hostCloseStdin(int closed) { g_stdinClosed = closed; }

/* Drops the answers nobody asked for. */
EXPORT void hostClearInput(void)
{
    while (g_queueCount > 0) {
        free(g_queue[g_queueHead++]);
        g_queueCount--;
    }
    g_queueHead = 0;
}

int host_read_line(char *line, size_t size)
{
    if (g_queueCount > 0) {
        snprintf(line, size, "%s", g_queue[g_queueHead]);
        free(g_queue[g_queueHead++]);
        if (--g_queueCount == 0)
            g_queueHead = 0;
    } else if (g_stdinClosed || !fgets(line, (int)size, stdin)) {
        line[0] = 0;
        host_print("\n");
        return 0;
    }
    line[strcspn(line, "\r\n")] = 0;
    host_print("%s\n", line);
    return 1;
}

/* The next line of the command line, after a "Command: " prompt; null at the end of input. */
EXPORT const uint16_t *hostReadLine(void)
{
    static uint16_t *last;
    char line[4096];
    free(last);
    last = NULL;
    host_print("Command: ");
    if (host_read_line(line, sizeof line))
        last = u16_from_utf8(line);
    return last;
}

/* ---- documents --------------------------------------------------------------------------- */

/* The slots of a DocManagerReactors object's callback table, in this order. */
typedef struct DocManagerReactorTable {
    void (*createStarted)(void *, Document *);
    void (*created)(void *, Document *);
    void (*creationCanceled)(void *, Document *);
    void (*toBeActivated)(void *, Document *);
    void (*activated)(void *, Document *);
    void (*toBeDeactivated)(void *, Document *);
    void (*becameCurrent)(void *, Document *);
    void (*activationChanged)(void *, uint8_t);
    void (*lockModeWillChange)(void *, Document *, int, int, int, IcString *);
    void (*lockModeChanged)(void *, Document *, int, int, int, IcString *);
    void (*lockModeChangeVetoed)(void *, Document *, IcString *);
    void (*toBeDestroyed)(void *, Document *);
    void (*destroyed)(void *, IcString *);
} DocManagerReactorTable;

/* The slots of an EditorReactors object's callback table, in this order. */
typedef struct EditorReactorTable {
    void (*layoutSwitching)(void *, OdString *, OdString *);
    void (*layoutSwitched)(void *, OdString *);
    void (*commandWillStart)(void *, OdString *);
    void (*commandEnded)(void *, OdString *);
    void (*commandCancelled)(void *, OdString *);
    void (*commandFailed)(void *, OdString *);
    void (*unknownCommand)(void *, OdString *);
    void (*lispWillStart)(void *, OdString *);
    void (*lispEnded)(void *);
    void (*lispCancelled)(void *);
    void (*viewChanged)(void *);
    void (*impliedSelectionChanged)(void *);
} EditorReactorTable;

#define MAX_DOCUMENTS 64
#define MAX_REACTORS 256

static Document *g_documents[MAX_DOCUMENTS];
static int g_documentCount;
static Document *g_active;
static void *g_docManagerReactors[MAX_REACTORS];
static int g_docManagerReactorCount;
static void *g_editorReactors[MAX_REACTORS];
static int g_editorReactorCount;
static char g_document_manager, g_interfaces, g_doc_mgmt_service;

Document *host_active(void) { return g_active; }

Document *host_find_document(const char *name)
{
    for (int i = 0; i < g_documentCount; i++)
        if (strcmp(g_documents[i]->name, name) == 0)
            return g_documents[i];
    return NULL;
}

static void add_reactor(void **list, int *count, void *reactor)
{
    if (*count < MAX_REACTORS)
        list[(*count)++] = reactor;
}

/* Where the reactor stands in the list, or -1. */
static int reactor_index(void **list, int count, void *reactor)
{
    for (int i = 0; i < count; i++)
        if (list[i] == reactor)
            return i;
    return -1;
}

static void remove_reactor(void **list, int *count, void *reactor)
{
    int i = reactor_index(list, *count, reactor);
    if (i >= 0) {
        memmove(list + i, list + i + 1, (*count - i - 1) * sizeof(void *));
        (*count)--;
    }
}

EXPORT void *icDocManagerPtr(void) { return &g_document_manager; }
EXPORT void *getIcadInterfaces(void) { return &g_interfaces; }
EXPORT void *getIcadDocMgmtServiceInterface(void *interfaces) { (void)interfaces; return &g_doc_mgmt_service; }
EXPORT Document *icDocManagerCurDocument(void *manager) { (void)manager; return g_active; }
EXPORT void icDocManagerAddReactor(void *manager, void *reactor) { (void)manager; add_reactor(g_docManagerReactors, &g_docManagerReactorCount, reactor); }
EXPORT void icDocManagerRemoveReactor(void *manager, void *reactor) { (void)manager; remove_reactor(g_docManagerReactors, &g_docManagerReactorCount, reactor); }
EXPORT void icEditorAddReactor(void *reactor) { add_reactor(g_editorReactors, &g_editorReactorCount, reactor); }
EXPORT void icEditorRemoveReactor(void *reactor) { remove_reactor(g_editorReactors, &g_editorReactorCount, reactor); }
EXPORT void icApDocAddReactor(Document *document, void *reactor) { (void)reactor; document->reactors++; }
EXPORT void icApDocRemoveReactor(Document *document, void *reactor) { (void)reactor; document->reactors--; }
EXPORT int icApDocLockMode(Document *document, uint8_t includeMyLocks) { (void)includeMyLocks; return document->lockMode; }
EXPORT Database *icApDocDatabase(Document *document) { return &document->db; }

/* Position n is the n-th open document; zero is past the last one. */
EXPORT uint32_t icDocMgmtFirstPosition(void *service) { (void)service; return g_documentCount > 0 ? 1 : 0; }

EXPORT Document *icDocMgmtNextDocument(void *service, uint32_t *position)
{
    (void)service;
    if (*position == 0 || *position > (uint32_t)g_documentCount)
        return NULL;
    Document *document = g_documents[*position - 1];
    *position = *position < (uint32_t)g_documentCount ? *position + 1 : 0;
    return document;
}

/* The registered reactors of a kind, copied, so that a handler may unregister while they run. */
#define FOR_EACH_REACTOR(list, count, type, var)                                        \
    void *copy_[MAX_REACTORS];                                                          \
    int copyCount_ = count;                                                             \
    memcpy(copy_, list, copyCount_ * sizeof(void *));                                   \
    for (int i_ = 0; i_ < copyCount_; i_++)                                             \
        for (void *var = copy_[i_]; var; var = NULL)                                    \
            if (reactor_index(list, count, var) >= 0)                                   \
                for (const type *table_ = *(const type **)var; table_; table_ = NULL)

#define DOC_EVENT(slot, ...) do { FOR_EACH_REACTOR(g_docManagerReactors, g_docManagerReactorCount, DocManagerReactorTable, r_) table_->slot(r_, __VA_ARGS__); } while (0)
#define EDITOR_EVENT(slot, ...) do { FOR_EACH_REACTOR(g_editorReactors, g_editorReactorCount, EditorReactorTable, r_) table_->slot(__VA_ARGS__); } while (0)

static void activate(Document *document)
{
    if (g_active == document)
        return;
    if (g_active)
        DOC_EVENT(toBeDeactivated, g_active);
    DOC_EVENT(toBeActivated, document);
    g_active = document;
    DOC_EVENT(activated, document);
    DOC_EVENT(becameCurrent, document);
}

static const char *name_of(const uint16_t *name)
{
    static char buffer[260];
    char *text = utf8_from_u16(name);
    snprintf(buffer, sizeof buffer, "%s", text);
    free(text);
    return buffer;
}

/* Opens a document and makes it current; with cancel set its creation is cancelled instead. */
EXPORT Document *hostOpenDocument(const uint16_t *name, int cancel)
{
    if (g_documentCount == MAX_DOCUMENTS)
        return NULL;
    Document *document = calloc(1, sizeof(Document));
    snprintf(document->name, sizeof document->name, "%s", name_of(name));
    document->lockMode = 2; /* not locked */
    DOC_EVENT(createStarted, document);
    if (cancel) {
        DOC_EVENT(creationCanceled, document); /* kept, as a closed document is */
        return NULL;
    }
    g_documents[g_documentCount++] = document;
    DOC_EVENT(created, document);
    activate(document);
    return document;
}

EXPORT int hostActivateDocument(const uint16_t *name)
{
    Document *document = host_find_document(name_of(name));
    if (!document)
        return 0;
    activate(document);
    return 1;
}

/* Closes a document; when it was current, the first one left becomes current. */
EXPORT int hostCloseDocument(const uint16_t *name)
{
    Document *document = host_find_document(name_of(name));
    if (!document)
        return 0;
    DOC_EVENT(toBeDestroyed, document);
    int i = 0;
    while (g_documents[i] != document)
        i++;
    memmove(g_documents + i, g_documents + i + 1, (g_documentCount - i - 1) * sizeof(Document *));
    g_documentCount--;
    IcString fileName;
    fxw(&fileName, name);
    DOC_EVENT(destroyed, &fileName);
    fxx(&fileName);
    if (g_active == document) {
        g_active = NULL;
        if (g_documentCount > 0)
            activate(g_documents[0]);
    }
    /* The document itself is kept, so no later document gets its address while managed
     * wrappers of it may still exist. */
    return 1;
}

/* A command asks to change a document's lock mode; with veto set a reactor refuses it. */
EXPORT int hostLockDocument(const uint16_t *name, int mode, const uint16_t *command, int veto)
{
    Document *document = host_find_document(name_of(name));
    if (!document)
        return 0;
    IcString commandName;
    fxw(&commandName, command);
    int previous = document->lockMode;
    DOC_EVENT(lockModeWillChange, document, previous, mode, previous, &commandName);
    if (veto)
        DOC_EVENT(lockModeChangeVetoed, document, &commandName);
    else {
        document->lockMode = mode;
        DOC_EVENT(lockModeChanged, document, previous, mode, mode, &commandName);
    }
    fxx(&commandName);
    return !veto;
}

EXPORT void hostSetActivationEnabled(int enabled)
{
    DOC_EVENT(activationChanged, (uint8_t)(enabled != 0));
}

/* Reactors registered with the document manager, with the editor and with one document. */
EXPORT int hostReactorCount(int kind, const uint16_t *document)
{
    if (kind == 0)
        return g_docManagerReactorCount;
    if (kind == 1)
        return g_editorReactorCount;
    Document *d = host_find_document(name_of(document));
    return d ? d->reactors : -1;
}

/* ---- editor notifications ---------------------------------------------------------------- */

/* Runs a command in the current document: outcome 0 ends it, 1 cancels it, 2 fails it and 3
 * finds no such command. */
EXPORT void hostCommand(const uint16_t *name, int outcome)
{
    OdString command = { (uint16_t *)name };
    if (outcome == 3) {
        EDITOR_EVENT(unknownCommand, r_, &command);
        return;
    }
    EDITOR_EVENT(commandWillStart, r_, &command);
    if (outcome == 0)
        EDITOR_EVENT(commandEnded, r_, &command);
    else if (outcome == 1)
        EDITOR_EVENT(commandCancelled, r_, &command);
    else
        EDITOR_EVENT(commandFailed, r_, &command);
}

/* Evaluates a lisp expression: the reactors see its first line, then its end or cancel. */
EXPORT void hostLisp(const uint16_t *expression, int cancel)
{
    size_t n = 0;
    while (expression[n] && expression[n] != '\n')
        n++;
    uint16_t *firstLine = calloc(n + 1, sizeof(uint16_t));
    memcpy(firstLine, expression, n * sizeof(uint16_t));
    OdString line = { firstLine };
    EDITOR_EVENT(lispWillStart, r_, &line);
    if (cancel)
        EDITOR_EVENT(lispCancelled, r_);
    else
        EDITOR_EVENT(lispEnded, r_);
    free(firstLine);
}

EXPORT void hostSwitchLayout(const uint16_t *oldName, const uint16_t *newName)
{
    OdString from = { (uint16_t *)oldName }, to = { (uint16_t *)newName };
    EDITOR_EVENT(layoutSwitching, r_, &from, &to);
    EDITOR_EVENT(layoutSwitched, r_, &to);
}

EXPORT void hostChangeView(void) { EDITOR_EVENT(viewChanged, r_); }

EXPORT void hostChangeImpliedSelection(void) { EDITOR_EVENT(impliedSelectionChanged, r_); }

/* ---- display ----------------------------------------------------------------------------- */

EXPORT void icedUpdateDisplay(void) { host_print("[display updated]\n"); }
EXPORT int icedRegen(void *view) { (void)view; host_print("[regenerated]\n"); return 0; }
/* Every entity of the stand-in's drawings is in model space. */
static int g_paperSpace;
int host_paper_space(void) { return g_paperSpace; }
EXPORT int icedMspace(void) { g_paperSpace = 0; host_print("[model space]\n"); return 0; }
EXPORT int icedPspace(void) { g_paperSpace = 1; host_print("[paper space]\n"); return 0; }
EXPORT int icedSetCurrentView(void *view, void *viewport) { (void)viewport; host_print("[view set from record %p]\n", view); return 0; }

/* Viewports tile the screen in 100-pixel columns, numbered from 1. */
EXPORT int icedGetWinNum(int x, int y) { (void)y; return x < 0 ? 0 : x / 100 + 1; }
