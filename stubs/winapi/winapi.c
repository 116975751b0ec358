/*
 * winapi.c - 스탠드인(stand-in): Windows 의 user32.dll / gdi32.dll / dwmapi.dll
 *
 * Mono 에 없는 Windows API 를 WelleRex 가 부르는 만큼만 내보낸다 (../shared/HOSTS.md 1.5).
 * WelleRex.exe.config (002_WelleRexWin/App.config) 의 dllmap os="!windows" 가 세 DLL 을 이 libwinapi.so 로 돌린다.
 * scripts/setup.sh 가 gcc 로 build/native/libwinapi.so 를 만든다.
 *
 *  - 창 꾸밈 (SetWindowLong, SetForegroundWindow, ShowWindow, DwmSetWindowAttribute,
 *    DwmExtendFrameIntoClientArea): 성공을 돌려주고 아무것도 하지 않는다.
 *  - S8ImageSelectDlg.ConvertTo8BppBitmap 의 비트맵 호출 (GetDC, ReleaseDC, CreateCompatibleDC, DeleteDC,
 *    SelectObject, DeleteObject, SetStretchBltMode, StretchBlt, CreateDIBSection, CreateHalftonePalette,
 *    SelectPalette, RealizePalette, GetPaletteEntries): 실제로 일한다. 256색 하프톤 팔레트를 만들고,
 *    원본 그림(Mono 의 Bitmap.GetHbitmap() 이 주는 libgdiplus GpBitmap)을 칸 평균으로 줄여
 *    8비트 DIB 의 색표에서 가장 가까운 색 번호로 채운다.
 *
 * 핸들: 이 라이브러리가 만든 DC/DIB/팔레트는 표에 등록된 포인터다. 표에 없는 비트맵 핸들은
 * libgdiplus 의 GpBitmap 으로 보고 GdipBitmapLockBits / GdipDisposeImage 로 다룬다.
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <dlfcn.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

/* ------------------------------------------------------------------ 창 꾸밈: 성공, 동작 없음 */

EXPORT int SetWindowLong(void *hWnd, int nIndex, void *dwNewLong) { (void)hWnd; (void)nIndex; (void)dwNewLong; return 0; }
EXPORT BOOL SetForegroundWindow(void *hWnd) { (void)hWnd; return 1; }
EXPORT BOOL ShowWindow(void *hWnd, int nCmdShow) { (void)hWnd; (void)nCmdShow; return 1; }
EXPORT int DwmSetWindowAttribute(void *hwnd, int attr, const void *value, int size) { (void)hwnd; (void)attr; (void)value; (void)size; return 0; }
EXPORT int DwmExtendFrameIntoClientArea(void *hwnd, const void *margins) { (void)hwnd; (void)margins; return 0; }

/* ------------------------------------------------------------------ GDI 객체 */

enum { OBJ_DC = 1, OBJ_DIB = 2, OBJ_PAL = 3 };

typedef struct { uint8_t r, g, b, flags; } PalEntry;

typedef struct Obj {
    int kind;
    struct Obj *next;
    /* DC */
    void *bitmap;          /* 선택된 비트맵 (DIB 또는 GpBitmap) */
    struct Obj *palette;
    int stretchMode;
    /* DIB */
    int width, height, bpp, stride;   /* height > 0 이면 아래에서 위로 */
    uint8_t *bits;
    uint8_t colors[256][4];            /* RGBQUAD: B G R 0 */
    int ncolors;
    /* 팔레트 */
    PalEntry pal[256];
    int npal;
} Obj;

static Obj *g_objs = NULL;

static Obj *new_obj(int kind)
{
    Obj *o = calloc(1, sizeof(Obj));
    o->kind = kind;
    o->next = g_objs;
    g_objs = o;
    return o;
}

static Obj *find_obj(const void *h)
{
    for (Obj *o = g_objs; o; o = o->next) if (o == h) return o;
    return NULL;
}

static void free_obj(Obj *o)
{
    for (Obj **pp = &g_objs; *pp; pp = &(*pp)->next)
        if (*pp == o) { *pp = o->next; break; }
    free(o->bits);
    free(o);
}

