/* Stand-in for the CAD host program's core (see host.h): system variables, the registry root,
 * the plot style folder, the main window, and the conversions between numbers and text in the
 * five distance and the five angle formats. */
#include "host.h"
#include <ctype.h>
#include <dlfcn.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

/* ---- system variables -------------------------------------------------------------------- */

typedef struct Sysvar { char name[32]; short type; char text[260]; double value; } Sysvar;

static Sysvar g_sysvars[64] = {
    { "CPROFILE", RTSTR, "Default", 0 },
    { "LUNITS", RTSHORT, "", 2 },
    { "LUPREC", RTSHORT, "", 4 },
    { "AUNITS", RTSHORT, "", 0 },
    { "AUPREC", RTSHORT, "", 0 },
    { "ANGBASE", RTREAL, "", 0 },
    { "ANGDIR", RTSHORT, "", 0 },
    { "LIMCHECK", RTSHORT, "", 0 },
    { "LIMMINX", RTREAL, "", 0 },
    { "LIMMINY", RTREAL, "", 0 },
    { "LIMMAXX", RTREAL, "", 12 },
    { "LIMMAXY", RTREAL, "", 9 },
    { "PICKBOX", RTREAL, "", 0.5 },
};
static int g_sysvarCount = 13;

static Sysvar *find_sysvar(const char *name)
{
    for (int i = 0; i < g_sysvarCount; i++)
        if (strcasecmp(g_sysvars[i].name, name) == 0)
            return &g_sysvars[i];
    return NULL;
}

double host_sysvar_real(const char *name)
{
    Sysvar *v = find_sysvar(name);
    return v ? v->value : 0;
}

/* Sets a system variable from text: a number for a numeric one, or a new string variable. */
EXPORT void hostSetVar(const uint16_t *name, const uint16_t *value)
{
    char *n = utf8_from_u16(name), *text = utf8_from_u16(value);
    Sysvar *v = find_sysvar(n);
    if (!v && g_sysvarCount < 64) {
        v = &g_sysvars[g_sysvarCount++];
        snprintf(v->name, sizeof v->name, "%s", n);
        v->type = RTSTR;
    }
    if (v && v->type == RTSTR)
        snprintf(v->text, sizeof v->text, "%s", text);
    else if (v)
        v->value = atof(text);
    free(n);
    free(text);
}

/* Fills the result buffer with the variable's value; RTERROR for an unknown name. */
EXPORT int icedGetVar(const uint16_t *name, sds_resbuf *result)
{
    char *n = utf8_from_u16(name);
    Sysvar *v = find_sysvar(n);
    free(n);
    if (!v)
        return RTERROR;
    result->restype = v->type;
    if (v->type == RTSTR)
        result->resval.rstring = u16_from_utf8(v->text);
    else if (v->type == RTSHORT)
        result->resval.rint = (short)v->value;
    else
        result->resval.rreal = v->value;
    return RTNORM;
}

EXPORT sds_resbuf *IcadNewResbuf(int type)
{
    sds_resbuf *rb = calloc(1, sizeof(sds_resbuf));
    rb->restype = (short)type;
    return rb;
}

/* Frees a chain of result buffers with their strings. */
EXPORT void icutRelRb(sds_resbuf *rb)
{
    while (rb) {
        sds_resbuf *next = rb->rbnext;
        if (rb->restype == RTSTR || (rb->restype >= 0 && rb->restype <= 9))
            free(rb->resval.rstring);
        free(rb);
        rb = next;
    }
}

EXPORT const uint16_t *getRegistryICADRootL(void)
{
    static uint16_t *root;
    if (!root)
        root = u16_from_utf8("Software\\LanlaZa\\StandIn");
    return root;
}

/* The folder of plot style files: PlotStyles beside this library. */
EXPORT const uint16_t *icedGetPlotStylesPath(void)
{
    static uint16_t *folder;
    if (!folder) {
        char path[4096] = "";
        Dl_info info;
        if (dladdr((void *)icedGetPlotStylesPath, &info) && info.dli_fname && strrchr(info.dli_fname, '/'))
            snprintf(path, sizeof path, "%.*s", (int)(strrchr(info.dli_fname, '/') - info.dli_fname + 1), info.dli_fname);
        strncat(path, "PlotStyles", sizeof path - strlen(path) - 1);
        folder = u16_from_utf8(path);
    }
    return folder;
}

