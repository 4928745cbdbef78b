/* Stand-in for Windows' user32.dll, used under Mono on Linux: SendInput prints the events it is given, MapVirtualKey maps VK codes to US scan codes (set 1), GetAsyncKeyState asks the X server. */
#include <stdio.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

typedef struct {
    int32_t dx, dy;
    uint32_t mouseData, dwFlags, time;
    void *extraInfo;
} MOUSEINPUT;

typedef struct {
    uint16_t wVk, wScan;
    uint32_t dwFlags, time;
    void *extraInfo;
} KEYBDINPUT;

typedef struct {
    uint32_t type;              /* 0 mouse, 1 keyboard, 2 hardware */
    union {
        MOUSEINPUT mi;
        KEYBDINPUT ki;
    } u;
} INPUT;

#define KEYEVENTF_EXTENDEDKEY 0x1
#define KEYEVENTF_KEYUP       0x2
#define KEYEVENTF_SCANCODE    0x8

static void out(const char *line)
{
    printf("SendInput %s\n", line);
    fflush(stdout);
}

static void send_key(const KEYBDINPUT *k)
{
    const char *dir = (k->dwFlags & KEYEVENTF_KEYUP) ? "up" : "down";
    int ext = (k->dwFlags & KEYEVENTF_EXTENDEDKEY) ? 1 : 0;

    if (k->dwFlags & KEYEVENTF_SCANCODE)
        printf("SendInput key %s scan=0x%02X ext=%d\n", dir, k->wScan, ext);
    else
        printf("SendInput key %s vk=0x%02X ext=%d\n", dir, k->wVk, ext);
    fflush(stdout);
}

static void send_mouse(const MOUSEINPUT *m)
{
    uint32_t f = m->dwFlags;

    if (f & 0x1) {
        printf("SendInput mouse move %d %d\n", (int)m->dx, (int)m->dy);
        fflush(stdout);
    }
    if (f & 0x2)  out("mouse left down");
    if (f & 0x4)  out("mouse left up");
    if (f & 0x8)  out("mouse right down");
    if (f & 0x10) out("mouse right up");
    if (f & 0x20) out("mouse middle down");
    if (f & 0x40) out("mouse middle up");
    if ((f & 0x80) && (m->mouseData & 1))  out("mouse xbutton1 down");
    if ((f & 0x80) && (m->mouseData & 2))  out("mouse xbutton2 down");
    if ((f & 0x100) && (m->mouseData & 1)) out("mouse xbutton1 up");
    if ((f & 0x100) && (m->mouseData & 2)) out("mouse xbutton2 up");
    if (f & 0x800) {
        printf("SendInput mouse wheel %d\n", (int)(int32_t)m->mouseData);
        fflush(stdout);
    }
}

unsigned int SendInput(unsigned int n, INPUT *inputs, int cbSize)
{
    unsigned int i;

    /* Like Windows: a wrong structure size injects nothing. */
    if (inputs == NULL || cbSize != (int)sizeof(INPUT))
        return 0;
    for (i = 0; i < n; i++) {
        if (inputs[i].type == 0)
            send_mouse(&inputs[i].u.mi);
        else if (inputs[i].type == 1)
            send_key(&inputs[i].u.ki);
    }
    return n;
}

/* VK code -> scan code set 1 (US layout), without the E0/E1 prefix. */
static const unsigned char vk_to_scan[256] = {
    [0x08] = 0x0E, /* Back */       [0x09] = 0x0F, /* Tab */
    [0x0D] = 0x1C, /* Return */     [0x10] = 0x2A, /* ShiftKey */
    [0x11] = 0x1D, /* ControlKey */ [0x12] = 0x38, /* Menu (Alt) */
    [0x13] = 0x45, /* Pause: E1 1D 45 */
    [0x14] = 0x3A, /* CapsLock */   [0x1B] = 0x01, /* Escape */
    [0x20] = 0x39, /* Space */
    [0x21] = 0x49, /* PageUp */     [0x22] = 0x51, /* Next */
    [0x23] = 0x4F, /* End */        [0x24] = 0x47, /* Home */
    [0x25] = 0x4B, /* Left */       [0x26] = 0x48, /* Up */
    [0x27] = 0x4D, /* Right */      [0x28] = 0x50, /* Down */
    [0x2C] = 0x54, /* PrintScreen (SysRq code) */
    [0x2D] = 0x52, /* Insert */     [0x2E] = 0x53, /* Delete */
    [0x30] = 0x0B, [0x31] = 0x02, [0x32] = 0x03, [0x33] = 0x04, [0x34] = 0x05,
    [0x35] = 0x06, [0x36] = 0x07, [0x37] = 0x08, [0x38] = 0x09, [0x39] = 0x0A,
    [0x41] = 0x1E, [0x42] = 0x30, [0x43] = 0x2E, [0x44] = 0x20, [0x45] = 0x12, /* A-E */
    [0x46] = 0x21, [0x47] = 0x22, [0x48] = 0x23, [0x49] = 0x17, [0x4A] = 0x24, /* F-J */
    [0x4B] = 0x25, [0x4C] = 0x26, [0x4D] = 0x32, [0x4E] = 0x31, [0x4F] = 0x18, /* K-O */
    [0x50] = 0x19, [0x51] = 0x10, [0x52] = 0x13, [0x53] = 0x1F, [0x54] = 0x14, /* P-T */
    [0x55] = 0x16, [0x56] = 0x2F, [0x57] = 0x11, [0x58] = 0x2D, [0x59] = 0x15, /* U-Y */
    [0x5A] = 0x2C,                                                             /* Z */
    [0x5B] = 0x5B, /* LWin */       [0x5C] = 0x5C, /* RWin */
    [0x5D] = 0x5D, /* Apps */
    [0x60] = 0x52, [0x61] = 0x4F, [0x62] = 0x50, [0x63] = 0x51, [0x64] = 0x4B, /* NumPad0-4 */
    [0x65] = 0x4C, [0x66] = 0x4D, [0x67] = 0x47, [0x68] = 0x48, [0x69] = 0x49, /* NumPad5-9 */
    [0x6A] = 0x37, /* Multiply */   [0x6B] = 0x4E, /* Add */
    [0x6D] = 0x4A, /* Subtract */   [0x6E] = 0x53, /* Decimal */
    [0x6F] = 0x35, /* Divide */
    [0x70] = 0x3B, [0x71] = 0x3C, [0x72] = 0x3D, [0x73] = 0x3E, [0x74] = 0x3F, /* F1-F5 */
    [0x75] = 0x40, [0x76] = 0x41, [0x77] = 0x42, [0x78] = 0x43, [0x79] = 0x44, /* F6-F10 */
    [0x7A] = 0x57, [0x7B] = 0x58,                                              /* F11-F12 */
    [0x90] = 0x45, /* NumLock */    [0x91] = 0x46, /* Scroll */
    [0xA0] = 0x2A, [0xA1] = 0x36, /* L/R Shift */
    [0xA2] = 0x1D, [0xA3] = 0x1D, /* L/R Control (right is E0 1D) */
    [0xA4] = 0x38, [0xA5] = 0x38, /* L/R Menu (right is E0 38) */
    [0xBA] = 0x27, /* ; */ [0xBB] = 0x0D, /* = */ [0xBC] = 0x33, /* , */
    [0xBD] = 0x0C, /* - */ [0xBE] = 0x34, /* . */ [0xBF] = 0x35, /* / */
    [0xC0] = 0x29, /* ` */ [0xDB] = 0x1A, /* [ */ [0xDC] = 0x2B, /* \ */
    [0xDD] = 0x1B, /* ] */ [0xDE] = 0x28, /* ' */
    [0xE2] = 0x56, /* OEM_102, the extra key of 102-key boards */
};