/* libgdiplus (Mono 의 System.Drawing 이 쓰는 그 라이브러리) */
typedef struct { uint32_t Width, Height; int32_t Stride; int32_t PixelFormat; void *Scan0; uintptr_t Reserved; } GpBitmapData;
typedef struct { int X, Y, Width, Height; } GpRect;
static int (*p_GetWidth)(void *, uint32_t *);
static int (*p_GetHeight)(void *, uint32_t *);
static int (*p_LockBits)(void *, const GpRect *, uint32_t, int32_t, GpBitmapData *);
static int (*p_UnlockBits)(void *, GpBitmapData *);
static int (*p_DisposeImage)(void *);

static int load_gdiplus(void)
{
    static void *lib = NULL;
    if (lib) return 1;
    lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib) lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
    if (!lib) return 0;
    p_GetWidth = (int (*)(void *, uint32_t *))dlsym(lib, "GdipGetImageWidth");
    p_GetHeight = (int (*)(void *, uint32_t *))dlsym(lib, "GdipGetImageHeight");
    p_LockBits = (int (*)(void *, const GpRect *, uint32_t, int32_t, GpBitmapData *))dlsym(lib, "GdipBitmapLockBits");
    p_UnlockBits = (int (*)(void *, GpBitmapData *))dlsym(lib, "GdipBitmapUnlockBits");
    p_DisposeImage = (int (*)(void *))dlsym(lib, "GdipDisposeImage");
    return p_GetWidth && p_GetHeight && p_LockBits && p_UnlockBits && p_DisposeImage;
}

/* ------------------------------------------------------------------ user32 DC */

EXPORT void *GetDC(void *hwnd) { (void)hwnd; Obj *o = new_obj(OBJ_DC); o->stretchMode = 1; return o; }

EXPORT int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    Obj *o = find_obj(hdc);
    if (!o || o->kind != OBJ_DC) return 0;
    free_obj(o);
    return 1;
}

/* ------------------------------------------------------------------ gdi32 */

EXPORT void *CreateCompatibleDC(void *hdc) { (void)hdc; Obj *o = new_obj(OBJ_DC); o->stretchMode = 1; return o; }

EXPORT BOOL DeleteDC(void *hdc)
{
    Obj *o = find_obj(hdc);
    if (!o || o->kind != OBJ_DC) return 0;
    free_obj(o);
    return 1;
}

EXPORT void *SelectObject(void *hdc, void *obj)
{
    Obj *dc = find_obj(hdc);
    if (!dc || dc->kind != OBJ_DC || obj == NULL) return NULL;
    Obj *o = find_obj(obj);
    if (o && o->kind == OBJ_PAL) { void *old = dc->palette; dc->palette = o; return old; }
    void *old = dc->bitmap;
    dc->bitmap = obj;
    return old ? old : hdc;   /* 처음 선택: Windows 는 기본 1x1 비트맵을 돌려준다. 여기서는 NULL 이 아닌 값 */
}

EXPORT BOOL DeleteObject(void *obj)
{
    if (obj == NULL) return 0;
    Obj *o = find_obj(obj);
    if (o) {
        if (o->kind == OBJ_DC) return 0;
        for (Obj *d = g_objs; d; d = d->next)
            if (d->kind == OBJ_DC) { if (d->bitmap == obj) d->bitmap = NULL; if (d->palette == o) d->palette = NULL; }
        free_obj(o);
        return 1;
    }
    /* 표에 없으면 Bitmap.GetHbitmap() 의 GpBitmap */
    if (!load_gdiplus()) return 0;
    return p_DisposeImage(obj) == 0;
}

EXPORT int SetStretchBltMode(void *hdc, int mode)
{
    Obj *dc = find_obj(hdc);
    if (!dc || dc->kind != OBJ_DC || mode < 1 || mode > 4) return 0;
    int old = dc->stretchMode;
    dc->stretchMode = mode;
    return old;
}

/* Windows 하프톤 팔레트와 같은 짜임: 시스템 20색 + 6x6x6 색 큐브 + 회색 단계 */
static const uint8_t SYS_LO[10][3] = { {0,0,0},{128,0,0},{0,128,0},{128,128,0},{0,0,128},{128,0,128},{0,128,128},{192,192,192},{192,220,192},{166,202,240} };
static const uint8_t SYS_HI[10][3] = { {255,251,240},{160,160,164},{128,128,128},{255,0,0},{0,255,0},{255,255,0},{0,0,255},{255,0,255},{0,255,255},{255,255,255} };

