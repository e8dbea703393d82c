/* Stand-in for the CAD host program's core (see host.h): dragging a jig. Each answer line is
 * one sample: a line starting with "~" is a move, sampled and drawn while the drag goes on; any
 * other answer is the final one, which ends the drag after its update or draw. The jig's
 * acquire calls, made from its sampler, read the sample. A project-owned jig starts with its
 * callback table. */
#include "host.h"
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

enum { kNormal = 0, kCancel = -1, kNoChange = -2, kNull = -4 };

/* The slots of an IcMgEntityJig's and of an IcMgDrawJig's callback table, in this order. */
typedef struct EntityJigTable {
    int (*sampler)(void *);
    uint8_t (*update)(void *);
} EntityJigTable;

typedef struct DrawJigTable {
    int (*sampler)(void *);
    uint8_t (*worldDraw)(void *, void *);
    void (*viewportDraw)(void *, void *);
} DrawJigTable;

/* The acquire settings the jig's prompts hand over, and the state of the drag. */
static struct {
    char *prompt, *keywords;
    int controls;
    int lineRead, final, status;
    double last[3];
    char lastText[4096];
    int haveLast;
} g_drag;

static char g_worldDraw;

EXPORT void gbg(void *jig, const uint16_t *prompt) { (void)jig; free(g_drag.prompt); g_drag.prompt = utf8_from_u16(prompt); }
EXPORT void gbh(void *jig, const uint16_t *keywords) { (void)jig; free(g_drag.keywords); g_drag.keywords = utf8_from_u16(keywords); }
EXPORT void fxf(void *jig, int cursor) { (void)jig; (void)cursor; }
EXPORT void fxg(void *jig, int controls) { (void)jig; g_drag.controls = controls; }
EXPORT void gbf(void *jig, uint8_t rubberBand, int color) { (void)jig; (void)rubberBand; (void)color; }
EXPORT void odrxFree(void *p) { free(p); }

typedef int (*sample_parser)(const char *text, double *value, const double *base);

/* Reads the sample for one acquire: a move, or the final answer; refused text is asked again. */
static int acquire(sample_parser parse, double *value, const double *base, char *text, size_t size)
{
    uint16_t *keywords = u16_from_utf8(g_drag.keywords ? g_drag.keywords : "");
    char line[4096];
    int status;
    for (;;) {
        icedInitGet(0, keywords);
        host_print("%s", g_drag.prompt ? g_drag.prompt : "");
        if (!host_read_line(line, sizeof line) || strcmp(line, "*Cancel*") == 0) {
            status = kCancel;
            g_drag.final = 1;
            break;
        }
        int move = line[0] == '~';
        const char *answer = move ? line + 1 : line;
        g_drag.final = !move;
        if (!*answer) {
            if (move || !(g_drag.controls & 2)) {
                host_print("Requires a value.\n");
                continue;
            }
            status = kNull;
            break;
        }
        int keyword = host_keyword_index(answer);
        if (keyword > 0 && !move) {
            status = keyword;
            break;
        }
        if (!parse(answer, value, base)) {
            host_print("Invalid input.\n");
            continue;
        }
        snprintf(text, size, "%s", answer);
        int same = g_drag.haveLast && memcmp(g_drag.last, value, sizeof g_drag.last) == 0 && strcmp(g_drag.lastText, text) == 0;
        memcpy(g_drag.last, value, sizeof g_drag.last);
        snprintf(g_drag.lastText, sizeof g_drag.lastText, "%s", text);
        g_drag.haveLast = 1;
        status = move && same ? kNoChange : kNormal;
        break;
    }
    host_initget_reset();
    free(keywords);
    g_drag.lineRead = 1;
    g_drag.status = status;
    return status;
}

static int parse_point(const char *text, double *value, const double *base)
{
    (void)base;
    return host_parse_point(text, value);
}

