/*
 * Wraps native window, device-context, menu, brush, edit, combo-box and scroll-bar objects reached
 * through raw pointers: each helper reads the native handle stored at a fixed byte offset inside
 * the object and passes it to the matching Win32 call. It also connects a native workbook host to
 * a managed WorkbookControl and to the SpreadsheetGear workbook set shared through
 * WorkbookControl. Managed controls are reached through GCHandle values stored as 32-bit integers
 * inside native structures, so AssignControlReference, GetControlReference, GetSiteControl and
 * FreeCreationInfo all depend on those slots. A long run of Initialize* methods fills static
 * fields from one another by multiplying by 0.016666666666666666 (the double nearest 1/60), 0.001
 * or 0.5. Each of these must run after the method that sets the field it reads, and file order is
 * not that order.
 */
using System;
using System.Runtime.InteropServices;
using MelmeVia.WorkbookControlLibrary;

internal partial class Module1
{
    /// <summary>
    /// A null image list returns null instead of being dereferenced; otherwise the handle in the
    /// pointer slot 4 bytes into the object is returned.
    /// </summary>
    internal static unsafe _IMAGELIST* GetImageListSafeHandle(CImageList* imageList)
    {
        return imageList == null ? null : *(_IMAGELIST**)((byte*)imageList + 4);
    }

    /// <summary>
    /// Forwards to the ANSI GetClassNameA, which writes at most nMaxCount characters into
    /// lpClassName and returns the copied length, or zero on failure.
    /// </summary>
    internal static unsafe int GetClassName(HWND__* hWnd, sbyte* lpClassName, int nMaxCount)
    {
        return GetClassNameA(hWnd, lpClassName, nMaxCount);
    }

    /// <summary>
    /// The CRect is passed directly as a tagRECT pointer, so the rectangle fields must sit at the
    /// start of the object; the result is EqualRect's nonzero-when-equal flag.
    /// </summary>
    internal static unsafe int RectEquals(CRect* rect, tagRECT* other)
    {
        return EqualRect((tagRECT*)rect, other);
    }

    internal static unsafe int DrawRectangle(CDC* dc, tagRECT* lpRect)
    {
        // The rectangle is read as four ints in left, top, right, bottom order, the same layout
        // that MoveRectToX, MoveRectToY and the window-moving helpers use.
        int* bounds = (int*)lpRect;
        // The device context handle comes from offset 4 of the CDC, while GetDeviceTextMetrics and
        // LogicalToDevice read offset 8, so the two groups use different handle fields.
        return Rectangle(*(HDC__**)((byte*)dc + 4), bounds[0], bounds[1], bounds[2], bounds[3]);
    }

    internal static unsafe void MoveRectToX(CRect* rect, int x)
    {
        // Moves the rectangle horizontally and keeps its width: with left 10, right 50 and x 30,
        // right grows by 20 to 70 and left becomes 30.
        int* bounds = (int*)rect;
        // Right must be shifted before left is overwritten, because the shift is measured from the
        // old left.
        bounds[2] += x - bounds[0];
        bounds[0] = x;
    }

    internal static unsafe void InvalidateWindowRect(CWnd* window, tagRECT* lpRect, int bErase)
    {
        // The window helpers read the native window handle from offset 32 of the object and call
        // the Win32 function on it directly.
        InvalidateRect(*(HWND__**)((byte*)window + 32), lpRect, bErase);
    }

