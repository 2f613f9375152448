// Stand-in for the Windows API and MFC/ATL/CRT/STL that the host program ran on: the functions
// that Module1 calls unqualified. Those that compute (rectangles, CRT strings and memory, CString,
// CStringArray, CArray, CArchive, files, INI reading) and the MFC hosting of the WinForms control
// do the real work; the rest of Win32 and MFC are plain one-line stand-ins with no window system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;

/// <summary>An MFC archive exception; m_cause 3 is the end of the file.</summary>
internal class CArchiveException : IOException
{
    internal readonly int m_cause;

    internal CArchiveException(int cause) : base("CArchiveException " + cause)
    {
        m_cause = cause;
    }
}

internal unsafe partial class Module1
{
    // ---- MFC hosting of the WinForms control ----

    static readonly Dictionary<IntPtr, IntPtr> windowRecords = new Dictionary<IntPtr, IntPtr>();

    static Control WindowControl(CWnd* window)
    {
        return window == null ? null : Control.FromHandle(*(IntPtr*)((byte*)window + 32));
    }

    /// <summary>CWnd::FromHandle: the one CWnd record of a window handle, made on first use.</summary>
    internal static CWnd* abin(HWND__* hWnd)
    {
        // Records live until abiu removes them, whereas MFC's FromHandle gives a temporary CWnd
        // for a window it does not own and deletes it at idle time.
        if (hWnd == null)
            return null;
        IntPtr record;
        if (!windowRecords.TryGetValue((IntPtr)hWnd, out record))
        {
            record = Zeroed(sizeof(CWnd));
            *(HWND__**)((byte*)record + 32) = hWnd;
            windowRecords[(IntPtr)hWnd] = record;
        }
        return (CWnd*)record;
    }

