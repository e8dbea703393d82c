/* Stand-in for the CAD host program's core (see host.h): each document's drawing, its layers,
 * and picking entities on the command line. */
#include "host.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int64_t g_lastHandle;
static char g_lockedLayers[64][64];
static int g_lockedCount;

Entity *host_entity(int64_t handle)
{
    Document *document = host_active();
    for (int i = 0; document && i < document->db.count; i++)
        if (document->db.entities[i]->handle == handle)
            return document->db.entities[i];
    return NULL;
}

int host_layer_locked(const char *layer)
{
    for (int i = 0; i < g_lockedCount; i++)
        if (strcasecmp(g_lockedLayers[i], layer) == 0)
            return 1;
    return 0;
}

/* Adds an entity to the current document's drawing, inside the container when it is not zero;
 * returns its handle. */
EXPORT int64_t hostAddEntity(const uint16_t *type, const uint16_t *layer, double x1, double y1, double x2, double y2, int64_t container)
{
    Document *document = host_active();
    if (!document)
        return 0;
    Database *db = &document->db;
    if (db->count == db->capacity) {
        db->capacity = db->capacity ? db->capacity * 2 : 16;
        db->entities = realloc(db->entities, db->capacity * sizeof(Entity *));
    }
    Entity *e = calloc(1, sizeof(Entity));
    char *t = utf8_from_u16(type), *l = utf8_from_u16(layer);
    e->handle = ++g_lastHandle;
    snprintf(e->type, sizeof e->type, "%s", t);
    snprintf(e->layer, sizeof e->layer, "%s", l);
    free(t);
    free(l);
    e->p1[0] = x1, e->p1[1] = y1, e->p2[0] = x2, e->p2[1] = y2;
    e->container = container;
    db->entities[db->count++] = e;
    return e->handle;
}

EXPORT void hostLockLayer(const uint16_t *layer, int locked)
{
    char *l = utf8_from_u16(layer);
    for (int i = 0; i < g_lockedCount; i++)
        if (strcasecmp(g_lockedLayers[i], l) == 0) {
            memmove(g_lockedLayers[i], g_lockedLayers[i + 1], (size_t)(g_lockedCount - i - 1) * 64);
            g_lockedCount--;
            break;
        }
    if (locked && g_lockedCount < 64)
        snprintf(g_lockedLayers[g_lockedCount++], 64, "%s", l);
    free(l);
}

EXPORT int icdbLayerLocked(const uint16_t *layer)
{
    char *l = utf8_from_u16(layer);
    int locked = host_layer_locked(l);
    free(l);
    return locked;
}

/* The entity's points in world coordinates. */
void host_world_points(const Entity *entity, double p1[3], double p2[3])
{
    const Entity *container = entity->container ? host_entity(entity->container) : NULL;
    for (int i = 0; i < 3; i++) {
        double offset = container ? container->p1[i] : 0;
        p1[i] = entity->p1[i] + offset;
        p2[i] = entity->p2[i] + offset;
    }
}

/* The distance in the plan from the point to the entity's segment. */
double host_pick_distance(const Entity *entity, const double point[3])
{
    double a[3], b[3];
    host_world_points(entity, a, b);
    double dx = b[0] - a[0], dy = b[1] - a[1], length = dx * dx + dy * dy;
    double t = length > 0 ? ((point[0] - a[0]) * dx + (point[1] - a[1]) * dy) / length : 0;
    t = t < 0 ? 0 : t > 1 ? 1 : t;
    double x = a[0] + t * dx - point[0], y = a[1] + t * dy - point[1];
    return sqrt(x * x + y * y);
}

/* The entity nearest to the point within the pick box; a block reference is near where one of
 * its entities is. With nested set, an entity inside a block reference itself. */
static Entity *pick(const double point[3], int nested)
{
    Document *document = host_active();
    Entity *best = NULL;
    double bestDistance = host_sysvar_real("PICKBOX");
    for (int i = 0; document && i < document->db.count; i++) {
        Entity *e = document->db.entities[i];
        if (!nested && strcmp(e->type, "INSERT") == 0)
            continue;
        double d = host_pick_distance(e, point);
        Entity *picked = nested || !e->container ? e : host_entity(e->container);
        if (d <= bestDistance && picked) {
            best = picked;
            bestDistance = d;
        }
    }
    return best;
}