static int g_mainWindow;
EXPORT void *icedGetMainWindow(void) { return &g_mainWindow; }
EXPORT int SetForegroundWindow(void *window) { host_print("[foreground window %p]\n", window); return 1; }
EXPORT void *GetActiveWindow(void) { return &g_mainWindow; }

/* ---- numbers to text --------------------------------------------------------------------- */

static int current(const char *name, int value) { return value >= 0 ? value : (int)host_sysvar_real(name); }

/* A fraction of 1/2^precision, reduced: "whole n/d", "n/d" or "whole". */
static void fraction(char *out, size_t size, double value, int precision, const char *unit)
{
    int denominator = 1 << (precision > 8 ? 8 : precision);
    long whole = (long)floor(value);
    long numerator = lround((value - whole) * denominator);
    if (numerator == denominator) {
        whole++;
        numerator = 0;
    }
    while (numerator && numerator % 2 == 0) {
        numerator /= 2;
        denominator /= 2;
    }
    if (!numerator)
        snprintf(out, size, "%ld%s", whole, unit);
    else if (!whole)
        snprintf(out, size, "%ld/%d%s", numerator, denominator, unit);
    else
        snprintf(out, size, "%ld %ld/%d%s", whole, numerator, denominator, unit);
}

static void distance_text(char *out, size_t size, double value, int unit, int precision)
{
    const char *sign = value < 0 ? "-" : "";
    double v = fabs(value);
    char part[128];
    switch (unit) {
    case 1:
        snprintf(out, size, "%.*E", precision, value);
        break;
    case 3: {
        long feet = (long)(v / 12);
        snprintf(part, sizeof part, "%.*f", precision, v - feet * 12);
        if (strtod(part, NULL) >= 12) {
            feet++;
            snprintf(part, sizeof part, "%.*f", precision, 0.0);
        }
        snprintf(out, size, "%s%ld'-%s\"", sign, feet, part);
        break;
    }
    case 4: {
        long feet = (long)(v / 12);
        fraction(part, sizeof part, v - feet * 12, precision, "\"");
        if (strncmp(part, "12\"", 3) == 0) {
            feet++;
            snprintf(part, sizeof part, "0\"");
        }
        if (feet)
            snprintf(out, size, "%s%ld'-%s", sign, feet, part);
        else
            snprintf(out, size, "%s%s", sign, part);
        break;
    }
    case 5:
        fraction(part, sizeof part, v, precision, "");
        snprintf(out, size, "%s%s", sign, part);
        break;
    default:
        snprintf(out, size, "%.*f", precision, value);
    }
}

/* The angle in [0, 2 pi), where a hair below a full turn is none. */
static double normal_angle(double a)
{
    a = fmod(a, 2 * M_PI);
    a = a < 0 ? a + 2 * M_PI : a;
    return a > 2 * M_PI - 1e-10 ? 0 : a;
}

static void dms_text(char *out, size_t size, double degrees, int precision)
{
    double total = degrees * 3600;
    if (precision <= 0)
        snprintf(out, size, "%.0fd", degrees);
    else if (precision <= 2) {
        long minutes = lround(degrees * 60);
        snprintf(out, size, "%ldd%ld'", minutes / 60, minutes % 60);
    } else {
        int decimals = precision > 4 ? precision - 4 : 0;
        double scale = pow(10, decimals);
        double seconds = round(total * scale) / scale;
        long whole = (long)floor(seconds / 60 + 1e-9);
        snprintf(out, size, "%ldd%ld'%.*f\"", whole / 60, whole % 60, decimals, seconds - whole * 60);
    }
}

