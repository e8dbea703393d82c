/* Stand-in for the CAD host program's core (see host.h): selection sets. A selection picks the
 * current document's entities (not those inside block references) by a point, a window, a
 * crossing window, a window or crossing polygon, a fence, all of them or the previous
 * selection, keeping those the filter's type (group 0) and layer (group 8) match. A set keeps
 * one item per entity a mode selected, duplicates included, until it is freed by name. */
#include "host.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Selection methods, as IcEdSelectionSetResultInterface::SelectionSetMethodStatus numbers them. */
enum { M_PICK = 0, M_PREVIOUS = 2, M_WINDOW = 3, M_ALL = 4, M_WPOLYGON = 5, M_CROSSING = 6, M_CPOLYGON = 8, M_FENCE = 12 };

/* IcEdSelectionSetRequest's request mode bits, locked layer and sub-entity modes. */
enum { SINGLE_ONLY = 1, SINGLE_PICK_IN_SPACE = 2, REJECT_NON_CURRENT_SPACE = 8,
       REJECT_PAPERSPACE_VIEWPORT = 16, EVERYTHING_IN_APERTURE = 32 };

#define MAX_POINTS 64

typedef struct Item { int64_t handle; int method, pointCount; double points[MAX_POINTS][3]; } Item;

typedef struct SelSet {
    int32_t name;
    Item *items;
    int count, capacity;
    struct SelSet *next;
} SelSet;

typedef struct Request {
    int mode, rejectLocked;
    char *add, *remove;
    sds_resbuf *filter;
    SelSet *result;
} Request;

/* What one answer of an interactive selection, or a programmatic one, asks for. */
typedef struct Query {
    int method, pointCount, remove;
    double points[MAX_POINTS][3];
} Query;

static SelSet *g_sets;
static int32_t g_lastName;

static SelSet *new_set(void)
{
    SelSet *set = calloc(1, sizeof(SelSet));
    set->name = ++g_lastName;
    set->next = g_sets;
    g_sets = set;
    return set;
}

static void add_item(SelSet *set, int64_t handle, int method, double (*points)[3], int pointCount)
{
    if (set->count == set->capacity) {
        set->capacity = set->capacity ? set->capacity * 2 : 8;
        set->items = realloc(set->items, set->capacity * sizeof(Item));
    }
    Item *item = &set->items[set->count++];
    item->handle = handle;
    item->method = method;
    item->pointCount = pointCount < MAX_POINTS ? pointCount : MAX_POINTS;
    memcpy(item->points, points, item->pointCount * sizeof(double[3]));
}

static void remove_handle(SelSet *set, int64_t handle)
{
    for (int i = set->count - 1; i >= 0; i--)
        if (set->items[i].handle == handle) {
            memmove(set->items + i, set->items + i + 1, (set->count - i - 1) * sizeof(Item));
            set->count--;
        }
}

/* ---- geometry ---------------------------------------------------------------------------- */

static int inside_polygon(const double *p, double (*polygon)[3], int n)
{
    int inside = 0;
    for (int i = 0, j = n - 1; i < n; j = i++)
        if ((polygon[i][1] > p[1]) != (polygon[j][1] > p[1]) &&
            p[0] < (polygon[j][0] - polygon[i][0]) * (p[1] - polygon[i][1]) / (polygon[j][1] - polygon[i][1]) + polygon[i][0])
            inside = !inside;
    return inside;
}

/* Where segments ab and cd cross, in the plan. */
static int crossing(const double *a, const double *b, const double *c, const double *d, double *at)
{
    double rx = b[0] - a[0], ry = b[1] - a[1], sx = d[0] - c[0], sy = d[1] - c[1];
    double denominator = rx * sy - ry * sx;
    if (fabs(denominator) < 1e-12)
        return 0;
    double t = ((c[0] - a[0]) * sy - (c[1] - a[1]) * sx) / denominator;
    double u = ((c[0] - a[0]) * ry - (c[1] - a[1]) * rx) / denominator;
    if (t < 0 || t > 1 || u < 0 || u > 1)
        return 0;
    at[0] = a[0] + t * rx, at[1] = a[1] + t * ry, at[2] = a[2] + t * (b[2] - a[2]);
    return 1;
}

/* The window of two corners as a polygon. */
static void window_polygon(Query *q)
{
    double x1 = fmin(q->points[0][0], q->points[1][0]), x2 = fmax(q->points[0][0], q->points[1][0]);
    double y1 = fmin(q->points[0][1], q->points[1][1]), y2 = fmax(q->points[0][1], q->points[1][1]);
    double corners[4][3] = { { x1, y1, 0 }, { x2, y1, 0 }, { x2, y2, 0 }, { x1, y2, 0 } };
    memcpy(q->points, corners, sizeof corners);
    q->pointCount = 4;
}