/* A distance or angle: typed in the current units, or shown by a point from the base point. */
static int parse_measure(const char *text, double *value, const double *base, int angle)
{
    double point[3], from[3] = { 0, 0, 0 };
    if (base)
        memcpy(from, base, sizeof from);
    value[1] = value[2] = 0;
    if (host_parse_point(text, point)) {
        double dx = point[0] - from[0], dy = point[1] - from[1], dz = point[2] - from[2];
        value[0] = angle ? fmod(atan2(dy, dx) + 2 * M_PI, 2 * M_PI) : sqrt(dx * dx + dy * dy + dz * dz);
        return 1;
    }
    return angle ? host_parse_angle(text, -1, 1, value) : host_parse_distance(text, -1, value);
}

static int parse_distance(const char *text, double *value, const double *base) { return parse_measure(text, value, base, 0); }
static int parse_angle(const char *text, double *value, const double *base) { return parse_measure(text, value, base, 1); }

static int parse_text(const char *text, double *value, const double *base)
{
    (void)text, (void)base;
    value[0] = value[1] = value[2] = 0;
    return 1;
}

/* acquirePoint(point, base point) */
EXPORT int gbe(void *jig, double *point, const double *base)
{
    (void)jig;
    char text[4096];
    double value[3];
    int status = acquire(parse_point, value, base, text, sizeof text);
    if (status == kNormal || status == kNoChange)
        memcpy(point, value, sizeof value);
    return status;
}

/* acquireAngle(angle, base point) and acquireDist(distance, base point) */
static int acquire_measure(double *result, const double *base, sample_parser parse)
{
    char text[4096];
    double value[3];
    int status = acquire(parse, value, base, text, sizeof text);
    if (status == kNormal || status == kNoChange)
        *result = value[0];
    return status;
}

EXPORT int gbc(void *jig, double *angle, const double *base) { (void)jig; return acquire_measure(angle, base, parse_angle); }
EXPORT int gbd(void *jig, double *distance, const double *base) { (void)jig; return acquire_measure(distance, base, parse_distance); }

/* acquireString(text) */
EXPORT int gbb(void *jig, IcString *result)
{
    (void)jig;
    char text[4096];
    double value[3];
    int status = acquire(parse_text, value, NULL, text, sizeof text);
    if (status == kNormal || status == kNoChange)
        host_assign(result, text);
    return status;
}

/* Drags the jig: samples until the final answer; an entity jig is updated and a draw jig drawn
 * after each sample that changed. The status is the final acquire's, or kCancel when the sampler
 * cancelled. */
EXPORT int icEdJigDrag(void *jig, uint8_t drawJig)
{
    const EntityJigTable *entityTable = *(const EntityJigTable **)jig;
    const DrawJigTable *drawTable = *(const DrawJigTable **)jig;
    memset(&g_drag.last, 0, sizeof g_drag.last);
    g_drag.haveLast = 0;
    g_drag.status = kNormal;
    for (;;) {
        g_drag.lineRead = 0;
        g_drag.final = 0;
        int sampled = drawJig ? drawTable->sampler(jig) : entityTable->sampler(jig);
        if (!g_drag.lineRead) {
            char line[4096];
            g_drag.final = !host_read_line(line, sizeof line) || line[0] != '~';
        }
        if (sampled == kCancel)
            return kCancel;
        if (sampled == kNormal) {
            if (drawJig)
                drawTable->worldDraw(jig, &g_worldDraw);
            else
                entityTable->update(jig);
        }
        if (g_drag.final)
            return g_drag.status;
    }
}

/* The host's entity, which an Entity wrapper holds, and a move of it to a point. */
EXPORT Entity *hostEntityPointer(int64_t handle) { return host_entity(handle); }

EXPORT void hostMoveEntity(Entity *entity, double x, double y, double z)
{
    double offset[3] = { x - entity->p1[0], y - entity->p1[1], z - entity->p1[2] };
    for (int i = 0; i < 3; i++) {
        entity->p1[i] += offset[i];
        entity->p2[i] += offset[i];
    }
}

/* Where an entity is: its first point. */
EXPORT void hostEntityPoint(Entity *entity, double *point) { memcpy(point, entity->p1, sizeof entity->p1); }
