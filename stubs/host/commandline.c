/* Stand-in for the CAD host program's core (see host.h): the command line's prompts. Each one
 * prints its prompt and reads answers until one is accepted; icedInitGet's keywords and flags
 * hold for the next prompt only. Flag bits: 0 no null, 1 no zero, 2 no negative, 3 no limits
 * check, 5 dashed line, 6 2D only, 7 arbitrary input. */
#include "host.h"
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

enum { NO_NULL = 1, NO_ZERO = 2, NO_NEGATIVE = 4, NO_LIMITS = 8, DASHED = 32, ONLY_2D = 64, ARBITRARY = 128 };

#define MAX_KEYWORDS 32

static int g_flags;
static char g_locals[MAX_KEYWORDS][64], g_globals[MAX_KEYWORDS][64];
static int g_keywordCount;
static char g_keyword[4096];

/* Keywords as "Local1 Local2 _Global1 Global2"; without globals a keyword is its own. */
EXPORT int icedInitGet(int flags, const uint16_t *keywords)
{
    char *list = keywords ? utf8_from_u16(keywords) : calloc(1, 1);
    int inGlobals = 0, globals = 0;
    g_flags = flags;
    g_keywordCount = 0;
    for (char *token = strtok(list, " "); token; token = strtok(NULL, " ")) {
        if (!inGlobals && token[0] == '_') {
            inGlobals = 1;
            if (!*++token)
                continue;
        }
        if (inGlobals && globals < MAX_KEYWORDS)
            snprintf(g_globals[globals++], 64, "%s", token);
        else if (!inGlobals && g_keywordCount < MAX_KEYWORDS)
            snprintf(g_locals[g_keywordCount++], 64, "%s", token);
    }
    for (int i = globals; i < g_keywordCount; i++)
        snprintf(g_globals[i], 64, "%s", g_locals[i]);
    free(list);
    return RTNORM;
}

/* A local keyword matches itself, and its capital letters when it has some; returns 1 + its
 * index, or 0. */
int host_keyword_index(const char *text)
{
    for (int i = 0; i < g_keywordCount; i++) {
        char abbreviation[64];
        int n = 0;
        for (const char *c = g_locals[i]; *c; c++)
            if (isupper((unsigned char)*c))
                abbreviation[n++] = *c;
        abbreviation[n] = 0;
        if (strcasecmp(text, g_locals[i]) == 0 || (n > 0 && strcasecmp(text, abbreviation) == 0)) {
            snprintf(g_keyword, sizeof g_keyword, "%s", g_globals[i]);
            return i + 1;
        }
    }
    return 0;
}

void host_initget_reset(void)
{
    g_flags = 0;
    g_keywordCount = 0;
}

/* Reads answers until one is accepted; icedInitGet's keywords and flags stay. The parser returns
 * 1 for a value, 0 for text it cannot read and -1 for a value it refused after saying why. */
int host_ask(const uint16_t *prompt, host_parser parse, void *value, void *context)
{
    char text[4096];
    char *p = utf8_from_u16(prompt);
    int flags = g_flags, status;
    for (;;) {
        host_print("%s", p);
        if (!host_read_line(text, sizeof text) || strcmp(text, "*Cancel*") == 0) {
            status = RTCAN;
            break;
        }
        if (!text[0]) {
            if (flags & NO_NULL) {
                host_print("Requires a value.\n");
                continue;
            }
            status = RTNONE;
            break;
        }
        if (host_keyword_index(text)) {
            status = RTKWORD;
            break;
        }
        int parsed = parse ? parse(text, value, context) : 0;
        if (parsed > 0) {
            status = RTNORM;
            break;
        }
        if (parsed == 0 && (flags & ARBITRARY)) {
            snprintf(g_keyword, sizeof g_keyword, "%s", text);
            status = RTKWORD;
            break;
        }
        if (parsed == 0)
            host_print(g_keywordCount ? "Invalid input or keyword.\n" : "Invalid input.\n");
    }
    free(p);
    return status;
}

/* One answer, after which icedInitGet's keywords and flags are gone. */
int host_input(const uint16_t *prompt, host_parser parse, void *value, void *context)
{
    int status = host_ask(prompt, parse, value, context);
    host_initget_reset();
    return status;
}

/* The zero and negative flags refuse a number. */
static int check_number(double value)
{
    if (value == 0 && (g_flags & NO_ZERO)) {
        host_print("Value must be nonzero.\n");
        return -1;
    }
    if (value < 0 && (g_flags & NO_NEGATIVE)) {
        host_print("Value must be positive.\n");
        return -1;
    }
    return 1;
}

/* "x,y" or "x,y,z". */
int host_parse_point(const char *text, double point[3])
{
    char tail;
    point[2] = 0;
    int n = sscanf(text, "%lf,%lf,%lf%c", &point[0], &point[1], &point[2], &tail);
    if (n == 3)
        return 1;
    if (n == 2 && !strchr(strchr(text, ',') + 1, ','))
        return 1;
    return 0;
}

static int parse_point(const char *text, void *value, void *context)
{
    (void)context;
    double *point = value;
    if (!host_parse_point(text, point))
        return 0;
    if (host_sysvar_real("LIMCHECK") != 0 && !(g_flags & NO_LIMITS) &&
        (point[0] < host_sysvar_real("LIMMINX") || point[0] > host_sysvar_real("LIMMAXX") ||
         point[1] < host_sysvar_real("LIMMINY") || point[1] > host_sysvar_real("LIMMAXY"))) {
        host_print("**Outside limits\n");
        return -1;
    }
    return 1;
}

