/*
 * Gathers small static helpers that work on native MFC-style objects through raw pointers. Most
 * wrappers read the native handle stored at a fixed byte offset in the object and pass it to a
 * Win32 call: offset 32 for windows and controls, offset 4 for menus, device contexts and GDI
 * objects. The parameterless methods derive one static double from another, scaling by 1/60,
 * 1/1000 or 1/2, and they form chains, so each must run after the method that sets its input. The
 * file also holds float math shims, overflow-checked integer arithmetic and a linked list of heap
 * buffers.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Builds a copy of _Src at _Pdest through abif; a null _Pdest skips the copy. The flag c
    /// becomes true only after the copy returns, so the finally block deletes _Pdest only when abif
    /// threw.
    /// </summary>
    unsafe internal static void znf(std.ms* _Alval, c_FASTTemplateUnit* _Pdest, c_FASTTemplateUnit* _Src)
    {
        bool c = false;
        try
        {
            if (_Pdest != null)
            {
                abif(_Pdest, _Src);
            }
            c = true;
        }
        finally
        {
            if (!c)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    unsafe internal static c_FASTTemplateUnit* zng(std.ll* b, c_FASTTemplateUnit* _First, c_FASTTemplateUnit* _Last, c_FASTTemplateUnit* _Ptr)
    {
        // Passes the address 12 bytes into b, read as a std.ms*, together with a default
        // non-scalar iterator tag, so znv gets the range and destination unchanged.
        return znv(_First, _Last, _Ptr, (std.ms*)((IntPtr)b + 12), 0, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Copies the leading int of _Src, then copies the c_FASTTemplate 4 bytes in through abik. If
    /// abik throws, c stays false and the finally block deletes _Pdest.
    /// </summary>
    unsafe internal static void zns(std.mf* _Alval, std.lq* _Pdest, std.qb* _Src)
    {
        bool c = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                abik((c_FASTTemplate*)((IntPtr)_Pdest + 4), (c_FASTTemplate*)((IntPtr)_Src + 4));
            }
            c = true;
        }
        finally
        {
            if (!c)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded copy as znf: the finally block deletes _Pdest when abif throws before h is set.
    /// </summary>
    unsafe internal static void znw(std.ms* _Alval, c_FASTTemplateUnit* _Pdest, c_FASTTemplateUnit* _Src)
    {
        bool h = false;
        try
        {
            if (_Pdest != null)
            {
                abif(_Pdest, _Src);
            }
            h = true;
        }
        finally
        {
            if (!h)
            {
                delete(_Pdest, _Pdest);
            }
        }
    }

    /// <summary>
    /// Needs cop from zob, which needs con from zoa. For example, com = 7200 gives con = 120, cop =
    /// 2 and cmi = 0.002.
    /// </summary>
    unsafe static internal void znx()
    {
        cmi = cop * 0.001;
    }

    /// <summary>
    /// Must run after znx, because it halves cmi.
    /// </summary>
    unsafe static internal void zny()
    {
        cmk = cmi * 0.5;
    }

    unsafe static internal void znz()
    {
        cmm = cop * 0.5;
    }

    /// <summary>
    /// 1.6666666666666666E-2 is 1/60, so this divides com by 60. For example, 120 becomes 2.
    /// </summary>
    unsafe static internal void zoa()
    {
        con = com * 1.6666666666666666E-2;
    }

    unsafe static internal void zob()
    {
        cop = con * 1.6666666666666666E-2;
    }

    /// <summary>
    /// Must run after zob.
    /// </summary>
    unsafe static internal void zoc()
    {
        cor = cop * 0.5;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool zod(std.pz* b)
    {
        return *(int*)b == *(int*)((IntPtr)b + 4);
    }

    /// <summary>
    /// Depends on crg, so zoh and then zoi must run first.
    /// </summary>
    unsafe static internal void zoe()
    {
        coz = crg * 0.001;
    }

    /// <summary>
    /// Must run after zoe, because it halves coz.
    /// </summary>
    unsafe static internal void zof()
    {
        cpb = coz * 0.5;
    }

    unsafe static internal void zog()
    {
        cpd = crg * 0.5;
    }

    unsafe static internal void zoh()
    {
        cre = crd * 1.6666666666666666E-2;
    }

    unsafe static internal void zoi()
    {
        // Second 1/60 step of this chain. Its result crg feeds zoe, zog and zoj.
        crg = cre * 1.6666666666666666E-2;
    }

    unsafe static internal void zoj()
    {
        cri = crg * 0.5;
    }

    /// <summary>
    /// Delegates to zoo after viewing both operands as std.gg*, then returns b so calls can be
    /// chained.
    /// </summary>
    unsafe static internal std.gf* zok(std.gf* b, std.gf* _Right)
    {
        zoo((std.gg*)b, (std.gg*)_Right);
        return b;
    }

    /// <summary>
    /// Copies the int at offset 4 of b into the first int of c and returns c.
    /// </summary>
    unsafe static internal std.ga* zon(std.gg* b, std.ga* c)
    {
        *(int*)c = *(int*)((IntPtr)b + 4);
        return c;
    }

    /// <summary>
    /// Starts the crr to crs to cru to crw chain. Run zot, then zou, then zov.
    /// </summary>
    unsafe static internal void zot()
    {
        crs = crr * 1.6666666666666666E-2;
    }

    unsafe static internal void zou()
    {
        cru = crs * 1.6666666666666666E-2;
    }

    unsafe static internal void zov()
    {
        crw = cru * 0.5;
    }

    /// <summary>
    /// Stores the serial date from YMDHMS_MS_DATETIME in the first 8 bytes of b, with milliseconds
    /// fixed at 0, and returns b.
    /// </summary>
    unsafe static internal SCDateTime* zow(SCDateTime* b, int Year, int Month, int Day, int Hour, int Minute, int Second)
    {
        *(double*)b = YMDHMS_MS_DATETIME(Year, Month, Day, Hour, Minute, Second, 0);
        return b;
    }

    /// <summary>
    /// Reads cum, which zpb sets from cuk (itself set by zpa), so run zpa and zpb first.
    /// </summary>
    unsafe static internal void zox()
    {
        csf = cum * 0.001;
    }

    unsafe static internal void zoy()
    {
        csh = csf * 0.5;
    }

    unsafe static internal void zoz()
    {
        csj = cum * 0.5;
    }

    /// <summary>
    /// Start of the cuj chain: cuk = cuj/60, then zpb divides by 60 again.
    /// </summary>
    unsafe static internal void zpa()
    {
        cuk = cuj * 1.6666666666666666E-2;
    }

    unsafe static internal void zpb()
    {
        cum = cuk * 1.6666666666666666E-2;
    }

    unsafe static internal void zpc()
    {
        cuo = cum * 0.5;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool yql(ATL.bb* str1, ATL.bb* str2)
    {
        return abft(str1, abfl((ATL.bd*)str2)) != 0;
    }

    /// <summary>
    /// The cxa chain runs zpd, then zpe, then zpf. Each step reads the field the previous one
    /// wrote.
    /// </summary>
    unsafe static internal void zpd()
    {
        cxb = cxa * 1.6666666666666666E-2;
    }

    unsafe static internal void zpe()
    {
        cxd = cxb * 1.6666666666666666E-2;
    }

    unsafe static internal void zpf()
    {
        cxf = cxd * 0.5;
    }

    /// <summary>
    /// Truncates the template ID to 16 bits and passes it as a pointer-sized value to the
    /// string-template overload. For example, 70000 becomes 4464.
    /// </summary>
    unsafe static internal int zpg(CDialog* b, uint nIDTemplate, CWnd* pParentWnd)
    {
        return zpg(b, (sbyte*)(ushort)nIDTemplate, pParentWnd);
    }

    unsafe static internal CWnd* zph()
    {
        // Wraps the focus window's handle through abin, so the result is whatever abin maps that
        // handle to.
        return abin(GetFocus());
    }

    /// <summary>
    /// Each control wrapper below reads the window handle at byte offset 32 of the object and sends
    /// a fixed message number through SendMessageA. The button and list box calls pass their index
    /// or flag as the first parameter and a string pointer, when one is used, as the second.
    /// </summary>
    unsafe static internal int zpi(CButton* b)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 240, 0, 0);
    }

    unsafe static internal int zpj(CListBox* b, sbyte* lpszItem)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 384, 0, lpszItem);
    }

    /// <summary>
    /// The index is cast to uint, so -1 arrives as 0xFFFFFFFF.
    /// </summary>
    unsafe static internal int zpk(CListBox* b, int nIndex, sbyte* lpszItem)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 385, (uint)nIndex, lpszItem);
    }

    unsafe static internal void zpl(CListBox* b)
    {
        SendMessageA(*(int*)((IntPtr)b + 32), 388, 0, 0);
    }

    unsafe static internal int zpm(CWnd* b, sbyte* lpszText, sbyte* lpszCaption, uint nType)
    {
        // Forwards unchanged to abio; b is not dereferenced here.
        return abio(b, lpszText, lpszCaption, nType);
    }

    unsafe static internal int zpn(CListBox* b, uint nIndex)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 386, nIndex, 0);
    }

    unsafe static internal int zpo(CListBox* b)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 392, 0, 0);
    }

    /// <summary>
    /// Ignores lpMMI and forwards only b to abip. zpr, zsj and zvr likewise drop their message
    /// arguments.
    /// </summary>
    unsafe static internal void zpp(CWnd* b, tagMINMAXINFO* lpMMI)
    {
        abip(b);
    }

    unsafe static internal int zpq(CRect* b)
    {
        // Returns IsRectEmpty's nonzero or zero result for the CRect viewed as a tagRECT.
        return IsRectEmpty((tagRECT*)b);
    }

    unsafe static internal void zpr(CWnd* b, uint nType, int cx, int cy)
    {
        abip(b);
    }

    unsafe static internal int zps(CListBox* b)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 395, 0, 0);
    }

    unsafe static internal int zpt(CListBox* b, int nSelect)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 390, (uint)nSelect, 0);
    }

    unsafe static internal void zpu(CButton* b, int nCheck)
    {
        SendMessageA(*(int*)((IntPtr)b + 32), 241, (uint)nCheck, 0);
    }

    unsafe static internal void zqc(CWnd* b, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Passes 0 to disable the window; zqe passes 1 to enable it.
    /// </summary>
    unsafe static internal void zqd(CWnd* b)
    {
        EnableWindow(*(int*)((IntPtr)b + 32), 0);
    }

    unsafe static internal void zqe(CWnd* b)
    {
        EnableWindow(*(int*)((IntPtr)b + 32), 1);
    }

    /// <summary>
    /// The dly chain: run zqh, then zqi, then zqj.
    /// </summary>
    unsafe static internal void zqh()
    {
        dlz = dly * 1.6666666666666666E-2;
    }

    unsafe static internal void zqi()
    {
        dmb = dlz * 1.6666666666666666E-2;
    }

    unsafe static internal void zqj()
    {
        dmd = dmb * 0.5;
    }

    /// <summary>
    /// Reads dsd, which zqm sets after zql, so both must run first.
    /// </summary>
    unsafe static internal void zqk()
    {
        drv = dsd * 0.001;
    }

    unsafe static internal void zql()
    {
        dsb = dsa * 1.6666666666666666E-2;
    }

    unsafe static internal void zqm()
    {
        dsd = dsb * 1.6666666666666666E-2;
    }

    unsafe static internal void zqn()
    {
        dsf = dsd * 0.5;
    }

    /// <summary>
    /// The dwi chain: run zqp, then zqq, then zqr.
    /// </summary>
    unsafe static internal void zqp()
    {
        dwj = dwi * 1.6666666666666666E-2;
    }

    unsafe static internal void zqq()
    {
        dwl = dwj * 1.6666666666666666E-2;
    }

    unsafe static internal void zqr()
    {
        dwn = dwl * 0.5;
    }

    unsafe static internal int zqs(CEdit* b)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 186, 0, 0);
    }

    /// <summary>
    /// The first message parameter carries nChars and the second carries nLines, the reverse of the
    /// parameter order.
    /// </summary>
    unsafe static internal void zqt(CEdit* b, int nLines, int nChars)
    {
        SendMessageA(*(int*)((IntPtr)b + 32), 182, (uint)nChars, nLines);
    }

    /// <summary>
    /// Stores nMaxLength as a 16-bit count in the buffer's first two bytes before sending, so the
    /// buffer must hold at least 2 bytes. Values above 32767 wrap to negative when cast to short.
    /// </summary>
    unsafe static internal int zqu(CEdit* b, int nIndex, sbyte* lpszBuffer, int nMaxLength)
    {
        *(short*)lpszBuffer = (short)nMaxLength;
        return SendMessageA(*(int*)((IntPtr)b + 32), 196, (uint)nIndex, lpszBuffer);
    }

    unsafe static internal int zqv(CEdit* b, int nIndex)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 201, (uint)nIndex, 0);
    }

    /// <summary>
    /// Combo box wrappers follow the same handle-at-offset-32 pattern, with fixed message numbers.
    /// </summary>
    unsafe static internal int zqw(CComboBox* b)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 327, 0, 0);
    }

    unsafe static internal int zqx(CComboBox* b, int nSelect)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 334, (uint)nSelect, 0);
    }

    unsafe static internal int zqy(CComboBox* b, sbyte* lpszString)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 323, 0, lpszString);
    }

    unsafe static internal void zqz(CComboBox* b)
    {
        SendMessageA(*(int*)((IntPtr)b + 32), 331, 0, 0);
    }

    /// <summary>
    /// Treats the destination as an 8-byte buffer. strcpy_s fails when the source plus its
    /// terminator needs more than 8 bytes, for example a source of 8 characters.
    /// </summary>
    unsafe static internal int zrc(a.eo* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Dest, 8, _Source);
    }

    /// <summary>
    /// Also capped at 8 bytes. _Count limits how many source characters are copied.
    /// </summary>
    unsafe static internal int zrd(a.eo* _Dest, sbyte* _Source, uint _Count)
    {
        return strncpy_s((sbyte*)_Dest, 8, _Source, _Count);
    }

    /// <summary>
    /// Both zre and zrf read dyt, so zrh and zri must run before them, and zrg must follow zrf.
    /// </summary>
    unsafe static internal void zre()
    {
        dyj = dyt * 0.5;
    }

    unsafe static internal void zrf()
    {
        dyl = dyt * 0.001;
    }

    unsafe static internal void zrg()
    {
        dyn = dyl * 0.5;
    }

    unsafe static internal void zrh()
    {
        dyr = dyq * 1.6666666666666666E-2;
    }

    unsafe static internal void zri()
    {
        dyt = dyr * 1.6666666666666666E-2;
    }

    unsafe static internal void zrj()
    {
        dyv = dyt * 0.5;
    }

    /// <summary>
    /// Computes in double through Math.Pow, then rounds to float.
    /// </summary>
    internal static float powf(float _X, float _Y)
    {
        return (float)System.Math.Pow(_X, _Y);
    }

    /// <summary>
    /// Fills left, top, right and bottom at offsets 0, 4, 8 and 12 and returns c, without
    /// normalizing the order.
    /// </summary>
    unsafe static internal CRect* yjg(CRect* c, int l, int t, int r, int b)
    {
        *(int*)c = l;
        *(int*)((IntPtr)c + 4) = t;
        *(int*)((IntPtr)c + 8) = r;
        *(int*)((IntPtr)c + 12) = b;
        return c;
    }

    /// <summary>
    /// Uses the DC handle at offset 4. zvf turns a null brush pointer into a null brush handle.
    /// </summary>
    unsafe static internal void zrp(CDC* b, tagRECT* lpRect, CBrush* pBrush)
    {
        FillRect(*(int*)((IntPtr)b + 4), lpRect, zvf(pBrush));
    }

    /// <summary>
    /// Zeroes both 32-bit fields, cx and cy.
    /// </summary>
    unsafe static internal CSize* zru(CSize* b)
    {
        *(int*)b = 0;
        *(int*)((IntPtr)b + 4) = 0;
        return b;
    }

    /// <summary>
    /// Treats the destination as 2048 bytes; zrw appends within the same 2048-byte limit.
    /// </summary>
    unsafe static internal int zrv(a.rs* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Dest, 2048, _Source);
    }

    unsafe static internal int zrw(a.rs* _Dest, sbyte* _Source)
    {
        return strcat_s((sbyte*)_Dest, 2048, _Source);
    }

    unsafe static internal int zrx(CWnd* b)
    {
        return IsWindowVisible(*(int*)((IntPtr)b + 32));
    }

    /// <summary>
    /// Reads eli, which zsa sets later in this file, so zsa must run before zry, and zry before
    /// zrz.
    /// </summary>
    unsafe static internal void zry()
    {
        elc = eli * 1.6666666666666666E-2;
    }

    unsafe static internal void zrz()
    {
        ele = elc * 0.5;
    }

    unsafe static internal void zsa()
    {
        eli = elh * 1.6666666666666666E-2;
    }

    unsafe static internal int zsc(CWnd* b)
    {
        return IsIconic(*(int*)((IntPtr)b + 32));
    }

    /// <summary>
    /// Menu wrappers read the menu handle at offset 4 rather than 32.
    /// </summary>
    unsafe static internal uint zsd(CMenu* b, uint nIDCheckItem, uint nCheck)
    {
        return CheckMenuItem(*(int*)((IntPtr)b + 4), nIDCheckItem, nCheck);
    }

    unsafe static internal int zse(CMenu* b, uint nPosition, uint nFlags, uint nIDNewItem, sbyte* lpszNewItem)
    {
        return ModifyMenuA(*(int*)((IntPtr)b + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }

    unsafe static internal uint zsf(CMenu* b, int nPos)
    {
        return GetMenuItemID(*(int*)((IntPtr)b + 4), nPos);
    }

    unsafe static internal uint zsg(CMenu* b, uint nIDEnableItem, uint nEnable)
    {
        return (uint)EnableMenuItem(*(int*)((IntPtr)b + 4), nIDEnableItem, nEnable);
    }

    unsafe static internal CMenu* zsh(CMenu* b, int nPos)
    {
        // Converts the submenu handle through abjb, so the result depends on how abjb maps it.
        return abjb(GetSubMenu(*(int*)((IntPtr)b + 4), nPos));
    }

    unsafe static internal int zsi(CMenu* b)
    {
        return GetMenuItemCount(*(int*)((IntPtr)b + 4));
    }

    unsafe static internal void zsj(CWnd* b, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        abip(b);
    }

    unsafe static internal void zsk(CWnd* b)
    {
        BringWindowToTop(*(int*)((IntPtr)b + 32));
    }

    internal static float fabs(float _X)
    {
        return System.Math.Abs(_X);
    }

    /// <summary>
    /// Needs fay from ztb, which needs faw from zta.
    /// </summary>
    unsafe static internal void zsx()
    {
        fak = fay * 0.001;
    }

    unsafe static internal void zsy()
    {
        fam = fak * 0.5;
    }

    unsafe static internal void zsz()
    {
        fao = fay * 0.5;
    }

    unsafe static internal void zta()
    {
        faw = fav * 1.6666666666666666E-2;
    }

    unsafe static internal void ztb()
    {
        fay = faw * 1.6666666666666666E-2;
    }

    unsafe static internal void ztc()
    {
        fba = fay * 0.5;
    }

    /// <summary>
    /// Stores the date value in the first 8 bytes and sets the int at offset 8 to 0.
    /// </summary>
    unsafe static internal ATL.COleDateTime* ztd(ATL.COleDateTime* b, double dtSrc)
    {
        *(double*)b = dtSrc;
        *(int*)((IntPtr)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Raises _X to an integer power by squaring, working on the magnitude of _Y and taking the
    /// reciprocal at the end when _Y is negative. Example 2^5: b = 5 sets c = 2, then _X becomes 4
    /// and then 16, and the high bit makes c = 32. 2^-2 gives 1/4 = 0.25, and _Y = 0 returns 1.
    /// Each product is rounded to float at every step.
    /// </summary>
    internal static float ztf(float _X, int _Y)
    {
        uint b;
        if (_Y >= 0)
        {
            b = (uint)_Y;
        }
        else
        {
            b = (uint)(-_Y);
        }
        float c = 1.0f;
        while (true)
        {
            if ((b & 1u) != 0u)
            {
                c = (float)((double)c * _X);
            }
            b = b >> 1;
            if (b == 0u)
            {
                break;
            }
            _X = (float)((double)_X * _X);
        }
        return _Y < 0 ? (float)(1.0 / c) : c;
    }

    internal static float pow(float _X, int _Y)
    {
        return ztf(_X, _Y);
    }

    /// <summary>
    /// Reads fbx, set by zti from fbw, so zti must run first, and zth after this.
    /// </summary>
    unsafe static internal void ztg()
    {
        fbr = fbx * 1.6666666666666666E-2;
    }

    unsafe static internal void zth()
    {
        fbt = fbr * 0.5;
    }

    unsafe static internal void zti()
    {
        fbx = fbw * 1.6666666666666666E-2;
    }

    /// <summary>
    /// Halves fpk, so it must run after zug.
    /// </summary>
    unsafe static internal void ztl()
    {
        fnr = fpk * 0.5;
    }

    unsafe static internal int ztm(CFont* b, tagLOGFONTA* lpLogFont)
    {
        // Creates the GDI object and hands the raw handle to abhp, which attaches it to b and
        // supplies the result. ztn, ztp, zvg, zwl, zwm and zxk follow the same pattern.
        return abhp((CGdiObject*)b, CreateFontIndirectA(lpLogFont));
    }

    unsafe static internal int ztn(CPen* b, int nPenStyle, int nWidth, tagLOGBRUSH* pLogBrush, int nStyleCount, uint* lpStyle)
    {
        return abhp((CGdiObject*)b, ExtCreatePen((uint)nPenStyle, (uint)nWidth, pLogBrush, (uint)nStyleCount, lpStyle));
    }

    unsafe static internal void zto(ATL.CComBSTR* b)
    {
        // Frees the BSTR held in the first 4 bytes of the wrapper; the stored value itself is not
        // cleared.
        SysFreeString(*(int*)b);
    }

    unsafe static internal int DrawText(HDC__* hdc, sbyte* lpchText, int cchText, tagRECT* lprc, uint format)
    {
        return DrawTextA(hdc, lpchText, cchText, lprc, format);
    }

    internal static float log10(float _X)
    {
        return (float)System.Math.Log10(_X);
    }

    unsafe static internal int ztp(CRgn* b, int x1, int y1, int x2, int y2)
    {
        return abhp((CGdiObject*)b, CreateRectRgn(x1, y1, x2, y2));
    }

    /// <summary>
    /// Returns null for a null wrapper; otherwise returns the handle stored at offset 4.
    /// </summary>
    unsafe static internal HRGN__* ztq(CRgn* b)
    {
        return b == null ? null : (HRGN__*)*(int*)((IntPtr)b + 4);
    }

    unsafe static internal void* ztu(CGdiObject* b)
    {
        return b == null ? null : (void*)*(int*)((IntPtr)b + 4);
    }

    unsafe static internal int ztn(CPen* b, int nPenStyle, int nWidth, uint crColor)
    {
        return abhp((CGdiObject*)b, CreatePen(nPenStyle, nWidth, crColor));
    }

    /// <summary>
    /// Sets the list head to 0, making the buffer list empty before zub links nodes in.
    /// </summary>
    unsafe static internal ATL._ATL_SAFE_ALLOCA_IMPL.bc* ztw(ATL._ATL_SAFE_ALLOCA_IMPL.bc* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Compares the two GUIDs one byte at a time over all 16 bytes. Returns 1 only when every byte
    /// matches and 0 at the first difference.
    /// </summary>
    unsafe static internal int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        byte* left = (byte*)rguid1;
        byte* right = (byte*)rguid2;
        for (uint i = 16; i > 0; i--)
        {
            if (*left != *right)
            {
                return 0;
            }
            left++;
            right++;
        }
        return 1;
    }

    unsafe static internal int zao(_GUID* guidOne, _GUID* guidOther)
    {
        return IsEqualGUID(guidOne, guidOther);
    }

    /// <summary>
    /// Multiplies in 64 bits, then checks that the product fits in an int. Adding 2^31 maps the int
    /// range onto 0..2^32-1. For example, 65536*32768 = 2^31 fails and leaves *piResult untouched,
    /// while -65536*32768 = -2^31 fits and returns 0.
    /// </summary>
    unsafe static internal int zty(int* piResult, int iLeft, int iRight)
    {
        long b = (long)iLeft * iRight;
        if ((ulong)(b + 2147483648L) <= 4294967295L)
        {
            *piResult = (int)b;
            return 0;
        }
        return -2147024362;
    }

    /// <summary>
    /// Adds two unsigned values, passing a fixed error code to yhf on overflow. For example,
    /// 0xFFFFFFFA + 8 has only 5 of headroom. If yhf returns, the result is 0.
    /// </summary>
    unsafe static internal uint zua(uint tLeft, uint tRight)
    {
        uint b = 0U;
        if (4294967295U - tLeft >= tRight)
        {
            b = tLeft + tRight;
        }
        else
        {
            yhf(-2147024362);
        }
        return b;
    }

    /// <summary>
    /// Allocates the request plus an 8-byte node header, links the node at the front of the list
    /// (the node's first int holds the old head) and returns the address just past the header. For
    /// example, a request of 100 mallocs 108 bytes. A failed malloc returns null and leaves the
    /// list unchanged.
    /// </summary>
    unsafe static internal void* zub(ATL._ATL_SAFE_ALLOCA_IMPL.bc* b, uint nRequestedSize)
    {
        ATL._ATL_SAFE_ALLOCA_IMPL.bc.CAtlSafeAllocBufferNode* c = (ATL._ATL_SAFE_ALLOCA_IMPL.bc.CAtlSafeAllocBufferNode*)malloc(zua(nRequestedSize, 8));
        if (c == null)
        {
            return null;
        }
        *(int*)c = *(int*)b;
        *(int*)b = (int)c;
        return (void*)((IntPtr)c + 8);
    }

    /// <summary>
    /// Math.Abs throws OverflowException for int.MinValue, because its magnitude does not fit in an
    /// int.
    /// </summary>
    internal static int abs(int _X)
    {
        return System.Math.Abs(_X);
    }

    unsafe static internal CWnd* zuc()
    {
        return abin(GetCapture());
    }

    internal static float atan(float _X)
    {
        return (float)System.Math.Atan(_X);
    }

    internal static float floor(float _X)
    {
        return (float)System.Math.Floor(_X);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool ysr(sbyte* psz1, ATL.bb* str2)
    {
        return abft(str2, psz1) == 0;
    }

    unsafe static internal int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    unsafe static internal CWinApp* AfxGetApp()
    {
        // Reads the pointer at offset 4 of the module state and returns it as the application
        // object.
        return (CWinApp*)*(int*)((IntPtr)AfxGetModuleState() + 4);
    }

    unsafe static internal CWaitCursor* zuf(CWaitCursor* b)
    {
        // Passes that same module-state pointer to abji and returns b unchanged.
        abji(*(int*)((IntPtr)AfxGetModuleState() + 4));
        return b;
    }

    /// <summary>
    /// Needs fpy, so zuk and zul must run first. zuh and ztl then read the fpk written here.
    /// </summary>
    unsafe static internal void zug()
    {
        fpk = fpy * 0.001;
    }

    unsafe static internal void zuh()
    {
        fpm = fpk * 0.5;
    }

    unsafe static internal void zui()
    {
        fpo = fpy * 0.5;
    }

    unsafe static internal void zuj()
    {
        fps = fpy * 0.5;
    }

    unsafe static internal void zuk()
    {
        fpw = fpv * 1.6666666666666666E-2;
    }

    unsafe static internal void zul()
    {
        fpy = fpw * 1.6666666666666666E-2;
    }

    /// <summary>
    /// SetRect and CopyRect operate on the CRect in place, since it shares the tagRECT layout.
    /// </summary>
    unsafe static internal void zum(CRect* b, int x1, int y1, int x2, int y2)
    {
        SetRect((tagRECT*)b, x1, y1, x2, y2);
    }

    unsafe static internal void zun(CRect* b, tagRECT* srcRect)
    {
        CopyRect((tagRECT*)b, srcRect);
    }

    unsafe static internal void zur(CPoint* b, int X, int Y)
    {
        *(int*)b = X;
        *(int*)((IntPtr)b + 4) = Y;
    }

    unsafe static internal CPoint* zus(CPoint* b)
    {
        *(int*)b = 0;
        *(int*)((IntPtr)b + 4) = 0;
        return b;
    }

    /// <summary>
    /// The target region's handle is read directly from offset 4, so b must not be null. The two
    /// source regions go through ztq, which turns a null wrapper into a null handle.
    /// </summary>
    unsafe static internal int zuv(CRgn* b, CRgn* pRgn1, CRgn* pRgn2, int nCombineMode)
    {
        return CombineRgn(*(int*)((IntPtr)b + 4), ztq(pRgn1), ztq(pRgn2), nCombineMode);
    }

    /// <summary>
    /// Needs fst from zvd, which follows zvc. zva must run after this.
    /// </summary>
    unsafe static internal void zuz()
    {
        fsi = fst * 0.001;
    }

    unsafe static internal void zva()
    {
        fsk = fsi * 0.5;
    }

    unsafe static internal void zvb()
    {
        fsm = fst * 0.5;
    }

    unsafe static internal void zvc()
    {
        fsr = fsq * 1.6666666666666666E-2;
    }

    unsafe static internal void zvd()
    {
        fst = fsr * 1.6666666666666666E-2;
    }

    unsafe static internal void zve()
    {
        fsv = fst * 0.5;
    }

    unsafe static internal HBRUSH__* zvf(CBrush* b)
    {
        return b == null ? null : (HBRUSH__*)*(int*)((IntPtr)b + 4);
    }

    /// <summary>
    /// Attaches a new solid brush through abhp.
    /// </summary>
    unsafe static internal int zvg(CBrush* b, uint crColor)
    {
        return abhp((CGdiObject*)b, CreateSolidBrush(crColor));
    }

    /// <summary>
    /// zvj and zvl read ftz, so zvm and zvn must run before them, and zvk must run after zvl.
    /// </summary>
    unsafe static internal void zvj()
    {
        ftn = ftz * 0.5;
    }

    unsafe static internal void zvk()
    {
        ftp = fts * 0.5;
    }

    unsafe static internal void zvl()
    {
        fts = ftz * 0.001;
    }

    internal static float abs(float _X)
    {
        return System.Math.Abs(_X);
    }

    /// <summary>
    /// The C# % operator keeps the sign of _X. For example, -7 % 3 gives -1.
    /// </summary>
    internal static float fmod(float _X, float _Y)
    {
        return _X % _Y;
    }

    unsafe static internal void zvm()
    {
        ftx = ftw * 1.6666666666666666E-2;
    }

    unsafe static internal void zvn()
    {
        ftz = ftx * 1.6666666666666666E-2;
    }

    unsafe static internal void zvo()
    {
        fub = ftz * 0.5;
    }

    /// <summary>
    /// Gets the item data as an unsigned value; zvq sets it, with dwItemData reinterpreted as int.
    /// </summary>
    unsafe static internal uint zvp(CListBox* b, int nIndex)
    {
        return (uint)SendMessageA(*(int*)((IntPtr)b + 32), 409, (uint)nIndex, 0);
    }

    unsafe static internal int zvq(CListBox* b, int nIndex, uint dwItemData)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 410, (uint)nIndex, (int)dwItemData);
    }

    unsafe static internal void zvr(CWnd* b, uint nIDEvent)
    {
        abip(b);
    }

    /// <summary>
    /// Zeroes both the date value and the int at offset 8.
    /// </summary>
    unsafe static internal ATL.COleDateTime* ztd(ATL.COleDateTime* b)
    {
        *(double*)b = 0.0;
        *(int*)((IntPtr)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// The gah chain runs zvs, then zvt, then zvu; the gbt and gep chains below follow the same
    /// pattern.
    /// </summary>
    unsafe static internal void zvs()
    {
        gai = gah * 1.6666666666666666E-2;
    }

    unsafe static internal void zvt()
    {
        gak = gai * 1.6666666666666666E-2;
    }

    unsafe static internal void zvu()
    {
        gam = gak * 0.5;
    }

    unsafe static internal int zvv(CComboBox* b, int nIndex, uint dwItemData)
    {
        return SendMessageA(*(int*)((IntPtr)b + 32), 337, (uint)nIndex, (int)dwItemData);
    }

    unsafe static internal void zvw()
    {
        gbu = gbt * 1.6666666666666666E-2;
    }

    unsafe static internal void zvx()
    {
        gbw = gbu * 1.6666666666666666E-2;
    }

    unsafe static internal void zvy()
    {
        gby = gbw * 0.5;
    }

    unsafe static internal uint zvz(CComboBox* b, int nIndex)
    {
        return (uint)SendMessageA(*(int*)((IntPtr)b + 32), 336, (uint)nIndex, 0);
    }

    unsafe static internal void zwd()
    {
        geq = gep * 1.6666666666666666E-2;
    }

    unsafe static internal void zwe()
    {
        ges = geq * 1.6666666666666666E-2;
    }

    unsafe static internal void zwf()
    {
        gev = ges * 0.5;
    }

    internal static float tan(float _X)
    {
        return (float)System.Math.Tan(_X);
    }

    unsafe static internal CSize* zru(CSize* b, int initCX, int initCY)
    {
        *(int*)b = initCX;
        *(int*)((IntPtr)b + 4) = initCY;
        return b;
    }

    /// <summary>
    /// Passes the point by value to PtInRect and returns its nonzero or zero result.
    /// </summary>
    unsafe static internal int zwg(CRect* b, tagPOINT point)
    {
        return PtInRect((tagRECT*)b, point);
    }

    unsafe static internal void zwh(CRect* b, int x, int y)
    {
        OffsetRect((tagRECT*)b, x, y);
    }

    unsafe static internal int zwi(CRgn* b, int x, int y)
    {
        return PtInRegion(*(int*)((IntPtr)b + 4), x, y);
    }

    unsafe static internal void zwj(CRect* b, int x, int y)
    {
        InflateRect((tagRECT*)b, x, y);
    }

    /// <summary>
    /// Puts the rectangle in normal order by swapping left and right, or top and bottom, when the
    /// first is larger. For example, (10, 5, 2, 8) becomes (2, 5, 10, 8). An already ordered
    /// rectangle is left unchanged.
    /// </summary>
    unsafe static internal void zwk(CRect* b)
    {
        int l = *(int*)b;
        int i = *(int*)((IntPtr)b + 8);
        if (l > i)
        {
            *(int*)b = i;
            *(int*)((IntPtr)b + 8) = l;
        }
        int h = *(int*)((IntPtr)b + 4);
        int c = *(int*)((IntPtr)b + 12);
        if (h > c)
        {
            *(int*)((IntPtr)b + 4) = c;
            *(int*)((IntPtr)b + 12) = h;
        }
    }

    unsafe static internal int zwl(CRgn* b, int x1, int y1, int x2, int y2)
    {
        return abhp((CGdiObject*)b, CreateEllipticRgn(x1, y1, x2, y2));
    }

    unsafe static internal int zwm(CRgn* b, tagPOINT* lpPoints, int nCount, int nMode)
    {
        return abhp((CGdiObject*)b, CreatePolygonRgn(lpPoints, nCount, nMode));
    }

    internal static float sqrt(float _X)
    {
        return (float)System.Math.Sqrt(_X);
    }

    /// <summary>
    /// Halves gij, so zwo and zwp must run first.
    /// </summary>
    unsafe static internal void zwn()
    {
        gid = gij * 0.5;
    }

    unsafe static internal CPoint* zus(CPoint* b, int initX, int initY)
    {
        *(int*)b = initX;
        *(int*)((IntPtr)b + 4) = initY;
        return b;
    }

    unsafe static internal void zwo()
    {
        gih = gig * 1.6666666666666666E-2;
    }

    unsafe static internal void zwp()
    {
        gij = gih * 1.6666666666666666E-2;
    }

    unsafe static internal int zwq(CListBox* b, int nIndex, int bScroll)
    {
        // bScroll is truncated to 16 bits, so -1 is sent as 65535.
        return SendMessageA(*(int*)((IntPtr)b + 32), 414, (uint)nIndex, (ushort)bScroll);
    }

    /// <summary>
    /// Reads the current count at offset 8 and writes the new element at that index through abjk,
    /// then returns the index. For example, an array of 3 gets the element at index 3.
    /// </summary>
    unsafe static internal int zwt(CStringArray* b, sbyte* newElement)
    {
        int c = *(int*)((IntPtr)b + 8);
        abjk(b, c, newElement);
        return c;
    }

    unsafe static internal int zwt(CStringArray* b, ATL.bb* newElement)
    {
        int c = *(int*)((IntPtr)b + 8);
        abjk(b, c, newElement);
        return c;
    }

    unsafe static internal int zwu(CMenu* b, uint nFlags, uint nIDNewItem, sbyte* lpszNewItem)
    {
        return AppendMenuA(*(int*)((IntPtr)b + 4), nFlags, nIDNewItem, lpszNewItem);
    }

    /// <summary>
    /// Accepts only 0 &lt;= nIndex &lt; count and returns the address of the element at the data
    /// pointer (offset 4) plus nIndex*4. Any other index goes to AfxThrowInvalidArgException, and
    /// null is returned only if that call returns.
    /// </summary>
    unsafe static internal ATL.bb* zwv(CStringArray* b, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)b + 8))
        {
            return (ATL.bb*)(nIndex * 4 + *(int*)((IntPtr)b + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    unsafe static internal int zww(CStringArray* b)
    {
        return *(int*)((IntPtr)b + 8);
    }

    unsafe static internal int zwx(CMenu* b)
    {
        return abjl(b, CreatePopupMenu());
    }

    unsafe static internal void zxb(CWnd* b, tagPOINT* lpPoint)
    {
        ClientToScreen(*(int*)((IntPtr)b + 32), lpPoint);
    }

    /// <summary>
    /// Reads gld, which zxe sets from glc, so zxe must run before zxc and zxd.
    /// </summary>
    unsafe static internal void zxc()
    {
        gkx = gld * 1.6666666666666666E-2;
    }

    unsafe static internal void zxd()
    {
        gkz = gkx * 0.5;
    }

    unsafe static internal void zxe()
    {
        gld = glc * 1.6666666666666666E-2;
    }

    unsafe static internal int zxf(CMenu* b, uint nPosition, uint nFlags, CBitmap* pBmpUnchecked, CBitmap* pBmpChecked)
    {
        // A null bitmap wrapper passes a null handle; otherwise the handle at offset 4 is used.
        return SetMenuItemBitmaps(*(int*)((IntPtr)b + 4), nPosition, nFlags,
            pBmpUnchecked == null ? null : (HBITMAP__*)*(int*)((IntPtr)pBmpUnchecked + 4),
            pBmpChecked == null ? null : (HBITMAP__*)*(int*)((IntPtr)pBmpChecked + 4));
    }

    unsafe static internal int zxg(CDC* b, int x1, int y1, int x2, int y2)
    {
        return Rectangle(*(int*)((IntPtr)b + 4), x1, y1, x2, y2);
    }

    unsafe static internal int zxh(CGdiObject* b, int nIndex)
    {
        // Stores the returned handle at offset 4 even when it is null, and reports 1 only for a
        // non-null handle.
        void* c = GetStockObject(nIndex);
        *(int*)((IntPtr)b + 4) = (int)c;
        return c == null ? 0 : 1;
    }

    unsafe static internal int zxi(CBitmap* b, tagBITMAP* pBitMap)
    {
        // Asks for 24 bytes of bitmap data, so pBitMap must have room for 24 bytes.
        return GetObjectA(*(int*)((IntPtr)b + 4), 24, pBitMap);
    }

    unsafe static internal CBitmap* zxj(CDC* b, CBitmap* pBitmap)
    {
        // Selects the bitmap's handle into the DC and returns whatever abjn yields, cast to
        // CBitmap*.
        return (CBitmap*)abjn(*(int*)((IntPtr)b + 4), ztu((CGdiObject*)pBitmap));
    }

    unsafe static internal int zxk(CBitmap* b, uint nIDResource)
    {
        // Narrows the resource ID to 16 bits; that value is used both to locate the resource
        // module and as the identifier.
        ushort c = (ushort)nIDResource;
        return abhp((CGdiObject*)b, LoadBitmapW(AfxFindResourceHandle(c, 2), c));
    }

    unsafe static internal int zxl(CMenu* b, uint uItem, tagMENUITEMINFOA* lpMenuItemInfo, int fByPos)
    {
        // Reorders the arguments: fByPos is passed before the item-info pointer.
        return SetMenuItemInfoA(*(int*)((IntPtr)b + 4), uItem, fByPos, lpMenuItemInfo);
    }

    unsafe static internal int zxm(CMenu* b, uint nPosition, uint nFlags, uint nIDNewItem, sbyte* lpszNewItem)
    {
        return InsertMenuA(*(int*)((IntPtr)b + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }

    /// <summary>
    /// Reads gml, so zxp must run first, and zxo after this.
    /// </summary>
    unsafe static internal void zxn()
    {
        gmf = gml * 1.6666666666666666E-2;
    }

    unsafe static internal void zxo()
    {
        gmh = gmf * 0.5;
    }

    unsafe static internal void zxp()
    {
        gml = gmk * 1.6666666666666666E-2;
    }

    /// <summary>
    /// Returns null for a null wrapper; otherwise returns the menu handle stored at offset 4.
    /// </summary>
    unsafe static internal HMENU__* zxq(CMenu* b)
    {
        return b == null ? null : (HMENU__*)*(int*)((IntPtr)b + 4);
    }

    unsafe static internal int zxr(CMenu* b, uint nIDResource)
    {
        // Loads the menu by its 16-bit ID from the module AfxFindResourceHandle finds for type
        // argument 4, then attaches it through abjl.
        ushort c = (ushort)nIDResource;
        return abjl(b, LoadMenuW(AfxFindResourceHandle(c, 4), c));
    }
}