/* Does the query select the entity, and where does a fence cross it. */
static int selects(const Query *q, const Entity *e, double (*at)[3], int *atCount)
{
    double a[3], b[3], p[3];
    host_world_points(e, a, b);
    int n = q->pointCount, edges = q->method == M_FENCE ? n - 1 : n;
    int inA = n >= 3 && inside_polygon(a, (double (*)[3])q->points, n), inB = n >= 3 && inside_polygon(b, (double (*)[3])q->points, n);
    *atCount = 0;
    for (int i = 0; i < edges; i++)
        if (crossing(a, b, q->points[i], q->points[(i + 1) % n], p) && *atCount < MAX_POINTS)
            memcpy(at[(*atCount)++], p, sizeof p);
    switch (q->method) {
    case M_WINDOW:
    case M_WPOLYGON:
        return inA && inB;
    case M_CROSSING:
    case M_CPOLYGON:
        return inA || inB || *atCount > 0;
    case M_FENCE:
        return *atCount > 0;
    default:
        return 1;
    }
}

/* ---- selecting --------------------------------------------------------------------------- */

static int filter_matches(const sds_resbuf *filter, const Entity *e)
{
    for (const sds_resbuf *rb = filter; rb; rb = rb->rbnext) {
        if (rb->restype != 0 && rb->restype != 8)
            continue;
        char *value = utf8_from_u16(rb->resval.rstring);
        int match = strcasecmp(value, rb->restype == 0 ? e->type : e->layer) == 0;
        free(value);
        if (!match)
            return 0;
    }
    return 1;
}

static int eligible(const Entity *e, const Request *r, const sds_resbuf *filter)
{
    if (e->container || !filter_matches(filter, e))
        return 0;
    if (r && r->rejectLocked && host_layer_locked(e->layer))
        return 0;
    if (r && (r->mode & REJECT_NON_CURRENT_SPACE) && host_paper_space())
        return 0;
    if (r && (r->mode & REJECT_PAPERSPACE_VIEWPORT) && strcasecmp(e->type, "VIEWPORT") == 0)
        return 0;
    return 1;
}

/* Adds to the set, or removes from it, what the query selects; returns how many. */
static int run(Query *q, SelSet *set, const Request *r, const sds_resbuf *filter)
{
    Document *document = host_active();
    double at[MAX_POINTS][3];
    int atCount = 0, found = 0;
    if (!document)
        return 0;
    if (q->method == M_PREVIOUS) {
        for (int i = 0; i < document->previousCount; i++) {
            Entity *e = host_entity(document->previous[i]);
            if (e && eligible(e, r, filter)) {
                if (q->remove)
                    remove_handle(set, e->handle);
                else
                    add_item(set, e->handle, M_PREVIOUS, NULL, 0);
                found++;
            }
        }
        return found;
    }
    if (q->method == M_WINDOW || q->method == M_CROSSING)
        window_polygon(q);
    Entity *nearest = NULL;
    double nearestDistance = 0;
    for (int i = 0; i < document->db.count; i++) {
        Entity *e = document->db.entities[i];
        if (!eligible(e, r, filter))
            continue;
        if (q->method == M_PICK) {
            double d = host_pick_distance(e, q->points[0]);
            if (d > host_sysvar_real("PICKBOX"))
                continue;
            if (!(r && (r->mode & EVERYTHING_IN_APERTURE))) {
                if (!nearest || d < nearestDistance) {
                    nearest = e;
                    nearestDistance = d;
                }
                continue;
            }
        } else if (!selects(q, e, at, &atCount))
            continue;
        found++;
        if (q->remove)
            remove_handle(set, e->handle);
        else if (q->method == M_FENCE)
            add_item(set, e->handle, q->method, at, atCount);
        else
            add_item(set, e->handle, q->method, q->points, q->method == M_ALL ? 0 : q->method == M_PICK ? 1 : q->pointCount);
    }
    if (nearest) {
        found++;
        if (q->remove)
            remove_handle(set, nearest->handle);
        else
            add_item(set, nearest->handle, M_PICK, q->points, 1);
    }
    return found;
}