static void angle_text(char *out, size_t size, double radians, int unit, int precision)
{
    double degrees = radians * 180 / M_PI;
    char part[128];
    switch (unit) {
    case 1:
        dms_text(out, size, degrees, precision);
        break;
    case 2:
        snprintf(out, size, "%.*fg", precision, radians * 200 / M_PI);
        break;
    case 3:
        snprintf(out, size, "%.*fr", precision, radians);
        break;
    case 4: {
        /* A bearing: N or S, the angle off that axis, then E or W. */
        double d = degrees; /* in [0, 360): icdbAngToS hands on a normal angle */
        const char *ns = d > 180 ? "S" : "N", *ew = (d < 90 || d > 270) ? "E" : "W";
        double off = d <= 90 ? 90 - d : d <= 180 ? d - 90 : d <= 270 ? 270 - d : d - 270;
        if (fabs(off - 90) < 1e-9) {
            snprintf(out, size, "%s", ew);
            break;
        }
        if (off < 1e-9) {
            snprintf(out, size, "%s", ns);
            break;
        }
        dms_text(part, sizeof part, off, precision);
        snprintf(out, size, "%s %s %s", ns, part, ew);
        break;
    }
    default:
        snprintf(out, size, "%.*f", precision, degrees);
    }
}

static void copy_out(uint16_t *out, const char *text)
{
    uint16_t *t = u16_from_utf8(text);
    memcpy(out, t, (u16_len(t) + 1) * sizeof(uint16_t));
    free(t);
}

/* A distance in the unit (-1 LUNITS) and precision (-1 LUPREC). */
EXPORT int icRealToString(double value, int unit, int precision, IcString *out)
{
    char text[256];
    distance_text(text, sizeof text, value, current("LUNITS", unit), current("LUPREC", precision));
    host_assign(out, text);
    return 0;
}

/* An angle after the base angle and direction are applied; out holds 256 characters. */
EXPORT int icdbAngToS(double value, int unit, int precision, uint16_t *out)
{
    char text[256];
    double relative = value - host_sysvar_real("ANGBASE");
    angle_text(text, sizeof text, normal_angle(host_sysvar_real("ANGDIR") != 0 ? -relative : relative),
               current("AUNITS", unit), current("AUPREC", precision));
    copy_out(out, text);
    return RTNORM;
}

/* ---- text to numbers --------------------------------------------------------------------- */

/* "12", "12.5", "1/2", "12 1/2"; the whole text must be read. */
static int parse_number(const char *text, double *value)
{
    char *end;
    double whole = strtod(text, &end);
    if (end == text)
        return 0;
    while (*end == ' ')
        end++;
    if (*end == '/') {
        char *denominatorEnd;
        double denominator = strtod(end + 1, &denominatorEnd);
        if (denominatorEnd == end + 1 || denominator == 0 || *denominatorEnd)
            return 0;
        *value = whole / denominator;
        return 1;
    }
    if (*end && isdigit((unsigned char)*end) && !strpbrk(text, "eE.")) {
        long numerator, denominator;
        char tail;
        if (sscanf(end, "%ld/%ld%c", &numerator, &denominator, &tail) != 2 || denominator == 0)
            return 0;
        *value = whole + (whole < 0 || text[0] == '-' ? -1.0 : 1.0) * numerator / denominator;
        return 1;
    }
    if (*end)
        return 0;
    *value = whole;
    return 1;
}

int host_parse_distance(const char *text, int unit, double *value)
{
    unit = current("LUNITS", unit);
    const char *feet = strchr(text, '\'');
    if ((feet || strchr(text, '"')) && unit != 3 && unit != 4)
        return 0;
    double sign = 1, total = 0, part;
    char buffer[256];
    snprintf(buffer, sizeof buffer, "%s", text);
    char *t = buffer;
    while (*t == ' ')
        t++;
    if (*t == '-' && feet) {
        sign = -1;
        t++;
    }
    char *quote = strchr(t, '\'');
    if (quote) {
        *quote = 0;
        if (!parse_number(t, &part))
            return 0;
        total = part * 12;
        t = quote + 1;
        if (*t == '-')
            t++;
    }
    size_t n = strlen(t);
    if (n && t[n - 1] == '"')
        t[--n] = 0;
    if (n) {
        if (!parse_number(t, &part))
            return 0;
        total += part;
    } else if (!quote)
        return 0;
    *value = sign * total;
    return 1;
}

