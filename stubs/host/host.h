/* Stand-in for the CAD host program's native core, which is not here: the few documents, the
 * command line, the drawing, selection, drag and units that the managed layer calls into, plus
 * the control calls (host*) through which the example and the tests play the host's part.
 * Strings cross the boundary as UTF-16 (uint16_t); inside they are UTF-8. */
#ifndef LANLAZA_HOST_H
#define LANLAZA_HOST_H

#include <stdint.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))

/* Status codes, as PromptStatus has them. */
enum { RTNORM = 5100, RTNONE = 5000, RTCAN = -5002, RTERROR = -5001, RTKWORD = -5005 };

/* Result buffer types. */
enum { RTREAL = 5001, RTSHORT = 5003, RTSTR = 5005, RTENAME = 5006 };

/* A result buffer: the link, the type, then the value, aligned for a pointer. */
typedef struct sds_resbuf {
    struct sds_resbuf *rbnext;
    short restype;
    union {
        double rreal;
        double rpoint[3];
        short rint;
        uint16_t *rstring;
        int32_t rlname[2];
    } resval;
} sds_resbuf;

/* Strings of the host's and the outside library's classes: one UTF-16 buffer. */
typedef struct IcString { uint16_t *s; } IcString;
typedef struct OdString { uint16_t *s; } OdString;

/* An entity: its handle, DXF type name and layer, and two points (equal for a point). An entity
 * inside a block reference has its container's handle and block coordinates, which the
 * container's first point translates to the world's. */
typedef struct Entity {
    int64_t handle;
    char type[32];
    char layer[64];
    double p1[3], p2[3];
    int64_t container;
} Entity;

/* A document's drawing database. */
typedef struct Database {
    Entity **entities;
    int count, capacity;
} Database;

typedef struct Document {
    char name[260];
    int lockMode;
    Database db;
    int reactors;           /* document reactors registered with it */
    int64_t *previous;      /* handles of the previous selection */
    int previousCount;
} Document;

/* strings.c-like helpers (host.c) */
uint16_t *u16_from_utf8(const char *text);
char *utf8_from_u16(const uint16_t *text);
size_t u16_len(const uint16_t *text);

/* Output goes to stdout and to the log the tests read; input comes from the queue, then stdin. */
void host_print(const char *format, ...);
int host_read_line(char *line, size_t size);     /* 0 at the end of input */
Document *host_active(void);
int host_paper_space(void);
Document *host_find_document(const char *name);
Entity *host_entity(int64_t handle);
int host_layer_locked(const char *layer);
double host_pick_distance(const Entity *entity, const double point[3]);
void host_world_points(const Entity *entity, double p1[3], double p2[3]);
double host_sysvar_real(const char *name);

IcString *fxw(IcString *s, const uint16_t *text);
void host_assign(IcString *s, const char *text);
sds_resbuf *IcadNewResbuf(int type);
void fxx(IcString *s);

/* units.c: text in the current or given format to numbers and back */
int host_parse_distance(const char *text, int unit, double *value);
int host_parse_angle(const char *text, int unit, int raw, double *radians);

/* commandline.c: one answer of the command line, after icedInitGet's keywords and flags */
typedef int (*host_parser)(const char *text, void *value, void *context);
int host_input(const uint16_t *prompt, host_parser parse, void *value, void *context);
int host_ask(const uint16_t *prompt, host_parser parse, void *value, void *context);
void host_initget_reset(void);
int host_keyword_index(const char *text);   /* 1 + the keyword's index, or 0 */
int icedInitGet(int flags, const uint16_t *keywords);
int host_parse_point(const char *text, double point[3]);

#endif