static void remember(SelSet *set)
{
    Document *document = host_active();
    if (!document)
        return;
    document->previous = realloc(document->previous, (set->count + 1) * sizeof(int64_t));
    document->previousCount = 0;
    for (int i = 0; i < set->count; i++) {
        int seen = 0;
        for (int j = 0; j < document->previousCount; j++)
            seen |= document->previous[j] == set->items[i].handle;
        if (!seen)
            document->previous[document->previousCount++] = set->items[i].handle;
    }
}

/* One answer of an interactive selection: "x,y", "W p1 p2", "C p1 p2", "WP p1 p2 p3...",
 * "CP ...", "F p1 p2...", "ALL", "P", "R" (remove from now on) or "A" (add again). */
static int parse_query(const char *text, void *value, void *context)
{
    (void)context;
    Query *q = value;
    char buffer[4096], *word, *save;
    static const struct { const char *word; int method, minimum; } modes[] = {
        { "W", M_WINDOW, 2 }, { "C", M_CROSSING, 2 }, { "WP", M_WPOLYGON, 3 }, { "CP", M_CPOLYGON, 3 },
        { "F", M_FENCE, 2 }, { "ALL", M_ALL, 0 }, { "P", M_PREVIOUS, 0 } };
    snprintf(buffer, sizeof buffer, "%s", text);
    q->pointCount = 0;
    if (host_parse_point(buffer, q->points[0])) {
        q->method = M_PICK;
        q->pointCount = 1;
        return 1;
    }
    word = strtok_r(buffer, " ", &save);
    if (!word)
        return 0;
    if (strcasecmp(word, "R") == 0 || strcasecmp(word, "A") == 0) {
        q->remove = strcasecmp(word, "R") == 0;
        q->method = -1;
        return 1;
    }
    for (size_t m = 0; m < sizeof modes / sizeof modes[0]; m++) {
        if (strcasecmp(word, modes[m].word) != 0)
            continue;
        q->method = modes[m].method;
        while ((word = strtok_r(NULL, " ", &save)) && q->pointCount < MAX_POINTS)
            if (!host_parse_point(word, q->points[q->pointCount++]))
                return 0;
        return q->pointCount >= modes[m].minimum && (q->method != M_WINDOW && q->method != M_CROSSING ? 1 : q->pointCount == 2);
    }
    return 0;
}

/* ---- the request ------------------------------------------------------------------------- */

static sds_resbuf *copy_chain(const sds_resbuf *rb)
{
    sds_resbuf *head = NULL, **tail = &head;
    for (; rb; rb = rb->rbnext) {
        sds_resbuf *copy = IcadNewResbuf(rb->restype);
        copy->resval = rb->resval;
        if (rb->restype == RTSTR || (rb->restype >= 0 && rb->restype <= 9)) {
            size_t n = u16_len(rb->resval.rstring) + 1;
            copy->resval.rstring = malloc(n * sizeof(uint16_t));
            memcpy(copy->resval.rstring, rb->resval.rstring, n * sizeof(uint16_t));
        }
        *tail = copy;
        tail = &copy->rbnext;
    }
    return head;
}

void icutRelRb(sds_resbuf *rb);

/* The request lives behind the one pointer of its storage. */
EXPORT void **gca(void **storage) { *storage = calloc(1, sizeof(Request)); return storage; }

EXPORT void gbz(void **storage)
{
    Request *r = *storage;
    icutRelRb(r->filter);
    free(r->add);
    free(r->remove);
    free(r);
    *storage = NULL;
}

/* The filter, a result buffer chain, behind the one pointer of its smart pointer. */
EXPORT void gbo(void **storage, sds_resbuf **filter) { Request *r = *storage; r->filter = copy_chain(*filter); }
EXPORT void gbp(void **storage, IcString *message) { Request *r = *storage; r->add = utf8_from_u16(message->s); }
EXPORT void gbq(void **storage, IcString *message) { Request *r = *storage; r->remove = utf8_from_u16(message->s); }
EXPORT void gbt(void **storage, int mode) { ((Request *)*storage)->mode = mode; }
EXPORT void gbu(void **storage, int rejectLocked) { ((Request *)*storage)->rejectLocked = rejectLocked; }
EXPORT void gby(void **storage, int subentities) { (void)storage; (void)subentities; }