    /// <summary>
    /// CWinFormsControl::CreateManagedControl: makes the control as a child of the parent window,
    /// records its handle at offset 32 of the host, the site at 108, and the events helper's
    /// GCHandle at 240 of the site.
    /// </summary>
    internal static int aavg(xi* host, Type type, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        // dwStyle and nID are ignored and the result is always 1, while MFC applies the style and
        // control ID and returns FALSE on failure; here the bounds come only from rect, and the
        // control gets no parent when the parent window has no WinForms control.
        Control control = (Control)Activator.CreateInstance(type);
        control.SetBounds(rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
        Control parent = WindowControl(pParentWnd);
        if (parent != null)
            parent.Controls.Add(control);
        byte* site = (byte*)Zeroed(sizeof(CWinFormsControlSite));
        *(int*)(site + 240) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new CWinFormsEventsHelper { m_pControl = control }));
        *(CWinFormsControlSite**)((byte*)host + 108) = (CWinFormsControlSite*)site;
        *(HWND__**)((byte*)host + 32) = (HWND__*)control.Handle;
        return 1;
    }

    /// <summary>CWnd::MoveWindow.</summary>
    internal static void aalz(CWnd* window, int x, int y, int nWidth, int nHeight, int bRepaint)
    {
        Control control = WindowControl(window);
        if (control != null)
            control.SetBounds(x, y, nWidth, nHeight);
    }

    /// <summary>CWnd::DestroyWindow.</summary>
    internal static int abiu(CWnd* window)
    {
        Control control = WindowControl(window);
        if (control == null)
            return 0;
        windowRecords.Remove(control.Handle);
        control.Dispose();
        return 1;
    }

    // ---- ATL and MFC errors ----

    internal static void yhf(int hr) { throw new COMException("ATL exception", hr); }
    internal static void AfxThrowInvalidArgException() { throw new ArgumentException("CInvalidArgException"); }
    internal static void AfxThrowMemoryException() { throw new OutOfMemoryException("CMemoryException"); }
    internal static void AfxThrowArchiveException(int cause, int lpszArchiveName) { throw new CArchiveException(cause); }

    // ---- rectangles ----

    internal static int SetRect(tagRECT* lprc, int xLeft, int yTop, int xRight, int yBottom)
    {
        lprc->left = xLeft; lprc->top = yTop; lprc->right = xRight; lprc->bottom = yBottom;
        return 1;
    }

    internal static int CopyRect(tagRECT* lprcDst, tagRECT* lprcSrc) { *lprcDst = *lprcSrc; return 1; }

    internal static int InflateRect(tagRECT* lprc, int dx, int dy)
    {
        lprc->left -= dx; lprc->top -= dy; lprc->right += dx; lprc->bottom += dy;
        return 1;
    }

    internal static int OffsetRect(tagRECT* lprc, int dx, int dy)
    {
        lprc->left += dx; lprc->top += dy; lprc->right += dx; lprc->bottom += dy;
        return 1;
    }

    internal static int PtInRect(tagRECT* lprc, tagPOINT pt)
    {
        return pt.x >= lprc->left && pt.x < lprc->right && pt.y >= lprc->top && pt.y < lprc->bottom ? 1 : 0;
    }

    internal static int EqualRect(tagRECT* lprc1, tagRECT* lprc2)
    {
        return lprc1->left == lprc2->left && lprc1->top == lprc2->top && lprc1->right == lprc2->right && lprc1->bottom == lprc2->bottom ? 1 : 0;
    }

    internal static int IsRectEmpty(tagRECT* lprc) { return lprc->right <= lprc->left || lprc->bottom <= lprc->top ? 1 : 0; }

    // ---- CRT ----

    static int strlen(sbyte* s, uint max)
    {
        int n = 0;
        while (n < max && s[n] != 0)
            n++;
        return n;
    }

    /// <summary>The secure copy: 22 (EINVAL) for a missing buffer, 34 (ERANGE) when the copy does not fit; either empties the destination.</summary>
    internal static int strncpy_s(sbyte* _Dest, uint _SizeInBytes, sbyte* _Source, uint _Count)
    {
        // A _Count of uint.MaxValue is treated here as no limit, so an overlong source returns 34
        // and leaves an empty destination, while the CRT reads that count as _TRUNCATE, copies
        // what fits and returns STRUNCATE (80).
        if (_Dest == null || _SizeInBytes == 0)
            return 22;
        *_Dest = 0;
        if (_Source == null)
            return 22;
        int n = strlen(_Source, _Count);
        if (n >= _SizeInBytes)
            return 34;
        Buffer.MemoryCopy(_Source, _Dest, _SizeInBytes, n);
        _Dest[n] = 0;
        return 0;
    }

    internal static int strcpy_s(sbyte* _Dest, uint _SizeInBytes, sbyte* _Source) { return strncpy_s(_Dest, _SizeInBytes, _Source, uint.MaxValue); }

    internal static int strcat_s(sbyte* _Dest, uint _SizeInBytes, sbyte* _Source)
    {
        if (_Dest == null)
            return 22;
        int n = strlen(_Dest, _SizeInBytes);
        if (n == _SizeInBytes)
            return 22;
        int result = strcpy_s(_Dest + n, _SizeInBytes - (uint)n, _Source);
        if (result != 0)
            *_Dest = 0;
        return result;
    }

    internal static int _strupr_s(sbyte* _String, uint _Size)
    {
        // A null string is not checked here, where the CRT returns 22 (EINVAL); and only ASCII a
        // to z are raised whatever the locale, while the CRT follows the current locale.
        int n = strlen(_String, _Size);
        if (n == _Size)
            return 22;
        for (int i = 0; i < n; i++)
            if (_String[i] >= 'a' && _String[i] <= 'z')
                _String[i] -= 32;
        return 0;
    }

    /// <summary>0 on success; 22 (EINVAL) for a null buffer, 34 (ERANGE) for a too-small destination, which is then zeroed.</summary>
    internal static int memcpy_s(void* _Dst, uint _DstSize, void* _Src, uint _MaxCount)
    {
        if (_MaxCount == 0)
            return 0;
        if (_Dst == null)
            return 22;
        if (_Src == null || _DstSize < _MaxCount)
        {
            ZeroMemory(_Dst, (int)_DstSize);
            return _Src == null ? 22 : 34;
        }
        Buffer.MemoryCopy(_Src, _Dst, _DstSize, _MaxCount);
        return 0;
    }

    static void ZeroMemory(void* p, int n)
    {
        for (int i = 0; i < n; i++)
            ((byte*)p)[i] = 0;
    }

    static IntPtr Zeroed(int n)
    {
        IntPtr p = Marshal.AllocHGlobal(n);
        ZeroMemory((void*)p, n);
        return p;
    }

    /// <summary>
    /// On failure this throws OutOfMemoryException from AllocHGlobal, where the CRT malloc returns
    /// null.
    /// </summary>
    internal static void* malloc(uint _Size) { return (void*)Marshal.AllocHGlobal((int)_Size); }
    internal static void delete(void* b, void* c) { }
    internal static long _time64(long* _Time)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (_Time != null)
            *_Time = now;
        return now;
    }
    internal static int InterlockedExchange(int* Target, int Value) { return Interlocked.Exchange(ref *Target, Value); }

    // ---- STL copy helpers ----

    /// <summary>Copy-constructs [_First, _Last) at _Dest; returns the end of the copies.</summary>
    internal static c_FASTTemplateUnit* znv(c_FASTTemplateUnit* _First, c_FASTTemplateUnit* _Last, c_FASTTemplateUnit* _Dest, std.ms* _Al, int c, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First++, _Dest++)
            abif(_Dest, _First);
        return _Dest;
    }

    internal static void zoo(std.gg* b, std.gg* _Right) { *b = *_Right; }

    // ---- CString, CStringArray, CArray ----

    /// <summary>CString compare: like strcmp.</summary>
    internal static int abft(ATL.bb* str, sbyte* psz)
    {
        sbyte* s = str->m_pszData;
        while (*s != 0 && *s == *psz) { s++; psz++; }
        return *(byte*)s - *(byte*)psz;
    }

    internal static sbyte* abfl(ATL.bd* str) { return str->m_pszData; }
    internal static sbyte* abkj(ATL.bd* str) { return str->m_pszData; }

    /// <summary>The elements of each CStringArray; its record keeps their 4-byte slots at offset 4, the count at 8 and the size at 12.</summary>
    static readonly Dictionary<IntPtr, List<IntPtr>> stringArrays = new Dictionary<IntPtr, List<IntPtr>>();
    static readonly Dictionary<IntPtr, IntPtr> stringSlots = new Dictionary<IntPtr, IntPtr>();

    static List<IntPtr> Strings(CStringArray* b)
    {
        List<IntPtr> items;
        if (!stringArrays.TryGetValue((IntPtr)b, out items))
            stringArrays[(IntPtr)b] = items = new List<IntPtr>();
        return items;
    }

    static void StoreStrings(CStringArray* b, List<IntPtr> items)
    {
        IntPtr slots = Marshal.AllocHGlobal(4 * items.Count + 4);
        for (int i = 0; i < items.Count; i++)
            ((int*)slots)[i] = (int)items[i];
        IntPtr old;
        if (stringSlots.TryGetValue((IntPtr)b, out old))
            Marshal.FreeHGlobal(old);
        stringSlots[(IntPtr)b] = slots;
        *(int*)((byte*)b + 4) = (int)slots;
        *(int*)((byte*)b + 8) = items.Count;
        *(int*)((byte*)b + 12) = items.Count;
    }

    /// <summary>CStringArray::InsertAt: a copy of the text goes in at nIndex, past the end growing the array.</summary>
    internal static void abjk(CStringArray* b, int nIndex, sbyte* newElement)
    {
        List<IntPtr> items = Strings(b);
        while (items.Count < nIndex)
            items.Add(Marshal.StringToHGlobalAnsi(""));
        items.Insert(nIndex, Marshal.StringToHGlobalAnsi(new string(newElement)));
        StoreStrings(b, items);
    }

    internal static void abjk(CStringArray* b, int nIndex, ATL.bb* newElement) { abjk(b, nIndex, newElement->m_pszData); }

    /// <summary>CStringArray::SetSize: shrinking frees the elements past the new size.</summary>
    internal static void abjo(CStringArray* b, int nNewSize, int nGrowBy)
    {
        // Here and in SetArraySize, nGrowBy is ignored and the size at offset 12 is always set
        // equal to the count, whereas MFC grows storage in nGrowBy steps and can keep more room
        // than it has elements.
        List<IntPtr> items = Strings(b);
        while (items.Count > nNewSize)
        {
            Marshal.FreeHGlobal(items[items.Count - 1]);
            items.RemoveAt(items.Count - 1);
        }
        while (items.Count < nNewSize)
            items.Add(Marshal.StringToHGlobalAnsi(""));
        StoreStrings(b, items);
    }

    /// <summary>CArray::SetSize over a record with its elements at offset 4 and the count at 8.</summary>
    static void SetArraySize(byte* b, int nNewSize, int elementSize)
    {
        byte* old = *(byte**)(b + 4);
        int count = *(int*)(b + 8);
        byte* data = nNewSize == 0 ? null : (byte*)Marshal.AllocHGlobal(nNewSize * elementSize);
        if (data != null)
        {
            ZeroMemory(data, nNewSize * elementSize);
            if (old != null)
                Buffer.MemoryCopy(old, data, nNewSize * elementSize, Math.Min(count, nNewSize) * elementSize);
        }
        if (old != null)
            Marshal.FreeHGlobal((IntPtr)old);
        *(byte**)(b + 4) = data;
        *(int*)(b + 8) = nNewSize;
        *(int*)(b + 12) = nNewSize;
    }

    internal static void aagn(vc* b, int nNewSize, int nGrowBy) { SetArraySize((byte*)b, nNewSize, 1); }
    internal static void aaih(vi* b, int nNewSize, int nGrowBy) { SetArraySize((byte*)b, nNewSize, 4); }

    // ---- CArchive over a byte buffer ----

    /// <summary>CArchive::Read: copies what is left, up to nMax bytes, and returns how many.</summary>
    internal static uint abkc(CArchive* ar, void* lpBuf, uint nMax)
    {
        uint n = Math.Min(nMax, (uint)(ar->m_nLength - ar->m_nPosition));
        Buffer.MemoryCopy(ar->m_lpBuffer + ar->m_nPosition, lpBuf, n, n);
        ar->m_nPosition += (int)n;
        return n;
    }

    /// <summary>CArchive::Write: past the end of the buffer it throws.</summary>
    internal static void abkd(CArchive* ar, void* lpBuf, uint nMax)
    {
        // MFC's CArchive::Write flushes a full buffer to the archive's file and keeps writing;
        // this one has no file, so it throws cause 1 instead.
        if (nMax > (uint)(ar->m_nLength - ar->m_nPosition))
            AfxThrowArchiveException(1, 0);
        Buffer.MemoryCopy(lpBuf, ar->m_lpBuffer + ar->m_nPosition, nMax, nMax);
        ar->m_nPosition += (int)nMax;
    }

    internal static uint abke(CArchive* ar)
    {
        uint count;
        if (abkc(ar, &count, 4) != 4)
            AfxThrowArchiveException(3, 0);
        return count;
    }

    internal static void abkf(CArchive* ar, uint dwCount) { abkd(ar, &dwCount, 4); }

    // ---- files ----

    internal static int CopyFileA(sbyte* lpExistingFileName, sbyte* lpNewFileName, int bFailIfExists)
    {
        // Only IOException becomes 0 here; access denied or a malformed path throws instead, while
        // Windows returns 0 for every failure.
        try { File.Copy(new string(lpExistingFileName), new string(lpNewFileName), bFailIfExists == 0); return 1; }
        catch (IOException) { return 0; }
    }

    internal static int MoveFileA(sbyte* lpExistingFileName, sbyte* lpNewFileName)
    {
        try { File.Move(new string(lpExistingFileName), new string(lpNewFileName)); return 1; }
        catch (IOException) { return 0; }
    }

    static uint CopyOut(string text, sbyte* buffer, uint size)
    {
        int n = Math.Min(text.Length, (int)size - 1);
        for (int i = 0; i < n; i++)
            buffer[i] = (sbyte)text[i];
        buffer[n] = 0;
        return (uint)n;
    }

    /// <summary>Names a file PREFIXhhhh.tmp in the folder; with uUnique 0 it picks an unused number and creates the file.</summary>
    internal static uint GetTempFileNameA(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
    {
        string folder = new string(lpPathName), prefix = new string(lpPrefixString);
        prefix = prefix.Substring(0, Math.Min(3, prefix.Length));
        // The search starts at 1, so names come out in order from PRE0001.tmp, whereas Windows
        // starts from a number taken from the system time.
        uint unique = uUnique == 0 ? 1 : uUnique & 0xFFFF;
        string name = Path.Combine(folder, prefix + unique.ToString("X4") + ".tmp");
        for (; uUnique == 0 && File.Exists(name); unique++)
            name = Path.Combine(folder, prefix + (unique + 1).ToString("X4") + ".tmp");
        if (uUnique == 0)
            File.Create(name).Dispose();
        CopyOut(name, lpTempFileName, 260);
        return unique;
    }

    /// <summary>Reads key = value under [section] of an INI file, or gives the default.</summary>
    internal static uint GetPrivateProfileStringA(sbyte* lpAppName, sbyte* lpKeyName, sbyte* lpDefault, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
    {
        // A null section or key reads here as an empty name and so finds nothing, giving the
        // default, while Windows returns the list of section or key names; Windows also drops
        // quotes around a value, which this keeps.
        string section = null, value = lpDefault == null ? "" : new string(lpDefault);
        string app = new string(lpAppName), key = new string(lpKeyName), file = new string(lpFileName);
        if (File.Exists(file))
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (eq > 0 && string.Equals(section, app, StringComparison.OrdinalIgnoreCase) && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    value = line.Substring(eq + 1).Trim();
                    break;
                }
            }
        return CopyOut(value, lpReturnedString, nSize);
    }

    // ---- the rest of Win32 and MFC: plain stand-ins ----

    static readonly IntPtr moduleState = Zeroed(16);

    /// <summary>
    /// Returns 16 zeroed bytes, so any field read through it is zero, whereas MFC's module state
    /// describes the running module.
    /// </summary>
    internal static void* AfxGetModuleState() { return (void*)moduleState; }
    internal static HINSTANCE__* AfxFindResourceHandle(ushort lpszName, int lpszType) { return null; }
    internal static HINSTANCE__* GetModuleHandleA(sbyte* lpModuleName) { return null; }
    internal static HINSTANCE__* LoadLibraryA(sbyte* lpLibFileName) { return null; }
    internal static HBITMAP__* LoadBitmapW(HINSTANCE__* hInstance, ushort lpBitmapName) { return null; }
    internal static HMENU__* LoadMenuW(HINSTANCE__* hInstance, ushort lpMenuName) { return null; }
    internal static HICON__* LoadCursorA(HINSTANCE__* hInstance, sbyte* lpCursorName) { return null; }
    internal static int zpg(CDialog* b, sbyte* lpszTemplateName, CWnd* pParentWnd) { return 0; }
    internal static int abip(CWnd* b) { return 0; }
    internal static int abio(CWnd* b, sbyte* lpszText, sbyte* lpszCaption, uint nType) { return 0; }
    /// <summary>
    /// Nothing is shown and 0 is returned, while Windows shows the box and returns the ID of the
    /// pressed button, never 0 on success; code waiting for IDOK or IDYES sees neither.
    /// </summary>
    internal static int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType) { return 0; }
    internal static void abji(int app) { }
    internal static int abhp(CGdiObject* b, void* hObject) { *(void**)((byte*)b + 4) = hObject; return hObject == null ? 0 : 1; }
    internal static CGdiObject* abhq(void* hObject) { return null; }
    internal static CMenu* abjb(HMENU__* hMenu) { return null; }
    internal static int abjl(CMenu* b, HMENU__* hMenu) { *(HMENU__**)((byte*)b + 4) = hMenu; return hMenu == null ? 0 : 1; }
    internal static void* abjn(int hdc, void* hObject) { return null; }
    internal static int abkh(CWnd* b, int nBar, tagSCROLLINFO* lpScrollInfo, int bRedraw) { return 0; }
    internal static int abki(CWnd* b, int nBar, tagSCROLLINFO* lpScrollInfo, uint nMask) { return 0; }
    internal static int SendMessageA(int hWnd, uint Msg, uint wParam, int lParam) { return 0; }
    internal static int SendMessageA(int hWnd, uint Msg, uint wParam, sbyte* lParam) { return 0; }
    internal static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam) { return 0; }
    internal static int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam) { return 0; }
    internal static int BringWindowToTop(int hWnd) { return 0; }
    internal static int ClientToScreen(int hWnd, tagPOINT* lpPoint) { return 0; }
    internal static int ScreenToClient(HWND__* hWnd, tagPOINT* lpPoint) { return 0; }
    internal static int EnableWindow(int hWnd, int bEnable) { return 0; }
    internal static int IsIconic(int hWnd) { return 0; }
    internal static int IsZoomed(HWND__* hWnd) { return 0; }
    internal static int IsWindowVisible(int hWnd) { return 0; }
    internal static int UpdateWindow(HWND__* hWnd) { return 0; }
    internal static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase) { return 0; }
    internal static int DrawMenuBar(HWND__* hWnd) { return 0; }
    internal static int DragDetect(HWND__* hwnd, tagPOINT pt) { return 0; }
    internal static int GetClassNameA(HWND__* hWnd, sbyte* lpClassName, int nMaxCount) { return 0; }
    internal static int KillTimer(HWND__* hWnd, uint uIDEvent) { return 0; }
    internal static int OpenClipboard(HWND__* hWndNewOwner) { return 0; }
    internal static HWND__* GetFocus() { return null; }
    internal static HWND__* GetCapture() { return null; }
    internal static HWND__* SetCapture(HWND__* hWnd) { return null; }
    internal static HWND__* GetActiveWindow() { return null; }
    internal static HWND__* SetActiveWindow(HWND__* hWnd) { return null; }
    internal static HWND__* GetDesktopWindow() { return null; }
    internal static HWND__* GetParent(HWND__* hWnd) { return null; }
    internal static HWND__* SetParent(HWND__* hWndChild, HWND__* hWndNewParent) { return null; }
    internal static HWND__* GetWindow(HWND__* hWnd, uint uCmd) { return null; }
    internal static int GetScrollPos(HWND__* hWnd, int nBar) { return 0; }
    internal static int SetScrollPos(HWND__* hWnd, int nBar, int nPos, int bRedraw) { return 0; }
    internal static int GetScrollRange(HWND__* hWnd, int nBar, int* lpMinPos, int* lpMaxPos) { return 0; }
    internal static HMENU__* CreatePopupMenu() { return null; }
    internal static HMENU__* GetSubMenu(int hMenu, int nPos) { return null; }
    internal static HMENU__* GetSystemMenu(HWND__* hWnd, int bRevert) { return null; }
    internal static int AppendMenuA(int hMenu, uint uFlags, uint uIDNewItem, sbyte* lpNewItem) { return 0; }
    internal static int InsertMenuA(int hMenu, uint uPosition, uint uFlags, uint uIDNewItem, sbyte* lpNewItem) { return 0; }
    internal static int ModifyMenuA(int hMnu, uint uPosition, uint uFlags, uint uIDNewItem, sbyte* lpNewItem) { return 0; }
    internal static int DeleteMenu(HMENU__* hMenu, uint uPosition, uint uFlags) { return 0; }
    internal static int RemoveMenu(HMENU__* hMenu, uint uPosition, uint uFlags) { return 0; }
    internal static uint CheckMenuItem(int hMenu, uint uIDCheckItem, uint uCheck) { return 0; }
    internal static int EnableMenuItem(int hMenu, uint uIDEnableItem, uint uEnable) { return 0; }
    internal static uint GetMenuState(HMENU__* hMenu, uint uId, uint uFlags) { return 0; }
    internal static int GetMenuItemCount(int hMenu) { return 0; }
    internal static uint GetMenuItemID(int hMenu, int nPos) { return 0; }
    internal static int GetMenuItemInfoA(HMENU__* hmenu, uint item, int fByPosition, tagMENUITEMINFOA* lpmii) { return 0; }
    internal static int SetMenuItemInfoA(int hmenu, uint item, int fByPositon, tagMENUITEMINFOA* lpmii) { return 0; }
    internal static int SetMenuItemBitmaps(int hMenu, uint uPosition, uint uFlags, HBITMAP__* hBitmapUnchecked, HBITMAP__* hBitmapChecked) { return 0; }
    internal static int BitBlt(HDC__* hdc, int x, int y, int cx, int cy, HDC__* hdcSrc, int x1, int y1, uint rop) { return 0; }
    internal static int Rectangle(HDC__* hdc, int left, int top, int right, int bottom) { return 0; }
    internal static int Rectangle(int hdc, int left, int top, int right, int bottom) { return 0; }
    internal static int FillRect(int hDC, tagRECT* lprc, HBRUSH__* hbr) { return 0; }
    internal static int FrameRect(HDC__* hDC, tagRECT* lprc, HBRUSH__* hbr) { return 0; }
    internal static int DrawFocusRect(HDC__* hDC, tagRECT* lprc) { return 0; }
    internal static int DrawTextA(HDC__* hdc, sbyte* lpchText, int cchText, tagRECT* lprc, uint format) { return 0; }
    internal static int GetTextMetricsA(HDC__* hdc, tagTEXTMETRICA* lptm) { return 0; }
    internal static int GetDeviceCaps(HDC__* hdc, int index) { return 0; }
    internal static int LPtoDP(HDC__* hdc, tagPOINT* lppt, int c) { return 0; }
    internal static int GetObjectA(int h, int c, void* pv) { return 0; }
    internal static void* GetStockObject(int i) { return null; }
    internal static HBRUSH__* GetSysColorBrush(int nIndex) { return null; }
    internal static HBRUSH__* CreateSolidBrush(uint color) { return null; }
    internal static HPEN__* CreatePen(int iStyle, int cWidth, uint color) { return null; }
    internal static HPEN__* ExtCreatePen(uint iPenStyle, uint cWidth, tagLOGBRUSH* plbrush, uint cStyle, uint* pstyle) { return null; }
    internal static void* CreateFontIndirectA(tagLOGFONTA* lplf) { return null; }
    internal static HBITMAP__* CreateBitmap(int nWidth, int nHeight, uint nPlanes, uint nBitCount, void* lpBits) { return null; }
    internal static HRGN__* CreateRectRgn(int x1, int y1, int x2, int y2) { return null; }
    internal static HRGN__* CreateEllipticRgn(int x1, int y1, int x2, int y2) { return null; }
    internal static HRGN__* CreatePolygonRgn(tagPOINT* pptl, int cPoint, int iMode) { return null; }
    internal static int CombineRgn(int hrgnDst, HRGN__* hrgnSrc1, HRGN__* hrgnSrc2, int iMode) { return 0; }
    internal static int PtInRegion(int hrgn, int x, int y) { return 0; }
    internal static void SysFreeString(int bstrString) { }
}