EXPORT void *CreateHalftonePalette(void *hdc)
{
    (void)hdc;
    Obj *p = new_obj(OBJ_PAL);
    int n = 0;
    for (int i = 0; i < 10; i++, n++) { p->pal[n].r = SYS_LO[i][0]; p->pal[n].g = SYS_LO[i][1]; p->pal[n].b = SYS_LO[i][2]; }
    for (int r = 0; r < 6; r++)
        for (int g = 0; g < 6; g++)
            for (int b = 0; b < 6; b++, n++) { p->pal[n].r = (uint8_t)(r * 51); p->pal[n].g = (uint8_t)(g * 51); p->pal[n].b = (uint8_t)(b * 51); }
    /* 큐브에 없는 회색 20단계 */
    for (int i = 0; n < 246; i++, n++) { uint8_t v = (uint8_t)(8 + i * 12); if (v % 51 == 0) v += 4; p->pal[n].r = p->pal[n].g = p->pal[n].b = v; }
    for (int i = 0; i < 10; i++, n++) { p->pal[n].r = SYS_HI[i][0]; p->pal[n].g = SYS_HI[i][1]; p->pal[n].b = SYS_HI[i][2]; }
    p->npal = 256;
    return p;
}

EXPORT uint32_t GetPaletteEntries(void *hpal, uint32_t start, uint32_t n, PalEntry *out)
{
    Obj *p = find_obj(hpal);
    if (!p || p->kind != OBJ_PAL) return 0;
    if (out == NULL) return (uint32_t)p->npal;
    uint32_t k = 0;
    for (; k < n && start + k < (uint32_t)p->npal; k++) out[k] = p->pal[start + k];
    return k;
}

EXPORT void *SelectPalette(void *hdc, void *hpal, BOOL forceBackground)
{
    (void)forceBackground;
    Obj *dc = find_obj(hdc), *p = find_obj(hpal);
    if (!dc || dc->kind != OBJ_DC || !p || p->kind != OBJ_PAL) return NULL;
    void *old = dc->palette;
    dc->palette = p;
    return old ? old : p;
}

EXPORT uint32_t RealizePalette(void *hdc)
{
    Obj *dc = find_obj(hdc);
    if (!dc || dc->kind != OBJ_DC || !dc->palette) return 0;
    return (uint32_t)dc->palette->npal;
}

/* BITMAPINFO: BITMAPINFOHEADER(40) + RGBQUAD[] */
EXPORT void *CreateDIBSection(void *hdc, const uint8_t *bmi, uint32_t usage, void **bits, void *section, uint32_t offset)
{
    (void)hdc; (void)usage; (void)section; (void)offset;
    if (bits) *bits = NULL;
    if (bmi == NULL) return NULL;
    int32_t w, h; uint16_t bpp; uint32_t comp, clrUsed;
    memcpy(&w, bmi + 4, 4); memcpy(&h, bmi + 8, 4); memcpy(&bpp, bmi + 14, 2);
    memcpy(&comp, bmi + 16, 4); memcpy(&clrUsed, bmi + 32, 4);
    if (w <= 0 || h == 0 || bpp != 8 || comp != 0) return NULL;   /* 호출부는 8비트 BI_RGB 만 쓴다 */
    Obj *d = new_obj(OBJ_DIB);
    d->width = w; d->height = h; d->bpp = bpp;
    d->stride = ((w * bpp + 31) / 32) * 4;
    d->bits = calloc((size_t)d->stride * (h < 0 ? -h : h), 1);
    d->ncolors = clrUsed ? (int)clrUsed : 256;
    if (d->ncolors > 256) d->ncolors = 256;
    memcpy(d->colors, bmi + 40, (size_t)d->ncolors * 4);
    if (bits) *bits = d->bits;
    return d;
}