    /// <summary>
    /// Every DefaultOn* handler here ignores all arguments except the window and calls
    /// abip(window); the handlers that return a value return abip's result.
    /// </summary>
    internal static unsafe void DefaultOnLButtonDblClk(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnLButtonDown(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static unsafe CWnd* SetWindowCapture(CWnd* window)
    {
        // The handle of the window that held capture before is turned back into an object through
        // abin.
        return abin(SetCapture(*(HWND__**)((byte*)window + 32)));
    }

    internal static unsafe int DetectDrag(CWnd* window, tagPOINT pt)
    {
        // pt is passed by value to DragDetect, which returns nonzero if the mouse leaves the drag
        // rectangle before the button is released.
        return DragDetect(*(HWND__**)((byte*)window + 32), pt);
    }

    internal static unsafe void DefaultOnLButtonUp(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static void InitializeNfb()
    {
        // Divides nfa by 60, so nfa 3600 gives nfb 60; it uses whatever nfa holds when this runs,
        // so nfa has to be set first.
        nfb = nfa * 0.016666666666666666;
    }

    internal static void InitializeNfd()
    {
        // InitializeNfb must have run first; continuing the example, nfb 60 gives nfd 1, and
        // InitializeNff then halves that to 0.5.
        nfd = nfb * 0.016666666666666666;
    }

    internal static void InitializeNff()
    {
        nff = nfd * 0.5;
    }

    internal static float pow(float _X, float _Y)
    {
        // Both arguments are widened to double for Math.Pow and the result is narrowed back to
        // float, so pow(2, 10) returns 1024, while very large results lose precision or become
        // infinity.
        return (float)Math.Pow(_X, _Y);
    }

    internal static void InitializeNix()
    {
        // Reads nji, which InitializeNji sets further down, so this has to be called after that
        // method; nji 1 gives nix 0.001 and then niz 0.0005.
        nix = nji * 0.001;
    }

    internal static void InitializeNiz()
    {
        niz = nix * 0.5;
    }

    internal static void InitializeNjb()
    {
        // nji also feeds njk with the same factor of one half, so njb and njk end up equal.
        njb = nji * 0.5;
    }

    internal static void InitializeNjg()
    {
        njg = njf * 0.016666666666666666;
    }

    /// <summary>
    /// Second step of the njf, njg, nji chain: njf 3600 gives njg 60 and then nji 1.
    /// </summary>
    internal static void InitializeNji()
    {
        nji = njg * 0.016666666666666666;
    }

    internal static void InitializeNjk()
    {
        njk = nji * 0.5;
    }

    internal static void InitializeNnc()
    {
        // nnm feeds three fields: nnc and nno each get half of it, and nne gets a thousandth,
        // which InitializeNng halves again.
        nnc = nnm * 0.5;
    }

    internal static void InitializeNne()
    {
        nne = nnm * 0.001;
    }

    internal static void InitializeNng()
    {
        nng = nne * 0.5;
    }

    internal static void InitializeNnk()
    {
        nnk = nnj * 0.016666666666666666;
    }

    internal static void InitializeNnm()
    {
        // Needs nnk from InitializeNnk; nnj 3600 gives nnk 60 and nnm 1, then nne 0.001 and nng
        // 0.0005.
        nnm = nnk * 0.016666666666666666;
    }

    internal static void InitializeNno()
    {
        nno = nnm * 0.5;
    }

    internal static unsafe int DefaultOnMouseWheel(CWnd* window, uint nFlags, short zDelta, CPoint pt)
    {
        return abip(window);
    }

    internal static unsafe void DefaultOnShowWindow(CWnd* window, int bShow, uint nStatus)
    {
        abip(window);
    }

    internal static void InitializeNrm()
    {
        // Reads nrs, which InitializeNrs sets below from nrr, so the call order is nrs, then nrm,
        // then nro.
        nrm = nrs * 0.016666666666666666;
    }

    internal static void InitializeNro()
    {
        nro = nrm * 0.5;
    }

    internal static void InitializeNrs()
    {
        nrs = nrr * 0.016666666666666666;
    }

    internal static void InitializeNts()
    {
        nts = ntr * 0.016666666666666666;
    }

    internal static void InitializeNtu()
    {
        ntu = nts * 0.016666666666666666;
    }

    internal static void InitializeNtw()
    {
        ntw = ntu * 0.5;
    }

    /// <summary>
    /// Depends on nus, which InitializeNus sets from nuq, which in turn needs InitializeNuq to have
    /// run on nup.
    /// </summary>
    internal static void InitializeNum()
    {
        num = nus * 0.5;
    }

    internal static void InitializeNuq()
    {
        nuq = nup * 0.016666666666666666;
    }

    internal static void InitializeNus()
    {
        nus = nuq * 0.016666666666666666;
    }

    internal static void InitializeNxj()
    {
        nxj = nxi * 0.016666666666666666;
    }

    internal static void InitializeNxl()
    {
        nxl = nxj * 0.016666666666666666;
    }

    internal static void InitializeNxn()
    {
        nxn = nxl * 0.5;
    }

    internal static unsafe void DrawWindowMenuBar(CWnd* window)
    {
        DrawMenuBar(*(HWND__**)((byte*)window + 32));
    }

    internal static void InitializeOao()
    {
        // oao depends on oau, set below, which depends on oat: run InitializeOau before this one
        // and InitializeOaq after it.
        oao = oau * 0.016666666666666666;
    }

    internal static void InitializeOaq()
    {
        oaq = oao * 0.5;
    }

    internal static void InitializeOau()
    {
        oau = oat * 0.016666666666666666;
    }

    internal static unsafe void DefaultOnKeyDown(CWnd* window, uint nChar, uint nRepCnt, uint nFlags)
    {
        abip(window);
    }

    internal static unsafe HMENU__* GetMenuSafeHandle(CMenu* menu)
    {
        // As with the image-list helper, a null menu object gives a null handle instead of a
        // dereference.
        return menu == null ? null : *(HMENU__**)((byte*)menu + 4);
    }

    internal static unsafe CWnd* GetDesktopWindowObject()
    {
        // The desktop handle is turned into an object by abin, the same mapping the active-window
        // and capture helpers use.
        return abin(GetDesktopWindow());
    }

    internal static unsafe void DefaultOnInitMenu(CWnd* window, CMenu* pMenu)
    {
        abip(window);
    }

    internal static unsafe int CreateSysColorBrush(CBrush* brush, int nIndex)
    {
        // The handle from GetSysColorBrush is attached to the CBrush through abhp, and abhp's
        // integer result is returned.
        return abhp((CGdiObject*)brush, GetSysColorBrush(nIndex));
    }

    internal static void InitializeOfw()
    {
        ofw = ofv * 0.016666666666666666;
    }

    internal static void InitializeOfy()
    {
        ofy = ofw * 0.016666666666666666;
    }

    internal static void InitializeOga()
    {
        oga = ofy * 0.5;
    }

    internal static void InitializeOgp()
    {
        ogp = ogo * 0.016666666666666666;
    }

    internal static void InitializeOgr()
    {
        ogr = ogp * 0.016666666666666666;
    }

    internal static void InitializeOgt()
    {
        ogt = ogr * 0.5;
    }

    internal static void InitializeOgy()
    {
        ogy = ogx * 0.016666666666666666;
    }

    internal static void InitializeOha()
    {
        oha = ogy * 0.016666666666666666;
    }

    internal static void InitializeOhc()
    {
        ohc = oha * 0.5;
    }

    internal static void InitializeOhg()
    {
        ohg = ohf * 0.016666666666666666;
    }

    internal static void InitializeOhi()
    {
        ohi = ohg * 0.016666666666666666;
    }

    internal static void InitializeOhk()
    {
        ohk = ohi * 0.5;
    }

    /// <summary>
    /// olt and omf are both half of omd, so they hold the same value once both have run after
    /// InitializeOmd.
    /// </summary>
    internal static void InitializeOlt()
    {
        olt = omd * 0.5;
    }

    internal static void InitializeOlv()
    {
        olv = omd * 0.001;
    }

    internal static void InitializeOlx()
    {
        olx = olv * 0.5;
    }

    internal static void InitializeOmb()
    {
        omb = oma * 0.016666666666666666;
    }

    internal static void InitializeOmd()
    {
        // Chain oma, omb, omd: oma 3600 gives omb 60 and omd 1, then olv 0.001, olx 0.0005, and
        // olt and omf 0.5.
        omd = omb * 0.016666666666666666;
    }

    internal static void InitializeOmf()
    {
        omf = omd * 0.5;
    }

    internal static void InitializeOqz()
    {
        oqz = orj * 0.5;
    }

    internal static void InitializeOrb()
    {
        // orb reads orj, which InitializeOrj computes from orh further down, so these must run in
        // dependency order and not in file order.
        orb = orj * 0.001;
    }

    internal static void InitializeOrd()
    {
        ord = orb * 0.5;
    }

    internal static void InitializeOrh()
    {
        orh = org * 0.016666666666666666;
    }

    internal static void InitializeOrj()
    {
        orj = orh * 0.016666666666666666;
    }

    internal static void InitializeOrl()
    {
        orl = orj * 0.5;
    }

    internal static unsafe void MoveRectToY(CRect* rect, int y)
    {
        int* bounds = (int*)rect;
        // Vertical counterpart of MoveRectToX: bottom is shifted by the change in top before top
        // is replaced, which keeps the height.
        bounds[3] += y - bounds[1];
        bounds[1] = y;
    }

    internal static unsafe void MoveWindowToRect(CWnd* window, tagRECT* lpRect, int bRepaint)
    {
        // Converts the rectangle to a position and a size: left 10, top 20, right 110, bottom 220
        // become x 10, y 20, width 100, height 200 for aalz.
        int* bounds = (int*)lpRect;
        int left = bounds[0];
        int top = bounds[1];
        aalz(window, left, top, bounds[2] - left, bounds[3] - top, bRepaint);
    }

    internal static void InitializeOvo()
    {
        ovo = ovn * 0.016666666666666666;
    }

    internal static void InitializeOvq()
    {
        ovq = ovo * 0.016666666666666666;
    }

    internal static unsafe void ActivateMdiFrameChild(CMDIFrameWnd* frame, CWnd* pWndActivate)
    {
        // The message goes to the handle at offset 272 of the frame, not offset 32, and carries
        // the child's window handle as wParam.
        SendMessageA(*(HWND__**)((byte*)frame + 272), 546u, (uint)*(HWND__**)((byte*)pWndActivate + 32), 0);
    }

    internal static void InitializePfo()
    {
        // pfo and pga are both half of pfy, so they match once both have run after InitializePfy.
        pfo = pfy * 0.5;
    }

    internal static void InitializePfq()
    {
        pfq = pfy * 0.001;
    }

    internal static void InitializePfs()
    {
        pfs = pfq * 0.5;
    }

    internal static void InitializePfw()
    {
        pfw = pfv * 0.016666666666666666;
    }

    internal static void InitializePfy()
    {
        pfy = pfw * 0.016666666666666666;
    }

    internal static void InitializePga()
    {
        pga = pfy * 0.5;
    }

    internal static void InitializePlr()
    {
        plr = plq * 0.016666666666666666;
    }

    internal static void InitializePlt()
    {
        plt = plr * 0.016666666666666666;
    }

    internal static void InitializePlv()
    {
        plv = plt * 0.5;
    }

    internal static unsafe int SelectComboString(CComboBox* comboBox, int nStartAfter, sbyte* lpszString)
    {
        // nStartAfter goes in wParam and the string pointer in lParam; the int result is the
        // SendMessageA reply.
        return SendMessageA(*(HWND__**)((byte*)comboBox + 32), 333u, (uint)nStartAfter, (int)lpszString);
    }

    internal static unsafe int FindComboStringExact(CComboBox* comboBox, int nIndexStart, sbyte* lpszFind)
    {
        return SendMessageA(*(HWND__**)((byte*)comboBox + 32), 344u, (uint)nIndexStart, (int)lpszFind);
    }

    internal static void InitializePxc()
    {
        pxc = pxi * 0.016666666666666666;
    }

    internal static void InitializePxe()
    {
        pxe = pxc * 0.5;
    }

    internal static void InitializePxi()
    {
        pxi = pxh * 0.016666666666666666;
    }

    internal static unsafe void GetEditSelection(CEdit* edit, int* nStartChar, int* nEndChar)
    {
        // The two int pointers are sent as wParam and lParam and the reply is discarded, so the
        // caller sees a result only through those pointers.
        SendMessageA(*(HWND__**)((byte*)edit + 32), 176u, (uint)nStartChar, (int)nEndChar);
    }

    internal static unsafe CPoint* GetTopLeft(CRect* rect)
    {
        // Reinterprets the rectangle pointer as a point, so the point's two fields alias left and
        // top, and writes through the result change the rectangle.
        return (CPoint*)rect;
    }

    internal static void InitializeQak()
    {
        // qak is a thousandth of qav, which InitializeQav sets below from qat; qao and qax each
        // get half of qav.
        qak = qav * 0.001;
    }

    internal static void InitializeQam()
    {
        qam = qak * 0.5;
    }

    internal static void InitializeQao()
    {
        qao = qav * 0.5;
    }

    internal static void InitializeQat()
    {
        qat = qas * 0.016666666666666666;
    }

    internal static void InitializeQav()
    {
        qav = qat * 0.016666666666666666;
    }

    internal static void InitializeQax()
    {
        qax = qav * 0.5;
    }

    internal static void InitializeQeb()
    {
        qeb = qea * 0.016666666666666666;
    }

    internal static void InitializeQed()
    {
        qed = qeb * 0.016666666666666666;
    }

    internal static void InitializeQef()
    {
        qef = qed * 0.5;
    }

    internal static unsafe int KillWindowTimer(CWnd* window, uint nIDEvent)
    {
        return KillTimer(*(HWND__**)((byte*)window + 32), nIDEvent);
    }

    internal static unsafe int SetEditReadOnly(CEdit* edit, int bReadOnly)
    {
        // bReadOnly is passed unchanged as wParam, so any nonzero value is sent as it is.
        return SendMessageA(*(HWND__**)((byte*)edit + 32), 207u, (uint)bReadOnly, 0);
    }

    internal static unsafe uint GetPrivateProfileString(sbyte* lpAppName, sbyte* lpKeyName, sbyte* lpDefault, sbyte* lpReturnedString, uint nSize, sbyte* lpFileName)
    {
        // Forwards directly to the ANSI profile reader; nSize limits how much is written into
        // lpReturnedString.
        return GetPrivateProfileStringA(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
    }

    internal static unsafe int LimitComboText(CComboBox* comboBox, int nMaxChars)
    {
        // nMaxChars goes as wParam with a zero lParam, and the reply is returned as it is.
        return SendMessageA(*(HWND__**)((byte*)comboBox + 32), 321u, (uint)nMaxChars, 0);
    }

    internal static void InitializeQlx()
    {
        qlx = qlw * 0.016666666666666666;
    }

    internal static void InitializeQlz()
    {
        qlz = qlx * 0.016666666666666666;
    }

    internal static void InitializeQmb()
    {
        qmb = qlz * 0.5;
    }

    internal static void InitializeQmz()
    {
        qmz = qmy * 0.016666666666666666;
    }

    internal static void InitializeQnb()
    {
        qnb = qmz * 0.016666666666666666;
    }

    internal static void InitializeQnd()
    {
        qnd = qnb * 0.5;
    }

    internal static void InitializeQsj()
    {
        qsj = qsi * 0.016666666666666666;
    }

    internal static void InitializeQsl()
    {
        qsl = qsj * 0.016666666666666666;
    }

    internal static void InitializeQsn()
    {
        qsn = qsl * 0.5;
    }

    internal static void InitializeQti()
    {
        qti = qth * 0.016666666666666666;
    }

    internal static void InitializeQtk()
    {
        qtk = qti * 0.016666666666666666;
    }

    internal static void InitializeQtm()
    {
        qtm = qtk * 0.5;
    }

    internal static unsafe void DefaultOnActivate(CWnd* window, uint nState, CWnd* pWndOther, int bMinimized)
    {
        abip(window);
    }

    internal static unsafe CWnd* GetActiveWindowObject()
    {
        // Uses the same handle-to-object mapping through abin as GetDesktopWindowObject.
        return abin(GetActiveWindow());
    }

    internal static void InitializeQud()
    {
        qud = qum * 0.5;
    }

    internal static void InitializeQui()
    {
        qui = quh * 0.016666666666666666;
    }

    internal static void InitializeQuk()
    {
        quk = qui * 0.016666666666666666;
    }

    internal static void InitializeQum()
    {
        // Four-step chain quh, qui, quk, qum: quh 3600000 gives qui 60000, quk 1000 and qum 1, and
        // InitializeQud then halves qum to 0.5.
        qum = quk * 0.001;
    }

    internal static void InitializeQwp()
    {
        qwp = qxa * 0.001;
    }

    internal static void InitializeQwr()
    {
        qwr = qwp * 0.5;
    }

    internal static void InitializeQwt()
    {
        qwt = qxa * 0.5;
    }

    internal static void InitializeQwy()
    {
        qwy = qwx * 0.016666666666666666;
    }

    internal static void InitializeQxa()
    {
        // qxa is the base for qwp (a thousandth), qwt and qxc (both halves), so InitializeQxa must
        // come before all three.
        qxa = qwy * 0.016666666666666666;
    }

    internal static void InitializeQxc()
    {
        qxc = qxa * 0.5;
    }

    internal static unsafe int GetDeviceTextMetrics(CDC* dc, tagTEXTMETRICA* lpMetrics)
    {
        // Unlike DrawRectangle and FrameRectangle, the text metrics are read through the handle at
        // offset 8 of the CDC.
        return GetTextMetricsA(*(HDC__**)((byte*)dc + 8), lpMetrics);
    }

    internal static unsafe CWnd* SetWindowParent(CWnd* window, CWnd* pWndNewParent)
    {
        // A null new parent passes a null handle to SetParent instead of dereferencing the object.
        HWND__* parentHandle = pWndNewParent == null ? null : *(HWND__**)((byte*)pWndNewParent + 32);
        // The previous parent's handle returned by SetParent is turned into an object through
        // abin.
        return abin(SetParent(*(HWND__**)((byte*)window + 32), parentHandle));
    }

    internal static void InitializeQyj()
    {
        qyj = qyi * 0.016666666666666666;
    }

    internal static void InitializeQyl()
    {
        qyl = qyj * 0.016666666666666666;
    }

    internal static void InitializeQyn()
    {
        qyn = qyl * 0.5;
    }

    internal static void InitializeRch()
    {
        // rch and rcm compute the same value, half of rcu.
        rch = rcu * 0.5;
    }

    internal static void InitializeRcm()
    {
        rcm = rcu * 0.5;
    }

    internal static void InitializeRco()
    {
        rco = rcw * 0.5;
    }

    internal static void InitializeRcs()
    {
        rcs = rcr * 0.016666666666666666;
    }

    internal static void InitializeRcu()
    {
        rcu = rcs * 0.016666666666666666;
    }

    internal static void InitializeRcw()
    {
        // rcw is a thousandth of rcu and feeds rco at half of that: rcu 1 gives rcw 0.001 and rco
        // 0.0005.
        rcw = rcu * 0.001;
    }

    internal static void InitializeReh()
    {
        reh = req * 0.001;
    }

    internal static void InitializeRej()
    {
        rej = reh * 0.5;
    }

    internal static void InitializeReo()
    {
        reo = ren * 0.016666666666666666;
    }

    internal static void InitializeReq()
    {
        req = reo * 0.016666666666666666;
    }

    internal static void InitializeRes()
    {
        res = req * 0.5;
    }

    internal static unsafe int MoveFile(sbyte* lpExistingFileName, sbyte* lpNewFileName)
    {
        return MoveFileA(lpExistingFileName, lpNewFileName);
    }

    internal static void InitializeRhy()
    {
        rhy = rhx * 0.016666666666666666;
    }

    internal static void InitializeRia()
    {
        ria = rhy * 0.016666666666666666;
    }

    internal static void InitializeRic()
    {
        ric = ria * 0.5;
    }

    internal static void InitializeRng()
    {
        rng = rnf * 0.016666666666666666;
    }

    internal static void InitializeRni()
    {
        rni = rng * 0.016666666666666666;
    }

    internal static void InitializeRnk()
    {
        rnk = rni * 0.5;
    }

    internal static void InitializeRql()
    {
        rql = rqk * 0.016666666666666666;
    }

    internal static void InitializeRqn()
    {
        rqn = rql * 0.016666666666666666;
    }

    internal static void InitializeRqp()
    {
        rqp = rqn * 0.5;
    }

    internal static void InitializeRra()
    {
        rra = rqz * 0.016666666666666666;
    }

    internal static void InitializeRrc()
    {
        rrc = rra * 0.016666666666666666;
    }

    internal static void InitializeRre()
    {
        rre = rrc * 0.5;
    }

    internal static unsafe int CopyShortString(a.dq* _Dest, sbyte* _Source, uint _Count)
    {
        // The destination is treated as a 32-byte buffer; strncpy_s copies at most _Count
        // characters, adds the terminator, and returns a nonzero error code when the text cannot
        // fit.
        return strncpy_s((sbyte*)_Dest, 32u, _Source, _Count);
    }

    internal static unsafe void SetButtonState(CButton* button, int bHighlight)
    {
        // bHighlight is sent as wParam with a zero lParam, and the reply is ignored.
        SendMessageA(*(HWND__**)((byte*)button + 32), 243u, (uint)bHighlight, 0);
    }

    internal static unsafe void DefaultOnRButtonDown(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnRButtonUp(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static void InitializeRxv()
    {
        rxv = ryf * 0.5;
    }

    internal static void InitializeRxx()
    {
        // rxx is a thousandth of ryf and rxz is half of that, while rxv and ryh both halve ryf
        // directly.
        rxx = ryf * 0.001;
    }

    internal static void InitializeRxz()
    {
        rxz = rxx * 0.5;
    }

    internal static void InitializeRyd()
    {
        ryd = ryc * 0.016666666666666666;
    }

    internal static void InitializeRyf()
    {
        ryf = ryd * 0.016666666666666666;
    }

    internal static void InitializeRyh()
    {
        ryh = ryf * 0.5;
    }

    internal static void InitializeSbb()
    {
        sbb = sba * 0.016666666666666666;
    }

    internal static void InitializeSbd()
    {
        sbd = sbb * 0.016666666666666666;
    }

    internal static void InitializeSbf()
    {
        sbf = sbd * 0.5;
    }

    internal static void InitializeSdp()
    {
        sdp = sdz * 0.5;
    }

    internal static void InitializeSdr()
    {
        // sdr reads sdz, which comes from sdx and sdw, so the order is sdx, sdz, then sdp, sdr and
        // seb, and finally sdt.
        sdr = sdz * 0.001;
    }

    internal static void InitializeSdt()
    {
        sdt = sdr * 0.5;
    }

    internal static void InitializeSdx()
    {
        sdx = sdw * 0.016666666666666666;
    }

    internal static void InitializeSdz()
    {
        sdz = sdx * 0.016666666666666666;
    }

    internal static void InitializeSeb()
    {
        seb = sdz * 0.5;
    }

    internal static void InitializeSih()
    {
        sih = sir * 0.5;
    }

    internal static void InitializeSij()
    {
        sij = sir * 0.001;
    }

    internal static void InitializeSil()
    {
        sil = sij * 0.5;
    }

    internal static void InitializeSip()
    {
        sip = sio * 0.016666666666666666;
    }

    internal static void InitializeSir()
    {
        sir = sip * 0.016666666666666666;
    }

    internal static void InitializeSit()
    {
        sit = sir * 0.5;
    }

    internal static void InitializeSmg()
    {
        smg = smq * 0.5;
    }

    internal static void InitializeSmi()
    {
        // Same pattern as the sdz group: smi is a thousandth of smq and smk is half of smi, while
        // smg and sms both halve smq.
        smi = smq * 0.001;
    }

    internal static void InitializeSmk()
    {
        smk = smi * 0.5;
    }

    internal static void InitializeSmo()
    {
        smo = smn * 0.016666666666666666;
    }

    internal static void InitializeSmq()
    {
        smq = smo * 0.016666666666666666;
    }

    internal static void InitializeSms()
    {
        sms = smq * 0.5;
    }

    internal static unsafe void FrameRectangle(CDC* dc, tagRECT* lpRect, CBrush* pBrush)
    {
        // A null brush becomes a null handle instead of a dereference; the device context handle
        // is read from offset 4.
        HBRUSH__* brushHandle = pBrush == null ? null : *(HBRUSH__**)((byte*)pBrush + 4);
        FrameRect(*(HDC__**)((byte*)dc + 4), lpRect, brushHandle);
    }

    internal static unsafe CBrush* GetBrushFromHandle(HBRUSH__* hBrush)
    {
        // Turns a native brush handle into an object through abhq and casts it to the brush type.
        return (CBrush*)abhq(hBrush);
    }

    internal static unsafe void LogicalToDevice(CDC* dc, tagPOINT* lpPoints, int nCount)
    {
        // Converts nCount points in place, using the handle at offset 8; the BOOL result is
        // dropped.
        LPtoDP(*(HDC__**)((byte*)dc + 8), lpPoints, nCount);
    }

    internal static unsafe int GetScrollBarPos(CScrollBar* scrollBar)
    {
        // Passes the literal 2 as the bar selector on the scroll bar's own window handle;
        // GetScrollBarRange uses the same selector.
        return GetScrollPos(*(HWND__**)((byte*)scrollBar + 32), 2);
    }

    internal static unsafe void GetScrollBarRange(CScrollBar* scrollBar, int* lpMinPos, int* lpMaxPos)
    {
        GetScrollRange(*(HWND__**)((byte*)scrollBar + 32), 2, lpMinPos, lpMaxPos);
    }

    internal static unsafe int PostWindowMessage(CWnd* window, uint message, uint wParam, int lParam)
    {
        // Posts rather than sends, so the call returns as soon as the message is queued; the
        // result is PostMessageA's success flag.
        return PostMessageA(*(HWND__**)((byte*)window + 32), message, wParam, lParam);
    }

    internal static unsafe int BlitFrom(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        // A null source device context is passed to BitBlt as a null handle; both contexts use the
        // handle at offset 4.
        HDC__* sourceHandle = pSrcDC == null ? null : *(HDC__**)((byte*)pSrcDC + 4);
        return BitBlt(*(HDC__**)((byte*)dc + 4), x, y, nWidth, nHeight, sourceHandle, xSrc, ySrc, dwRop);
    }

    internal static unsafe HICON__* LoadStandardCursor(CWinApp* app, sbyte* lpszCursorName)
    {
        // The app argument is ignored and a null module is passed, so the name is looked up only
        // among the cursors the system provides.
        return LoadCursorA(null, lpszCursorName);
    }

    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        // Reads the instance handle stored at offset 8 of the module state that AfxGetModuleState
        // returns.
        return *(HINSTANCE__**)((byte*)AfxGetModuleState() + 8);
    }

    internal static void InitializeSrd()
    {
        srd = src * 0.016666666666666666;
    }

    internal static void InitializeSrf()
    {
        srf = srd * 0.016666666666666666;
    }

    internal static void InitializeSrh()
    {
        srh = srf * 0.5;
    }

    internal static unsafe HWND__* GetWorkbookWindowHandle(c_ManagedWorkbook* workbook)
    {
        // Reads the workbook's window handle from offset 32, the same slot the CWnd helpers use,
        // since ResizeWorkbook treats the workbook as a CWnd.
        return *(HWND__**)((byte*)workbook + 32);
    }

    internal static unsafe void ResizeWorkbook(c_ManagedWorkbook* workbook, tagRECT* Rect)
    {
        int* bounds = (int*)Rect;
        int left = bounds[0];
        int top = bounds[1];
        // Moves and resizes the window with repainting on, using the same left, top, right, bottom
        // to x, y, width, height conversion as MoveWindowToRect.
        aalz((CWnd*)workbook, left, top, bounds[2] - left, bounds[3] - top, 1);
        // Once the native window has its new size, the managed control reached through the
        // GCHandle slot at offset 120 is told to lay itself out again.
        GetControlReference((xh*)((byte*)workbook + 120)).OnResizeControl();
    }

    /// <summary>
    /// The calculation mode is set on the static WorkbookControl.m_WorkbookSet and not on anything
    /// reached from workbook, so it applies to every workbook in that shared set.
    /// </summary>
    internal static unsafe void SetAutomaticCalculation(c_ManagedWorkbook* workbook, [MarshalAs(UnmanagedType.U1)] bool UseAutomaticCalculation)
    {
        if (UseAutomaticCalculation)
        {
            WorkbookControl.m_WorkbookSet.Calculation = SpreadsheetGear.Calculation.Automatic;
        }
        else
        {
            WorkbookControl.m_WorkbookSet.Calculation = SpreadsheetGear.Calculation.Manual;
        }
    }

    internal static unsafe void LockWorkbookSet(c_ManagedWorkbook* workbook)
    {
        // Takes the lock on the shared workbook set; each call needs a matching
        // ReleaseWorkbookSetLock, because GetLock and ReleaseLock on the set are paired.
        WorkbookControl.m_WorkbookSet.GetLock();
    }

    internal static unsafe void ReleaseWorkbookSetLock(c_ManagedWorkbook* workbook)
    {
        WorkbookControl.m_WorkbookSet.ReleaseLock();
    }

    internal static unsafe void SetCellColors(c_ManagedWorkbook* workbook, int Sheet, int Row, int Col, int TextColor, int BackgroundColor)
    {
        try
        {
            // Looks up the single cell through the control's active workbook; a bad sheet, row or
            // column throws, the catch below swallows it, and both colors stay unchanged.
            SpreadsheetGear.IRange cell = GetControlReference((xh*)((byte*)workbook + 120)).m_WorkbookView.ActiveWorkbook.Worksheets[Sheet].Cells[Row, Col];
            // The colors arrive without alpha. Forcing the top byte to 0xFF makes them opaque, and
            // FromArgb reads the other bytes as red, green, blue from high to low, so 0x0000FF
            // becomes opaque blue.
            TextColor |= unchecked((int)0xFF000000);
            BackgroundColor |= unchecked((int)0xFF000000);
            System.Drawing.Color background = System.Drawing.Color.FromArgb(BackgroundColor);
            System.Drawing.Color text = System.Drawing.Color.FromArgb(TextColor);
            // A pure white background gets alpha zero instead: 0x00FFFFFF becomes 0xFFFFFFFF after
            // the OR, matches here, and is masked back to 0x00FFFFFF. Text colors are never
            // adjusted this way.
            if (background.R == 255 && background.G == 255 && background.B == 255)
            {
                BackgroundColor &= 0x00FFFFFF;
                background = System.Drawing.Color.FromArgb(BackgroundColor);
            }
            cell.Font.Color = (SpreadsheetGear.Drawing.Color)text;
            cell.Interior.Color = (SpreadsheetGear.Drawing.Color)background;
        }
        catch (Exception)
        {
        }
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xh* AssignControlReference(xh* reference, WorkbookControl control)
    {
        // The xh slot holds a GCHandle as a 32-bit integer that must already be allocated, since
        // FromIntPtr throws on a zero value. Only the target is replaced, and the same handle
        // stays in the slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)reference));
        handle.Target = control;
        return reference;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe WorkbookControl GetControlReference(xh* reference)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)reference));
        // Returns the handle's current target, which is whatever AssignControlReference last
        // stored there.
        return (WorkbookControl)handle.Target;
    }

    internal static unsafe WorkbookControl GetWorkbookControl(Microsoft.VisualC.MFC.xi* host)
    {
        // The control site pointer is at offset 108 of the host; a null site gives a null control
        // rather than an exception.
        Microsoft.VisualC.MFC.CWinFormsControlSite* site = *(Microsoft.VisualC.MFC.CWinFormsControlSite**)((byte*)host + 108);
        System.Windows.Forms.Control control = null;
        if (site != null)
        {
            control = GetSiteControl(site);
        }
        // The cast requires the site's control to be a WorkbookControl; any other control type
        // raises an InvalidCastException.
        return (WorkbookControl)control;
    }

    internal static unsafe int CreateWorkbookControl(Microsoft.VisualC.MFC.xi* host, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        // Passes typeof(WorkbookControl) so that aavg has the managed control type to create;
        // aavg's result is returned.
        return aavg(host, typeof(WorkbookControl), dwStyle, rect, pParentWnd, nID);
    }

    internal static unsafe void FreeCreationInfo(Microsoft.VisualC.MFC.CControlCreationInfoEx* info)
    {
        // The creation info keeps a GCHandle as an int at offset 4. It is freed and the slot is
        // set to zero, so the slot no longer holds the freed handle.
        int* handleSlot = (int*)((byte*)info + 4);
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*handleSlot));
        handle.Free();
        *handleSlot = 0;
    }

    internal static unsafe System.Windows.Forms.Control GetSiteControl(Microsoft.VisualC.MFC.CWinFormsControlSite* site)
    {
        // The site keeps its events helper as a GCHandle at offset 240, and the control is taken
        // from the helper's m_pControl field.
        GCHandle helperHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)site + 240)));
        System.Windows.Forms.Control control = ((Microsoft.VisualC.MFC.CWinFormsEventsHelper)helperHandle.Target).m_pControl;
        if (helperHandle.Target == null || control == null)
        {
            AfxThrowInvalidArgException();
        }
        return control;
    }

    internal static unsafe void DestroyControlWindow(Microsoft.VisualC.MFC.xi* host)
    {
        // Passes the host, viewed as a CWnd, to abiu.
        abiu((CWnd*)host);
    }

    internal static void InitializeTau()
    {
        // tau is half of tbb, which InitializeTbb derives from taz, and taz comes from tay, so
        // those two must run first.
        tau = tbb * 0.5;
    }

    internal static void InitializeTaz()
    {
        taz = tay * 0.016666666666666666;
    }

    internal static void InitializeTbb()
    {
        tbb = taz * 0.016666666666666666;
    }

    internal static unsafe void DeflateRect(CRect* rect, int x, int y)
    {
        // Negates both amounts for InflateRect: x 2 and y 3 move each vertical edge in by 2 and
        // each horizontal edge in by 3, so the width shrinks by 4 and the height by 6.
        InflateRect((tagRECT*)rect, -x, -y);
    }

    internal static unsafe HPEN__* GetPenSafeHandle(CPen* pen)
    {
        // A null pen gives a null handle; otherwise the handle at offset 4 is returned, as in the
        // other GDI wrapper helpers.
        return pen == null ? null : *(HPEN__**)((byte*)pen + 4);
    }

    internal static void InitializeTee()
    {
        // Same pattern as the other thousandth groups: tep feeds tee at a thousandth and tei and
        // ter at half, and teg halves tee.
        tee = tep * 0.001;
    }

    internal static void InitializeTeg()
    {
        teg = tee * 0.5;
    }

    internal static void InitializeTei()
    {
        tei = tep * 0.5;
    }

    internal static void InitializeTen()
    {
        ten = tem * 0.016666666666666666;
    }

    internal static void InitializeTep()
    {
        tep = ten * 0.016666666666666666;
    }

    internal static void InitializeTer()
    {
        ter = tep * 0.5;
    }

    internal static void InitializeTfe()
    {
        tfe = tfd * 0.016666666666666666;
    }

    internal static void InitializeTfg()
    {
        tfg = tfe * 0.016666666666666666;
    }

    internal static void InitializeTfi()
    {
        tfi = tfg * 0.5;
    }

    internal static void InitializeTgi()
    {
        tgi = tgh * 0.016666666666666666;
    }

    internal static void InitializeTgk()
    {
        tgk = tgi * 0.016666666666666666;
    }

    internal static void InitializeTgm()
    {
        tgm = tgk * 0.5;
    }

    internal static void InitializeThg()
    {
        thg = thf * 0.016666666666666666;
    }

    internal static void InitializeThi()
    {
        thi = thg * 0.016666666666666666;
    }

    internal static void InitializeThk()
    {
        thk = thi * 0.5;
    }

    internal static unsafe void UpdateWindowNow(CWnd* window)
    {
        UpdateWindow(*(HWND__**)((byte*)window + 32));
    }

    internal static void InitializeTnp()
    {
        // tnp reads tob, which InitializeTob sets below, so tnz and then tob must be initialised
        // first.
        tnp = tob * 0.001;
    }

    internal static void InitializeTnr()
    {
        tnr = tnp * 0.5;
    }

    internal static void InitializeTnt()
    {
        tnt = tob * 0.5;
    }

    internal static void InitializeTnz()
    {
        tnz = tny * 0.016666666666666666;
    }

    internal static void InitializeTob()
    {
        tob = tnz * 0.016666666666666666;
    }

    internal static void InitializeTod()
    {
        tod = tob * 0.5;
    }

    internal static unsafe void DefaultOnKeyUp(CWnd* window, uint nChar, uint nRepCnt, uint nFlags)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnSizing(CWnd* window, uint nSide, tagRECT* lpRect)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnContextMenu(CWnd* window, CWnd* pWnd, CPoint pos)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnMouseMove(CWnd* window, uint nFlags, CPoint point)
    {
        abip(window);
    }

    internal static unsafe void DefaultOnNcMouseMove(CWnd* window, uint nHitTest, CPoint point)
    {
        abip(window);
    }

    /// <summary>
    /// Returns abip's result as the hit-test code and ignores the point.
    /// </summary>
    internal static unsafe int DefaultOnNcHitTest(CWnd* window, CPoint point)
    {
        return abip(window);
    }

    internal static unsafe void DefaultOnKillFocus(CWnd* window, CWnd* pNewWnd)
    {
        abip(window);
    }

    internal static unsafe CMenu* GetWindowSystemMenu(CWnd* window, int bRevert)
    {
        // The system menu handle is turned into a CMenu through abjb; bRevert is passed straight
        // to GetSystemMenu.
        return abjb(GetSystemMenu(*(HWND__**)((byte*)window + 32), bRevert));
    }

    internal static unsafe int OpenWindowClipboard(CWnd* window)
    {
        // Opens the clipboard for this window's handle; a nonzero result means success, and the
        // clipboard stays open until CloseClipboard is called.
        return OpenClipboard(*(HWND__**)((byte*)window + 32));
    }

    internal static unsafe void MaximizeMdiChild(CMDIChildWnd* child)
    {
        // Each MDI child helper finds the parent from the child's handle, turns it into an object
        // through abin, and sends its message to the parent with the child's handle in wParam.
        HWND__* childHandle = *(HWND__**)((byte*)child + 32);
        CWnd* parent = abin(GetParent(childHandle));
        // The child needs a parent that abin turns into an object, because that object's handle is
        // read at offset 32.
        SendMessageA(*(HWND__**)((byte*)parent + 32), 549u, (uint)childHandle, 0);
    }

    internal static unsafe void RestoreMdiChild(CMDIChildWnd* child)
    {
        HWND__* childHandle = *(HWND__**)((byte*)child + 32);
        CWnd* parent = abin(GetParent(childHandle));
        SendMessageA(*(HWND__**)((byte*)parent + 32), 547u, (uint)childHandle, 0);
    }

    internal static unsafe CWnd* SetActive(CWnd* window)
    {
        // Returns the window that was active before, turned into an object through abin.
        return abin(SetActiveWindow(*(HWND__**)((byte*)window + 32)));
    }

    internal static unsafe void ActivateMdiChild(CMDIChildWnd* child)
    {
        HWND__* childHandle = *(HWND__**)((byte*)child + 32);
        CWnd* parent = abin(GetParent(childHandle));
        SendMessageA(*(HWND__**)((byte*)parent + 32), 546u, (uint)childHandle, 0);
    }

    internal static unsafe void DestroyMdiChild(CMDIChildWnd* child)
    {
        HWND__* childHandle = *(HWND__**)((byte*)child + 32);
        CWnd* parent = abin(GetParent(childHandle));
        SendMessageA(*(HWND__**)((byte*)parent + 32), 545u, (uint)childHandle, 0);
    }

    internal static void InitializeTsj()
    {
        tsj = tst * 0.5;
    }

    internal static void InitializeTsl()
    {
        // tsl is a thousandth of tst; tsj and tsv both halve tst, and tsn halves tsl.
        tsl = tst * 0.001;
    }

    internal static void InitializeTsn()
    {
        tsn = tsl * 0.5;
    }

    internal static void InitializeTsr()
    {
        tsr = tsq * 0.016666666666666666;
    }

    internal static void InitializeTst()
    {
        tst = tsr * 0.016666666666666666;
    }

    internal static void InitializeTsv()
    {
        tsv = tst * 0.5;
    }

    internal static unsafe int CopyLongString(a.eg* _Dest, sbyte* _Source)
    {
        // The destination is treated as a 256-byte buffer; strcpy_s copies the whole source with
        // its terminator and returns a nonzero error code when it does not fit.
        return strcpy_s((sbyte*)_Dest, 256u, _Source);
    }

    internal static void InitializeUzt()
    {
        // uzt and uzv form a two-step chain from uzs: uzs 3600 gives uzt 60 and then uzv 1.
        uzt = uzs * 0.016666666666666666;
    }

    internal static void InitializeUzv()
    {
        uzv = uzt * 0.016666666666666666;
    }

    internal static void InitializeVbb()
    {
        vbb = vbf * 0.5;
    }

    internal static void InitializeVbd()
    {
        // vbd and vbb differ: vbd halves vbm directly, while vbb halves vbf, which is a thousandth
        // of vbm, so vbm 1 gives vbd 0.5 and vbb 0.0005.
        vbd = vbm * 0.5;
    }

    internal static void InitializeVbf()
    {
        vbf = vbm * 0.001;
    }
}