/* Runs an interactive selection: one mode a line until an empty line. */
EXPORT int gbs(void **storage, void *context)
{
    (void)context;
    Request *r = *storage;
    SelSet *set = new_set();
    Query q = { 0 };
    int status;
    char prompt[600];
    for (;;) {
        snprintf(prompt, sizeof prompt, "%s: ", q.remove ? (r->remove && *r->remove ? r->remove : "Remove objects")
                                                         : (r->add && *r->add ? r->add : "Select objects"));
        uint16_t *p = u16_from_utf8(prompt);
        status = host_ask(p, parse_query, &q, NULL);
        free(p);
        if (status != RTNORM) {
            if (status == RTNONE)
                status = RTNORM;
            break;
        }
        if (q.method < 0)
            continue;
        int found = run(&q, set, r, r->filter);
        host_print(q.remove ? "%d removed, %d total\n" : "%d found, %d total\n", found, set->count);
        if ((found > 0 && (r->mode & SINGLE_ONLY)) || (found == 0 && q.method == M_PICK && (r->mode & SINGLE_PICK_IN_SPACE)))
            break;
    }
    host_initget_reset();
    if (status == RTNORM)
        remember(set);
    r->result = set;
    return status;
}

EXPORT SelSet *gbr(void **storage) { return ((Request *)*storage)->result; }

/* A selection without prompting: mode "W" or "C" with two points, "WP", "CP" or "F" with a
 * result buffer chain of points, "X" for all and "P" for the previous selection. The set goes
 * into the smart pointer's storage. */
EXPORT int IcadSSGet(const uint16_t *mode, const uint16_t *unused, void *pointOrChain, void *secondPoint, sds_resbuf *filter, SelSet **result,
                     uint8_t forceSubentities, uint8_t b7, uint8_t b8, uint8_t b9, uint8_t *b10, uint8_t b11, uint8_t b12, uint8_t b13)
{
    (void)unused, (void)forceSubentities, (void)b7, (void)b8, (void)b9, (void)b10, (void)b11, (void)b12, (void)b13;
    char *m = utf8_from_u16(mode);
    Query q = { 0 };
    int known = 1;
    if (strcmp(m, "W") == 0 || strcmp(m, "C") == 0) {
        q.method = m[0] == 'W' ? M_WINDOW : M_CROSSING;
        memcpy(q.points[0], pointOrChain, sizeof q.points[0]);
        memcpy(q.points[1], secondPoint, sizeof q.points[1]);
        q.pointCount = 2;
    } else if (strcmp(m, "WP") == 0 || strcmp(m, "CP") == 0 || strcmp(m, "F") == 0) {
        q.method = m[0] == 'W' ? M_WPOLYGON : m[0] == 'C' ? M_CPOLYGON : M_FENCE;
        for (sds_resbuf *rb = pointOrChain; rb && q.pointCount < MAX_POINTS; rb = rb->rbnext)
            memcpy(q.points[q.pointCount++], rb->resval.rpoint, sizeof q.points[0]);
    } else if (strcmp(m, "X") == 0)
        q.method = M_ALL;
    else if (strcmp(m, "P") == 0)
        q.method = M_PREVIOUS;
    else
        known = 0;
    free(m);
    if (!known)
        return RTERROR;
    SelSet *set = new_set();
    run(&q, set, NULL, filter);
    remember(set);
    *result = set;
    return RTNORM;
}

/* ---- the result interface ---------------------------------------------------------------- */

EXPORT int icssLength(SelSet *set) { return set->count; }
EXPORT void icssObjectId(SelSet *set, int i, int64_t *id) { *id = set->items[i].handle; }
EXPORT int icssMethod(SelSet *set, int i) { return set->items[i].method; }

/* The stand-in's entities have no sub-entities, so their graphics marker is 0. */
EXPORT intptr_t icssGsMarker(SelSet *set, int i) { (void)set, (void)i; return 0; }

/* The item's pick point, window or polygon corners or fence crossings, and the direction the
 * plan view looks along. */
EXPORT int icssPoints(SelSet *set, int i, double *points, int max, double *direction)
{
    Item *item = &set->items[i];
    int n = item->pointCount < max ? item->pointCount : max;
    memcpy(points, item->points, n * sizeof(double[3]));
    direction[0] = 0, direction[1] = 0, direction[2] = 1;
    return n;
}

EXPORT void icssName(SelSet *set, int32_t *name) { name[0] = set->name, name[1] = 0; }

EXPORT int icedSSFree(const int32_t *name)
{
    for (SelSet **p = &g_sets; *p; p = &(*p)->next)
        if ((*p)->name == name[0]) {
            SelSet *set = *p;
            *p = set->next;
            free(set->items);
            free(set);
            return RTNORM;
        }
    return RTERROR;
}

/* How many selection sets are not freed yet. */
EXPORT int hostSelectionSetCount(void)
{
    int n = 0;
    for (SelSet *set = g_sets; set; set = set->next)
        n++;
    return n;
}
