/* Stand-in for Windows shell32.dll SHGetFileInfo: every file type gets the same blank 16x16
   icon, an image made through libgdiplus, which is what a HICON is under Mono. */
typedef struct { void *hIcon; } SHFILEINFO;

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

#define SHGFI_ICON 0x100
#define PixelFormat32bppARGB 0x26200A

void *SHGetFileInfo(const char *path, unsigned attributes, SHFILEINFO *info, unsigned size, unsigned flags)
{
    void *bitmap;
    if (!(flags & SHGFI_ICON))
        return (void *)1;
    if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, 0, &bitmap) != 0)
        return 0;
    GdipCreateHICONFromBitmap(bitmap, &info->hIcon);
    GdipDisposeImage(bitmap);
    return (void *)1;
}