typedef struct Pick { Entity *entity; double point[3]; int nested; } Pick;

static int parse_pick(const char *text, void *value, void *context)
{
    (void)context;
    Pick *p = value;
    if (!host_parse_point(text, p->point))
        return 0;
    p->entity = pick(p->point, p->nested);
    if (!p->entity) {
        host_print("Nothing found.\n");
        return -1;
    }
    return 1;
}

/* Picks an entity by a point: its id and the point picked. */
EXPORT int icedEntSel(const uint16_t *prompt, int64_t *id, double *point, void *filter)
{
    (void)filter;
    Pick p = { NULL, { 0, 0, 0 }, 0 };
    int status = host_input(prompt, parse_pick, &p, NULL);
    if (status == RTNORM) {
        *id = p.entity->handle;
        memcpy(point, p.point, sizeof p.point);
    }
    return status;
}

static sds_resbuf *resbuf(sds_resbuf ***tail, short type)
{
    sds_resbuf *rb = IcadNewResbuf(type);
    **tail = rb;
    *tail = &rb->rbnext;
    return rb;
}

/* Picks an entity at any depth, by the given point when pickFlag is set: its name, the point,
 * the transform of its container (row by row, the identity when it has none) and the chain of
 * its containers. */
EXPORT int icedNEntSelP(const uint16_t *prompt, int32_t *name, double *point, int pickFlag, double *transform, sds_resbuf **containers)
{
    Pick p = { NULL, { 0, 0, 0 }, 1 };
    int status;
    if (pickFlag) {
        memcpy(p.point, point, sizeof p.point);
        p.entity = pick(p.point, 1);
        status = p.entity ? RTNORM : RTERROR;
    } else
        status = host_input(prompt, parse_pick, &p, NULL);
    if (status != RTNORM)
        return status;
    memcpy(point, p.point, sizeof p.point);
    name[0] = (int32_t)p.entity->handle;
    name[1] = (int32_t)(p.entity->handle >> 32);
    Entity *container = p.entity->container ? host_entity(p.entity->container) : NULL;
    for (int i = 0; i < 16; i++)
        transform[i] = i % 5 == 0 ? 1 : 0;
    *containers = NULL;
    if (container) {
        transform[3] = container->p1[0], transform[7] = container->p1[1], transform[11] = container->p1[2];
        sds_resbuf **tail = containers;
        sds_resbuf *rb = resbuf(&tail, RTENAME);
        rb->resval.rlname[0] = (int32_t)container->handle;
        rb->resval.rlname[1] = (int32_t)(container->handle >> 32);
    }
    return RTNORM;
}

EXPORT int icdbGetSdsName(int32_t *name, const int64_t *id)
{
    name[0] = (int32_t)*id;
    name[1] = (int32_t)(*id >> 32);
    return 0;
}

EXPORT int icdbGetObjectId(int64_t *id, const int32_t *name)
{
    *id = (int64_t)(((uint64_t)(uint32_t)name[1] << 32) | (uint32_t)name[0]);
    return 0;
}

/* The entity's data: (-1 name) (0 type) (5 handle) (8 layer) (10 first point) (11 second point). */
EXPORT sds_resbuf *icdbEntGet(const int32_t *name)
{
    int64_t handle;
    icdbGetObjectId(&handle, name);
    Entity *e = host_entity(handle);
    if (!e)
        return NULL;
    char text[32];
    sds_resbuf *head = NULL, **tail = &head, *rb;
    rb = resbuf(&tail, -1);
    rb->resval.rlname[0] = name[0], rb->resval.rlname[1] = name[1];
    resbuf(&tail, 0)->resval.rstring = u16_from_utf8(e->type);
    snprintf(text, sizeof text, "%llX", (unsigned long long)e->handle);
    resbuf(&tail, 5)->resval.rstring = u16_from_utf8(text);
    resbuf(&tail, 8)->resval.rstring = u16_from_utf8(e->layer);
    memcpy(resbuf(&tail, 10)->resval.rpoint, e->p1, sizeof e->p1);
    memcpy(resbuf(&tail, 11)->resval.rpoint, e->p2, sizeof e->p2);
    return head;
}
