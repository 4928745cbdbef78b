/* Stand-in for Windows' Gdi32.dll, used under Mono on Linux: CreateRoundRectRgn returns a libgdiplus GpRegion*, which is what Mono's Region.FromHrgn expects (it copies it); DeleteObject frees such a region. */
#include <stddef.h>
#include <stdint.h>
#include <dlfcn.h>

typedef struct { float x, y, w, h; } RectF;
typedef struct { uint32_t version; void *debugCallback; int noThread, noCodecs; } StartupInput;

static int (*pCreatePath)(int fillMode, void **path);
static int (*pAddPathArc)(void *path, float x, float y, float w, float h, float start, float sweep);
static int (*pClosePathFigure)(void *path);
static int (*pCreateRegionPath)(void *path, void **region);
static int (*pDeletePath)(void *path);
static int (*pCreateRegionRect)(const RectF *rect, void **region);
static int (*pDeleteRegion)(void *region);
static int (*pStartup)(uintptr_t *token, const StartupInput *in, void *out);

static int load_gdiplus(void)
{
    static int loaded;
    void *h;

    if (loaded)
        return loaded > 0;
    loaded = -1;
    h = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (h == NULL)
        h = dlopen("libgdiplus.so", RTLD_NOW);
    if (h == NULL)
        return 0;
    *(void **)&pCreatePath = dlsym(h, "GdipCreatePath");
    *(void **)&pAddPathArc = dlsym(h, "GdipAddPathArc");
    *(void **)&pClosePathFigure = dlsym(h, "GdipClosePathFigure");
    *(void **)&pCreateRegionPath = dlsym(h, "GdipCreateRegionPath");
    *(void **)&pDeletePath = dlsym(h, "GdipDeletePath");
    *(void **)&pCreateRegionRect = dlsym(h, "GdipCreateRegionRect");
    *(void **)&pDeleteRegion = dlsym(h, "GdipDeleteRegion");
    *(void **)&pStartup = dlsym(h, "GdiplusStartup");
    if (!(pCreatePath && pAddPathArc && pClosePathFigure && pCreateRegionPath
          && pDeletePath && pCreateRegionRect && pDeleteRegion && pStartup))
        return 0;
    loaded = 1;

    /* Normally System.Drawing has started GDI+ already. If this is the process' first
       System.Drawing use (status 18, GdiplusNotInitialized), start it; a second
       GdiplusStartup from System.Drawing later is harmless in libgdiplus. */
    {
        void *probe = NULL;
        if (pCreatePath(0, &probe) == 18) {
            StartupInput in = { 1, NULL, 0, 0 };
            uintptr_t token;
            pStartup(&token, &in, NULL);
        } else if (probe != NULL) {
            pDeletePath(probe);
        }
    }
    return 1;
}

/* wEllipse/hEllipse are the width and height of the corner ellipse. Returns NULL on failure. */
void *CreateRoundRectRgn(int left, int top, int right, int bottom, int wEllipse, int hEllipse)
{
    void *path = NULL, *region = NULL;
    float x, y, w, h, ew, eh;

    if (!load_gdiplus())
        return NULL;
    if (right < left) { int t = left; left = right; right = t; }
    if (bottom < top) { int t = top; top = bottom; bottom = t; }
    x = left; y = top; w = right - left; h = bottom - top;
    ew = wEllipse < 0 ? -wEllipse : wEllipse;
    eh = hEllipse < 0 ? -hEllipse : hEllipse;
    if (ew > w) ew = w;
    if (eh > h) eh = h;

    if (ew == 0 || eh == 0) {
        RectF r = { x, y, w, h };
        if (pCreateRegionRect(&r, &region) != 0)
            return NULL;
        return region;
    }

    if (pCreatePath(0, &path) != 0)
        return NULL;
    /* Corner arcs clockwise from the top-left; GdipAddPathArc joins them with straight lines. */
    pAddPathArc(path, x, y, ew, eh, 180, 90);
    pAddPathArc(path, x + w - ew, y, ew, eh, 270, 90);
    pAddPathArc(path, x + w - ew, y + h - eh, ew, eh, 0, 90);
    pAddPathArc(path, x, y + h - eh, ew, eh, 90, 90);
    pClosePathFigure(path);
    if (pCreateRegionPath(path, &region) != 0)
        region = NULL;
    pDeletePath(path);
    return region;
}

/* The only GDI objects this stand-in makes are CreateRoundRectRgn's regions. Nonzero on success. */
int DeleteObject(void *object)
{
    if (object == NULL || !load_gdiplus())
        return 0;
    return pDeleteRegion(object) == 0;
}