static void rubber_band(const double *base)
{
    if (base)
        host_print("(%s line from %g,%g,%g)\n", (g_flags & DASHED) ? "dashed" : "rubber-band", base[0], base[1], base[2]);
}

static int point_input(const double *base, const uint16_t *prompt, double *result)
{
    double point[3];
    rubber_band(base);
    int status = host_input(prompt, parse_point, point, NULL);
    if (status == RTNORM)
        memcpy(result, point, sizeof point);
    return status;
}

EXPORT int icedGetPoint(const double *base, const uint16_t *prompt, double *result) { return point_input(base, prompt, result); }
EXPORT int icedGetCorner(const double *base, const uint16_t *prompt, double *result) { return point_input(base, prompt, result); }

static int parse_real(const char *text, void *value, void *context)
{
    (void)context;
    char *end;
    double v = strtod(text, &end);
    if (end == text || *end)
        return 0;
    *(double *)value = v;
    return check_number(v);
}

EXPORT int icedGetReal(const uint16_t *prompt, double *result) { return host_input(prompt, parse_real, result, NULL); }

static int parse_int(const char *text, void *value, void *context)
{
    (void)context;
    char *end;
    long v = strtol(text, &end, 10);
    if (end == text || *end || v < INT32_MIN || v > INT32_MAX)
        return 0;
    *(int32_t *)value = (int32_t)v;
    return check_number(v);
}

EXPORT int icedGetInt(const uint16_t *prompt, int32_t *result) { return host_input(prompt, parse_int, result, NULL); }

/* A second point, for a distance or angle given by two points. */
static int second_point(const double *base, double *point)
{
    uint16_t *prompt = u16_from_utf8("Specify second point: ");
    int saved = g_flags;
    g_flags = 0;
    rubber_band(base);
    int status = host_input(prompt, parse_point, point, NULL);
    g_flags = saved;
    free(prompt);
    return status;
}

typedef struct Measure { const double *base; int angle, absolute, flags; } Measure;

/* A distance in the current units, or a point whose distance from the base point it is. */
static int parse_measure(const char *text, void *value, void *context)
{
    Measure *m = context;
    double point[3], base[3], v;
    if (host_parse_point(text, point)) {
        if (m->base)
            memcpy(base, m->base, sizeof base);
        else {
            memcpy(base, point, sizeof base);
            if (second_point(base, point) != RTNORM)
                return 0;
        }
        if (m->angle) {
            v = atan2(point[1] - base[1], point[0] - base[0]);
            if (!m->absolute)
                v -= host_sysvar_real("ANGBASE");
            v = fmod(v, 2 * M_PI);
            v = v < 0 ? v + 2 * M_PI : v;
        } else {
            double dz = (m->flags & ONLY_2D) ? 0 : point[2] - base[2];
            v = sqrt((point[0] - base[0]) * (point[0] - base[0]) + (point[1] - base[1]) * (point[1] - base[1]) + dz * dz);
        }
    } else if (!(m->angle ? host_parse_angle(text, -1, !m->absolute, &v) : host_parse_distance(text, -1, &v)))
        return 0;
    *(double *)value = v;
    return check_number(v);
}

static int measure(const double *base, const uint16_t *prompt, double *result, int angle, int absolute)
{
    Measure m = { base, angle, absolute, g_flags };
    rubber_band(base);
    return host_input(prompt, parse_measure, result, &m);
}

EXPORT int icedGetDist(const double *base, const uint16_t *prompt, double *result) { return measure(base, prompt, result, 0, 0); }

/* An angle from the base angle (ANGBASE). */
EXPORT int icedGetAngle(const double *base, const uint16_t *prompt, double *result) { return measure(base, prompt, result, 1, 0); }

/* An angle from east, whatever the base angle. */
EXPORT int icedGetOrient(const double *base, const uint16_t *prompt, double *result) { return measure(base, prompt, result, 1, 1); }

/* Any text; without spaces allowed only its first word. */
static int parse_string(const char *text, void *value, void *context)
{
    char *out = value;
    int spaces = *(int *)context;
    snprintf(out, 4096, "%s", text);
    if (!spaces)
        out[strcspn(out, " ")] = 0;
    return 1;
}

EXPORT int icedGetString(int allowSpaces, IcString *prompt, IcString *result)
{
    char text[4096];
    int status = host_input(prompt->s, parse_string, text, &allowSpaces);
    if (status == RTNORM)
        host_assign(result, text);
    return status;
}

/* One of the keywords; the result is its global name, or the text when arbitrary input is allowed. */
EXPORT int icedGetKeyword(IcString *prompt, IcString *result)
{
    int status = host_input(prompt->s, NULL, NULL, NULL);
    if (status == RTKWORD) {
        host_assign(result, g_keyword);
        status = RTNORM;
    }
    return status;
}

/* The keyword, or the arbitrary text, that made the last prompt answer RTKWORD. */
EXPORT int icedGetInput(IcString *result)
{
    host_assign(result, g_keyword);
    return RTNORM;
}

/* Prints a message on the command line. */
EXPORT int icedPrompt(const uint16_t *message)
{
    char *m = utf8_from_u16(message);
    host_print("%s\n", m);
    free(m);
    return RTNORM;
}