int MapVirtualKey(unsigned int code, unsigned int mapType)
{
    if (mapType != 0 || code > 0xFF)
        return 0;
    return vk_to_scan[code];
}

int MapVirtualKeyA(unsigned int code, unsigned int mapType) { return MapVirtualKey(code, mapType); }
int MapVirtualKeyW(unsigned int code, unsigned int mapType) { return MapVirtualKey(code, mapType); }

/* Up to three keysyms that stand for one VK code; returns how many. */
static int vk_keysyms(int vk, KeySym ks[3])
{
    if (vk >= 'A' && vk <= 'Z') { ks[0] = XK_a + (vk - 'A'); return 1; }
    if (vk >= '0' && vk <= '9') { ks[0] = XK_0 + (vk - '0'); return 1; }
    if (vk >= 0x70 && vk <= 0x87) { ks[0] = XK_F1 + (vk - 0x70); return 1; }
    if (vk >= 0x60 && vk <= 0x69) { ks[0] = XK_KP_0 + (vk - 0x60); return 1; }
    switch (vk) {
    case 0x10: ks[0] = XK_Shift_L; ks[1] = XK_Shift_R; return 2;
    case 0x11: ks[0] = XK_Control_L; ks[1] = XK_Control_R; return 2;
    case 0x12: ks[0] = XK_Alt_L; ks[1] = XK_Alt_R; ks[2] = XK_ISO_Level3_Shift; return 3;
    case 0xA0: ks[0] = XK_Shift_L; return 1;
    case 0xA1: ks[0] = XK_Shift_R; return 1;
    case 0xA2: ks[0] = XK_Control_L; return 1;
    case 0xA3: ks[0] = XK_Control_R; return 1;
    case 0xA4: ks[0] = XK_Alt_L; return 1;
    case 0xA5: ks[0] = XK_Alt_R; ks[1] = XK_ISO_Level3_Shift; return 2;
    case 0x08: ks[0] = XK_BackSpace; return 1;
    case 0x09: ks[0] = XK_Tab; return 1;
    case 0x0D: ks[0] = XK_Return; ks[1] = XK_KP_Enter; return 2;
    case 0x14: ks[0] = XK_Caps_Lock; return 1;
    case 0x1B: ks[0] = XK_Escape; return 1;
    case 0x20: ks[0] = XK_space; return 1;
    case 0x25: ks[0] = XK_Left; return 1;
    case 0x26: ks[0] = XK_Up; return 1;
    case 0x27: ks[0] = XK_Right; return 1;
    case 0x28: ks[0] = XK_Down; return 1;
    case 0x5B: ks[0] = XK_Super_L; return 1;
    case 0x5C: ks[0] = XK_Super_R; return 1;
    }
    return 0;
}

static Display *dpy;
static int dpy_tried;

short GetAsyncKeyState(int vk)
{
    char keys[32];
    KeySym ks[3];
    int i, n;

    if (!dpy_tried) {
        dpy_tried = 1;
        dpy = XOpenDisplay(NULL);       /* NULL means $DISPLAY */
    }
    if (dpy == NULL)
        return 0;
    n = vk_keysyms(vk, ks);
    if (n == 0)
        return 0;
    XQueryKeymap(dpy, keys);
    for (i = 0; i < n; i++) {
        KeyCode kc = XKeysymToKeycode(dpy, ks[i]);
        if (kc != 0 && (keys[kc / 8] & (1 << (kc % 8))))
            return (short)0x8000;
    }
    return 0;
}