static int nearest(const Obj *d, int r, int g, int b)
{
    int best = 0; long bd = -1;
    for (int i = 0; i < d->ncolors; i++) {
        long dr = r - d->colors[i][2], dg = g - d->colors[i][1], db = b - d->colors[i][0];
        long dist = dr * dr * 3 + dg * dg * 4 + db * db * 2;
        if (bd < 0 || dist < bd) { bd = dist; best = i; }
    }
    return best;
}

/*
 * 원본 DC 의 GpBitmap 을 대상 DC 의 8비트 DIB 로 늘이거나 줄인다.
 * HALFTONE(4) 이면 원본 칸의 평균색, 그 밖이면 가장 가까운 점. 색은 DIB 색표에서 가장 가까운 번호.
 */
EXPORT BOOL StretchBlt(void *hdcDest, int xDest, int yDest, int wDest, int hDest,
                       void *hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int rop)
{
    (void)rop;
    Obj *dd = find_obj(hdcDest), *sd = find_obj(hdcSrc);
    if (!dd || dd->kind != OBJ_DC || !sd || sd->kind != OBJ_DC) return 0;
    Obj *dib = find_obj(dd->bitmap);
    if (!dib || dib->kind != OBJ_DIB || sd->bitmap == NULL || find_obj(sd->bitmap)) return 0;
    if (wDest <= 0 || hDest <= 0 || wSrc <= 0 || hSrc <= 0 || !load_gdiplus()) return 0;

    void *gp = sd->bitmap;
    uint32_t sw = 0, sh = 0;
    if (p_GetWidth(gp, &sw) != 0 || p_GetHeight(gp, &sh) != 0) return 0;
    if (xSrc < 0 || ySrc < 0 || (uint32_t)(xSrc + wSrc) > sw || (uint32_t)(ySrc + hSrc) > sh) return 0;
    GpRect rect = { xSrc, ySrc, wSrc, hSrc };
    /* libgdiplus 의 BitmapData 는 공개 필드 뒤에 내부 필드가 더 있다: 넉넉한 자리를 준다 */
    union { GpBitmapData d; unsigned char room[1024]; } lock;
    memset(&lock, 0, sizeof(lock));
    GpBitmapData *bd = &lock.d;
    if (p_LockBits(gp, &rect, 1 /* ImageLockModeRead */, 0x26200A /* PixelFormat32bppARGB */, bd) != 0) return 0;

    int dh = dib->height < 0 ? -dib->height : dib->height;
    int halftone = dd->stretchMode == 4;
    for (int y = 0; y < hDest; y++) {
        int ty = yDest + y;
        if (ty < 0 || ty >= dh) continue;
        int sy0 = (int)((long)y * hSrc / hDest), sy1 = (int)((long)(y + 1) * hSrc / hDest);
        if (sy1 <= sy0) sy1 = sy0 + 1;
        if (!halftone) sy1 = sy0 + 1;
        uint8_t *row = dib->bits + (size_t)dib->stride * (dib->height > 0 ? dh - 1 - ty : ty);
        for (int x = 0; x < wDest; x++) {
            int tx = xDest + x;
            if (tx < 0 || tx >= dib->width) continue;
            int sx0 = (int)((long)x * wSrc / wDest), sx1 = (int)((long)(x + 1) * wSrc / wDest);
            if (sx1 <= sx0) sx1 = sx0 + 1;
            if (!halftone) sx1 = sx0 + 1;
            long r = 0, g = 0, b = 0, n = 0;
            for (int sy = sy0; sy < sy1 && sy < hSrc; sy++) {
                const uint8_t *src = (const uint8_t *)bd->Scan0 + (long)bd->Stride * sy;
                for (int sx = sx0; sx < sx1 && sx < wSrc; sx++) {
                    const uint8_t *px = src + sx * 4;   /* B G R A */
                    int a = px[3];
                    /* 투명 부분은 흰 바탕 위에 놓인 것으로 본다 */
                    b += (px[0] * a + 255 * (255 - a)) / 255;
                    g += (px[1] * a + 255 * (255 - a)) / 255;
                    r += (px[2] * a + 255 * (255 - a)) / 255;
                    n++;
                }
            }
            if (n == 0) continue;
            row[tx] = (uint8_t)nearest(dib, (int)(r / n), (int)(g / n), (int)(b / n));
        }
    }
    p_UnlockBits(gp, bd);
    return 1;
}
