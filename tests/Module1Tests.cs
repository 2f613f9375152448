/*
 * xUnit tests that call Module1's native-style entry points through raw pointers and check what
 * they return or leave in memory. They cover hosting a WorkbookControl in a form, cell colours,
 * the workbook-set lock and calculation mode, handle slots, chained values, overflow-checked
 * arithmetic, rectangles, dates, strings, archives and files. Records and structs are built by
 * hand with stackalloc, and managed objects reach the code as GCHandle values written into int
 * slots. Within a test the calls build on one another, so each assertion depends on the steps
 * before it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MelmeVia.WorkbookControlLibrary;
using Microsoft.VisualC.MFC;
using SpreadsheetGear;
using Xunit;

public unsafe class Module1Tests
{
    /// <summary>
    /// Returns a NUL-terminated ANSI copy of the text in unmanaged memory, the form the sbyte*
    /// parameters take.
    /// </summary>
    static sbyte* Ansi(string text)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(text);
    }

    /// <summary>
    /// tagRECT holds edges, not a size: Rect(10, 20, 410, 320) is 400 wide and 300 high.
    /// </summary>
    static tagRECT Rect(int left, int top, int right, int bottom)
    {
        return new tagRECT { left = left, top = top, right = right, bottom = bottom };
    }

    [Fact]
    public void Hosting_CreatesFetchesKeepsResizesColoursAndDestroysTheControl()
    {
        using (Form frame = new Form { Size = new Size(700, 500) })
        {
            frame.Show();
            // Raw stack bytes the size of c_ManagedWorkbook; the same block is passed under
            // whichever pointer type each call takes.
            byte* record = stackalloc byte[sizeof(c_ManagedWorkbook)];
            xh* reference = (xh*)(record + 120);
            *(int*)reference = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
            Assert.Null(Module1.GetWorkbookControl((xi*)record));
            tagRECT rect = Rect(0, 0, 300, 200);
            // Creation must return 1 and make the form the control's parent.
            Assert.Equal(1, Module1.CreateWorkbookControl((xi*)record, 0, &rect, Module1.abin((HWND__*)frame.Handle), 1));
            WorkbookControl control = Module1.GetWorkbookControl((xi*)record);
            Assert.Same(frame, control.Parent);
            control.InitWorkbookControl(1033);
            // Whatever AssignControlReference stores, GetControlReference must return as the same
            // object.
            Module1.AssignControlReference(reference, control);
            Assert.Same(control, Module1.GetControlReference(reference));

            tagRECT bounds = Rect(10, 20, 410, 320);
            // Edges 10, 20, 410, 320 become Bounds at (10, 20), 400 by 300, and the inner view's
            // Bottom of 300 shows it spans the control's full height.
            Module1.ResizeWorkbook((c_ManagedWorkbook*)record, &bounds);
            Assert.Equal(new Rectangle(10, 20, 400, 300), control.Bounds);
            Assert.Equal(300, control.m_WorkbookView.Bottom);

            // Colours are in 0x00BBGGRR order: the font argument 0x0000FF reads back as opaque red
            // and the fill 0x00FF00 as opaque green, at sheet 0, row 1, column 2.
            Module1.SetCellColors((c_ManagedWorkbook*)record, 0, 1, 2, 0x0000FF, 0x00FF00);
            IRange cell = control.m_Workbook.Worksheets[0].Cells[1, 2];
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { cell.Font.Color.A, cell.Font.Color.R, cell.Font.Color.G, cell.Font.Color.B });
            Assert.Equal(new byte[] { 255, 0, 255, 0 }, new[] { cell.Interior.Color.A, cell.Interior.Color.R, cell.Interior.Color.G, cell.Interior.Color.B });

            Module1.DestroyControlWindow((xi*)record);
            Assert.True(control.IsDisposed);
        }
    }

    [Fact]
    public void SetCellColors_WhiteIsNoFillAndABadIndexChangesNothing()
    {
        WorkbookControl control = Ui.NewControl();
        byte* record = stackalloc byte[sizeof(c_ManagedWorkbook)];
        *(int*)(record + 120) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(control));
        // A fill whose low three bytes are FF FF FF, white, comes back with alpha 0, meaning no
        // fill, although the argument also has higher bits set.
        Module1.SetCellColors((c_ManagedWorkbook*)record, 0, 0, 0, 0, 0x3FFFFFF);
        IRange cell = control.m_Workbook.Worksheets[0].Cells[0, 0];
        Assert.Equal(new byte[] { 0, 255, 255, 255 }, new[] { cell.Interior.Color.A, cell.Interior.Color.R, cell.Interior.Color.G, cell.Interior.Color.B });
        // Sheet 3 and row -1 are out of range; the test expects neither call to give cell (0, 0)
        // of sheet 0 a fill.
        Module1.SetCellColors((c_ManagedWorkbook*)record, 3, 0, 0, 0, 0x00FF00);
        Module1.SetCellColors((c_ManagedWorkbook*)record, 0, -1, 0, 0, 0x00FF00);
        Assert.Equal(0, cell.Interior.Color.A);
    }

    [Fact]
    public void SetAutomaticCalculation_UnderTheSetLock()
    {
        Ui.NewControl();
        // The lock is a Monitor on the shared WorkbookSet, held by this thread until
        // ReleaseWorkbookSetLock; these calls accept null as their first argument.
        Module1.LockWorkbookSet(null);
        Assert.True(Monitor.IsEntered(WorkbookControl.m_WorkbookSet));
        Module1.SetAutomaticCalculation(null, false);
        Assert.Equal(Calculation.Manual, WorkbookControl.m_WorkbookSet.Calculation);
        Module1.SetAutomaticCalculation(null, true);
        Module1.ReleaseWorkbookSetLock(null);
        Assert.False(Monitor.IsEntered(WorkbookControl.m_WorkbookSet));
        Assert.Equal(Calculation.Automatic, WorkbookControl.m_WorkbookSet.Calculation);
    }

    [Fact]
    public void MoveWindowToRect_MovesAHostedWindow()
    {
        using (Panel window = new Panel())
        {
            tagRECT rect = Rect(5, 6, 105, 56);
            // Edges 5, 6, 105, 56 must give a 100 by 50 window at (5, 6).
            Module1.MoveWindowToRect(Module1.abin((HWND__*)window.Handle), &rect, 1);
            Assert.Equal(new Rectangle(5, 6, 100, 50), window.Bounds);
        }
    }

    [Fact]
    public void HandleSlots_HoldTheWorkbookSetAndTheWorkbook()
    {
        WorkbookControl control = Ui.NewControl();
        // Both slots start as GCHandles to null; after the Free calls the test expects their
        // handle fields to sum to 0, the case where both are cleared.
        ui setSlot = new ui { handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null)) };
        uj bookSlot = new uj { handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null)) };
        Module1.SetWorkbookSet(&setSlot, WorkbookControl.m_WorkbookSet);
        Module1.SetWorkbook(&bookSlot, control.m_Workbook);
        Assert.Same(WorkbookControl.m_WorkbookSet, Module1.GetWorkbookSet(&setSlot));
        Assert.Same(control.m_Workbook, GCHandle.FromIntPtr(new IntPtr(bookSlot.handle)).Target);
        Module1.FreeWorkbookSetHandle(&setSlot);
        Module1.FreeWorkbookHandle(&bookSlot);
        Assert.Equal(0, setSlot.handle + bookSlot.handle);
    }

    [Fact]
    public void TimingChains_DeriveEachValueFromTheOneBefore()
    {
        // Each value follows from the one before, so the calls must run in this order: com 3600
        // gives con 60, then cop 1, cmi 0.001 and cmk 0.0005.
        Module1.com = 3600;
        Module1.zoa();
        Module1.zob();
        Module1.znx();
        Module1.zny();
        Assert.Equal(new[] { 60, 1, 0.001, 0.0005 }, new[] { Module1.con, Module1.cop, Module1.cmi, Module1.cmk });
        // Only the end of this chain is checked: njf 7200 through four initializers gives niz
        // 0.001 to 12 decimal places.
        Module1.njf = 7200;
        Module1.InitializeNjg();
        Module1.InitializeNji();
        Module1.InitializeNix();
        Module1.InitializeNiz();
        Assert.Equal(0.001, Module1.niz, 12);
        Module1.gvq = 4;
        Module1.UpdateGvg();
        Assert.Equal(2, Module1.gvg);
    }

    [Fact]
    public void Arithmetic_PowerOverflowChecksAndAlignment()
    {
        // 3 to the 5th is 243, a negative exponent gives a reciprocal (2 to the -3rd is 0.125),
        // and 0 to the -1st is positive infinity.
        Assert.Equal(243f, Module1.ztf(3f, 5));
        Assert.Equal(0.125f, Module1.pow(2f, -3));
        Assert.True(float.IsPositiveInfinity(Module1.ztf(0f, -1)));
        int product = 7;
        // -46341 times 46340 is -2147441940, inside int range, so zty returns 0 and stores it;
        // 65536 squared is 2^32 and overflows, so zty returns an error code and leaves the earlier
        // product in place.
        Assert.Equal(0, Module1.zty(&product, -46341, 46340));
        Assert.Equal(-46341 * 46340, product);
        Assert.Equal(-2147024362, Module1.zty(&product, 65536, 65536));
        Assert.Equal(-46341 * 46340, product);
        // 0xFFFFFFF0 plus 0xF is exactly uint.MaxValue; plus 0x20 wraps, and the overflow surfaces
        // as a COMException with the same code zty returned.
        Assert.Equal(0xFFFFFFFFu, Module1.zua(0xFFFFFFF0u, 0xF));
        Assert.Equal(-2147024362, Assert.Throws<COMException>(() => Module1.zua(0xFFFFFFF0u, 0x20)).ErrorCode);
        ATL._ATL_SAFE_ALLOCA_IMPL.bc list = new ATL._ATL_SAFE_ALLOCA_IMPL.bc();
        // The pointer handed back is 8 bytes past the address the list's m_pHead records.
        byte* block = (byte*)Module1.zub(&list, 16);
        Assert.Equal((int)(block - 8), list.m_pHead);
        // Rounds up to a multiple of 8: 13 becomes 16, and 16 stays 16.
        Assert.Equal(16u, Module1.AlignUp(13, 8));
        Assert.Equal(16u, Module1.AlignUp(16, 8));
    }

    [Fact]
    public void Rectangles_DeflateNormalizeMoveMeasureAndHitTest()
    {
        tagRECT r = Rect(10, 20, 0, 5);
        CRect* rect = (CRect*)&r;
        // After zwk the edges are ordered: left 10 and right 0 swap, as do top 20 and bottom 5,
        // giving (0, 5, 10, 20).
        Module1.zwk(rect);
        Assert.Equal(Rect(0, 5, 10, 20), r);
        // Left and right move in by 2, top and bottom by 1: (0, 5, 10, 20) becomes (2, 6, 8, 19).
        Module1.DeflateRect(rect, 2, 1);
        Assert.Equal(Rect(2, 6, 8, 19), r);
        // The moves keep the size 6 by 13: left 30 gives right 36, top 0 gives bottom 13.
        Module1.MoveRectToX(rect, 30);
        Module1.MoveRectToY(rect, 0);
        Assert.Equal(Rect(30, 0, 36, 13), r);
        CSize size;
        Module1.Size(rect, &size);
        // Read as one 64-bit value, cx 6 sits in the low half and cy 13 in the high half.
        Assert.Equal(6L | 13L << 32, *(long*)&size);
        // The left and top edges count as inside, the right edge does not: (30, 0) hits, (36, 5)
        // misses.
        Assert.Equal(1, Module1.zwg(rect, new tagPOINT { x = 30, y = 0 }));
        Assert.Equal(0, Module1.zwg(rect, new tagPOINT { x = 36, y = 5 }));
        tagRECT other = Rect(30, 0, 36, 13);
        Assert.Equal(1, Module1.RectEquals(rect, &other));
        Module1.zwh(rect, 1, 1);
        Assert.Equal(0, Module1.RectEquals(rect, &other));
        // zpq gives 0 for the 6 by 13 rectangle and 1 after zum is called with 4, 4, 4, 9.
        Assert.Equal(0, Module1.zpq(rect));
        Module1.zum(rect, 4, 4, 4, 9);
        Assert.Equal(1, Module1.zpq(rect));
    }

    [Fact]
    public void Dates_DaysSince1899AndSpans()
    {
        SCDateTime date;
        // Days are counted from 30 December 1899 with the time as a fraction: noon on 1 January
        // 2025 is 45658.5.
        Module1.zow(&date, 2025, 1, 1, 12, 0, 0);
        Assert.Equal(45658.5, date.m_dt);
        // Before that base the day part is negative and the time fraction is added to its
        // magnitude, so 06:00 on 29 December 1899 is -1.25, not -0.75.
        Module1.zow(&date, 1899, 12, 29, 6, 0, 0);
        Assert.Equal(-1.25, date.m_dt);
        ATL.COleDateTime ole;
        Module1.AssignDate(&ole, date.m_dt);
        Assert.Equal(-1.25, Module1.ToDouble(&ole));
        ATL.COleDateTimeSpan span;
        // One day and 12 hours give 1.5; the int right after the double is 0 for this span and 1
        // for a span of 3615898 days.
        Module1.SetDateTimeSpan(&span, 1, 12, 0, 0);
        Assert.Equal(1.5, *(double*)&span);
        Assert.Equal(0, *(int*)((byte*)&span + 8));
        Module1.SetDateTimeSpan(&span, 3615898, 0, 0, 0);
        Assert.Equal(1, *(int*)((byte*)&span + 8));
    }

    [Fact]
    public void Strings_SecureCopiesCaseCompareArraysGuidsAndMemcpy()
    {
        a.dq shortBuffer;
        // 40 characters do not fit: the call returns 34 and leaves an empty string.
        Assert.Equal(34, Module1.CopyShortString(&shortBuffer, Ansi(new string('x', 40)), 40));
        Assert.Equal("", new string((sbyte*)&shortBuffer));
        // A count of 3 copies only "abc" from "abcdef" and returns 0.
        Assert.Equal(0, Module1.CopyShortString(&shortBuffer, Ansi("abcdef"), 3));
        Assert.Equal("abc", new string((sbyte*)&shortBuffer));
        a.rs longBuffer;
        // zrw appends to what zrv put in, so the two strings read back joined.
        Module1.zrv(&longBuffer, Ansi("Melme"));
        Module1.zrw(&longBuffer, Ansi("Via"));
        Assert.Equal("MelmeVia", new string((sbyte*)&longBuffer));
        a.dl upper;
        Module1.strcpy_s((sbyte*)&upper, 128, Ansi("abc1"));
        Module1._strupr_s(&upper);
        Assert.Equal("ABC1", new string((sbyte*)&upper));
        ATL.bb text = new ATL.bb { m_pszData = Ansi("same") };
        ATL.bb other = new ATL.bb { m_pszData = Ansi("same") };
        Assert.False(Module1.yql(&text, &other));
        Assert.True(Module1.NotEqual(Ansi("sam"), &text));
        Assert.True(Module1.ysr(Ansi("same"), &text));

        // The array sits in fresh stackalloc'd bytes; zwt returns each new element's index, 0 then
        // 1, and zww the count.
        byte* array = stackalloc byte[sizeof(CStringArray)];
        Assert.Equal(0, Module1.zwt((CStringArray*)array, Ansi("one")));
        Assert.Equal(1, Module1.zwt((CStringArray*)array, &text));
        Assert.Equal(2, Module1.zww((CStringArray*)array));
        Module1.RemoveAll((CStringArray*)array);
        Assert.Equal(0, Module1.zww((CStringArray*)array));

        Guid g1 = Guid.NewGuid(), g2 = g1, g3 = Guid.NewGuid();
        Assert.Equal(1, Module1.zao((_GUID*)&g1, (_GUID*)&g2));
        Assert.Equal(0, Module1.IsEqualGUID((_GUID*)&g1, (_GUID*)&g3));

        long* source = stackalloc long[] { 0x1122334455667788 }, target = stackalloc long[1];
        // 8 bytes into an 8-byte target copy; into a 4-byte target the call throws and the
        // target's first four bytes must be zero; a null source throws; a zero-length copy with
        // both pointers null is accepted.
        Module1.CheckedMemcpy(target, 8, source, 8);
        Assert.Equal(*source, *target);
        Assert.Throws<ArgumentException>(() => Module1.CheckedMemcpy(target, 4, source, 8));
        Assert.Equal(0, *(int*)target);
        Assert.Throws<ArgumentException>(() => Module1.CheckedMemcpy(target, 8, null, 8));
        Module1.CheckedMemcpy(null, 0, null, 0);
    }

    /// <summary>
    /// Mode 0 stores and 1 loads; buffer and length bound the bytes the archive uses.
    /// </summary>
    static CArchive Archive(byte* buffer, int length, bool loading)
    {
        return new CArchive { m_lpBuffer = buffer, m_nLength = length, m_nMode = loading ? 1 : 0 };
    }

    [Fact]
    public void SerializeElements_WritesAndReadsBackThroughAnArchive()
    {
        byte* buffer = stackalloc byte[16];
        sbyte* bytes = Ansi("hello");
        CArchive store = Archive(buffer, 16, false);
        // Five bytes and then two ints fill 13 of the 16 bytes, and the load archive reads them
        // back from the start in the same order.
        Module1.SerializeElements(&store, bytes, 5);
        int* numbers = stackalloc int[] { 7, -9 };
        Module1.SerializeElements(&store, numbers, 2);
        sbyte* read = stackalloc sbyte[6];
        int* readNumbers = stackalloc int[2];
        CArchive load = Archive(buffer, 16, true);
        Module1.SerializeElements(&load, read, 5);
        Module1.SerializeElements(&load, readNumbers, 2);
        Assert.Equal("hello", new string(read, 0, 5));
        Assert.Equal(new[] { 7, -9 }, new[] { readNumbers[0], readNumbers[1] });
    }

    [Fact]
    public void SerializeElements_AShortReadOrAMissingBufferThrows()
    {
        byte* buffer = stackalloc byte[8];
        sbyte* into = stackalloc sbyte[16];
        CArchive* load = stackalloc CArchive[] { Archive(buffer, 8, true) };
        // Asking for 16 bytes from an 8-byte archive throws with m_cause 3; a null buffer throws
        // for count 1 but is accepted for count 0.
        Assert.Equal(3, Assert.Throws<CArchiveException>(() => Module1.SerializeElements(load, into, 16)).m_cause);
        Assert.Throws<ArgumentException>(() => Module1.SerializeElements(load, (sbyte*)null, 1));
        Module1.SerializeElements(load, (int*)null, 0);
    }

    [Fact]
    public void Files_TempNamesCopiesMovesAndIniReading()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        sbyte* name = stackalloc sbyte[260];
        // With unique 0 the numbering in the empty folder starts at 1 and the next call gives 2;
        // name then holds the second path.
        Assert.Equal(1u, Module1.GetTempFileName(Ansi(folder), Ansi("ini"), 0, name));
        Assert.Equal(2u, Module1.GetTempFileName(Ansi(folder), Ansi("ini"), 0, name));
        string ini = new string(name);
        File.WriteAllLines(ini, new[] { "[other]", "key=no", "[Host]", " Key = yes " });
        sbyte* value = stackalloc sbyte[8];
        // Section and key match regardless of case and the value is trimmed, so " Key = yes "
        // under [Host] gives "yes", length 3, and the key under [other] is skipped.
        Assert.Equal(3u, Module1.GetPrivateProfileString(Ansi("host"), Ansi("key"), Ansi("none"), value, 8, Ansi(ini)));
        Assert.Equal("yes", new string(value));
        // A missing key gives the default, cut to fit 4 chars with the terminator: "def".
        Module1.GetPrivateProfileString(Ansi("host"), Ansi("missing"), Ansi("default"), value, 4, Ansi(ini));
        Assert.Equal("def", new string(value));
        // With failIfExists 1 the first copy succeeds and the second, onto the file that now
        // exists, returns 0.
        Assert.Equal(1, Module1.CopyFile(Ansi(ini), Ansi(ini + ".copy"), 1));
        Assert.Equal(0, Module1.CopyFile(Ansi(ini), Ansi(ini + ".copy"), 1));
        Assert.Equal(1, Module1.MoveFile(Ansi(ini + ".copy"), Ansi(ini + ".moved")));
        Assert.True(File.Exists(ini + ".moved"));
        Directory.Delete(folder, true);
    }
}
