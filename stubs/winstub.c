/* Stand-in for the Windows libraries the program calls (user32, ole32, oleaut32, kernel32,
 * mfplat), built for Linux and mapped by dllmap in src/App.config. It answers as a Windows
 * machine with no such component would: cursors load and are set, no window is found, no COM
 * class is registered, no file mapping can be made, Media Foundation starts and stops. */
#include <stdint.h>

#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)
#define E_NOTIMPL ((int32_t)0x80004001)

/* user32 */
void *LoadCursor(void *instance, intptr_t name) { return (void *)(name ? name : 1); }
void *SetCursor(void *cursor) { return 0; }
void *FindWindow(const void *className, const void *windowName) { return 0; }
intptr_t SendMessage(void *window, uint32_t message, intptr_t wParam, intptr_t lParam) { return 0; }
int32_t PostMessage(void *window, uint32_t message, intptr_t wParam, intptr_t lParam) { return 0; }

/* ole32, oleaut32 */
int32_t CoCreateInstance(const void *clsid, void *outer, uint32_t context, const void *iid, void **obj)
{
    *obj = 0;
    return REGDB_E_CLASSNOTREG;
}
int32_t OleCreatePropertyFrame(void *owner, uint32_t x, uint32_t y, const void *caption, uint32_t objectCount,
                               void **objects, uint32_t pageCount, const void *pageIds, uint32_t locale,
                               uint32_t reserved, void *reservedPointer)
{
    return E_NOTIMPL;
}

/* kernel32 */
void *CreateFileMapping(void *file, void *attributes, uint32_t protect, uint32_t sizeHigh, uint32_t sizeLow, const void *name) { return 0; }
void *OpenFileMapping(uint32_t access, int32_t inherit, const void *name) { return 0; }
void *MapViewOfFile(void *mapping, uint32_t access, uint32_t offsetHigh, uint32_t offsetLow, uintptr_t size) { return 0; }
int32_t UnmapViewOfFile(void *view) { return 0; }
int32_t CloseHandle(void *handle) { return 0; }

/* mfplat */
int32_t MFStartup(uint32_t version, uint32_t flags) { return 0; }
int32_t MFShutdown(void) { return 0; }