/* Degrees with d, ' and " marks: "45d30'15\"", "45d", "45.5". */
static int parse_dms(const char *text, double *degrees)
{
    double d = 0, m = 0, s = 0;
    char *end;
    d = strtod(text, &end);
    if (end == text)
        return 0;
    if (*end == 'd' || *end == 'D') {
        const char *t = end + 1;
        if (*t) {
            m = strtod(t, &end);
            if (end == t || *end != '\'')
                return 0;
            t = end + 1;
            if (*t) {
                s = strtod(t, &end);
                if (end == t || *end != '"' || end[1])
                    return 0;
            }
        }
    } else if (*end)
        return 0;
    *degrees = copysign(fabs(d) + m / 60 + s / 3600, d);
    return 1;
}

static int parse_raw_angle(const char *text, int unit, double *radians)
{
    double v;
    char buffer[256], *end;
    snprintf(buffer, sizeof buffer, "%s", text);
    size_t n = strlen(buffer);
    unit = current("AUNITS", unit);
    if (unit == 4 && n && (toupper((unsigned char)buffer[0]) == 'N' || toupper((unsigned char)buffer[0]) == 'S')) {
        int north = toupper((unsigned char)buffer[0]) == 'N';
        if (n == 1) {
            *radians = north ? M_PI / 2 : 3 * M_PI / 2;
            return 1;
        }
        int east = toupper((unsigned char)buffer[n - 1]) == 'E';
        if (!east && toupper((unsigned char)buffer[n - 1]) != 'W')
            return 0;
        buffer[n - 1] = 0;
        char *t = buffer + 1;
        while (*t == ' ')
            t++;
        for (char *e = t + strlen(t) - 1; e >= t && *e == ' '; e--)
            *e = 0;
        if (!parse_dms(t, &v))
            return 0;
        double base = north ? 90 : 270, turn = (north == east) ? -v : v;
        *radians = (base + turn) * M_PI / 180;
        return 1;
    }
    if (unit == 4 && n == 1 && (toupper((unsigned char)buffer[0]) == 'E' || toupper((unsigned char)buffer[0]) == 'W')) {
        *radians = toupper((unsigned char)buffer[0]) == 'E' ? 0 : M_PI;
        return 1;
    }
    if (unit == 2 || unit == 3) {
        char mark = unit == 2 ? 'g' : 'r';
        if (n && tolower((unsigned char)buffer[n - 1]) == mark)
            buffer[--n] = 0;
        v = strtod(buffer, &end);
        if (end == buffer || *end)
            return 0;
        *radians = unit == 2 ? v * M_PI / 200 : v;
        return 1;
    }
    if (!parse_dms(buffer, &v))
        return 0;
    *radians = v * M_PI / 180;
    return 1;
}

int host_parse_angle(const char *text, int unit, int raw, double *radians)
{
    double a;
    if (!parse_raw_angle(text, unit, &a))
        return 0;
    if (!raw)
        a = host_sysvar_real("ANGBASE") + (host_sysvar_real("ANGDIR") != 0 ? -a : a);
    *radians = a;
    return 1;
}

static int parse_exported(const uint16_t *text, int unit, double *out, int kind)
{
    char *t = utf8_from_u16(text);
    int ok = kind == 0 ? host_parse_distance(t, unit, out) : host_parse_angle(t, unit, kind == 2, out);
    free(t);
    return ok ? RTNORM : RTERROR;
}

EXPORT int icdbDisToF(const uint16_t *text, int unit, double *out) { return parse_exported(text, unit, out, 0); }
EXPORT int icdbAngToF(const uint16_t *text, int unit, double *out) { return parse_exported(text, unit, out, 1); }
EXPORT int icdbRawAngToF(const uint16_t *text, int unit, double *out) { return parse_exported(text, unit, out, 2); }

