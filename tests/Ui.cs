/*
 * Test helpers that script modal dialogs and read or write cells. When arms a polling timer before
 * the test calls a command that opens a dialog modally, and the timer's Tick fills the form in
 * through Check, Type and Press. Put, Text and Select work on the active worksheet of a control
 * made by NewControl. Parallel test runs are turned off because tests share Application.OpenForms
 * and the static workbook set of WorkbookControl.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelmeVia.WorkbookControlLibrary;
using SpreadsheetGear;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the dialogs as a user would, and reads and writes the sheet behind a control.</summary>
static class Ui
{
    /// <summary>Once a form titled title is open, runs act on it (the caller then opens it modally).</summary>
    internal static void When(string title, Action<Form> act)
    {
        // The timer is started before the modal call because ShowDialog blocks the test thread. A
        // WinForms timer ticks on that thread's message loop, which the modal dialog keeps
        // pumping.
        Timer timer = new Timer { Interval = 30 };
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
            if (form == null)
                return;
            // Disposing first stops further ticks, so act runs once even if it opens another
            // dialog that pumps messages.
            timer.Dispose();
            act(form);
        };
        timer.Start();
    }

    internal static T Find<T>(Control root, string name) where T : Control
    {
        // Searches all descendants, and Single throws if the name is absent or appears twice.
        return (T)root.Controls.Find(name, true).Single();
    }

    internal static void Check(Form form, string name)
    {
        Find<RadioButton>(form, name).Checked = true;
    }

    internal static void Type(Form form, string name, string text)
    {
        Find<TextBox>(form, name).Text = text;
    }

    /// <summary>Clicks the dialog's button that has the text.</summary>
    internal static void Press(Form form, string text)
    {
        // First throws when no button has the text.
        All(form).OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    internal static System.Collections.Generic.IEnumerable<Control> All(Control root)
    {
        // Depth-first, pre-order: each control is followed by all of its descendants.
        return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    internal static WorkbookControl NewControl()
    {
        WorkbookControl control = new WorkbookControl();
        // The Put, Text and Select helpers need the view's active worksheet, which exists only
        // after InitWorkbookControl.
        control.InitWorkbookControl(1033);
        return control;
    }

    internal static Worksheet Sheet(WorkbookControl control)
    {
        return (Worksheet)control.m_WorkbookView.ActiveWorksheet;
    }

    internal static void Put(WorkbookControl control, string address, params string[] column)
    {
        Range at = Range.Parse(Sheet(control), address);
        // Enters one value per row downward from the address's top-left cell; for example, Put(c,
        // "A1", "b", "c", "a") fills A1, A2 and A3.
        for (int i = 0; i < column.Length; i++)
            Sheet(control).Enter(at.Row1 + i, at.Column1, column[i], false);
    }

    /// <summary>The cell's text as the view shows it.</summary>
    internal static string Text(WorkbookControl control, string address)
    {
        Range at = Range.Parse(Sheet(control), address);
        return Sheet(control).Display(Sheet(control).Get(at.Row1, at.Column1));
    }

    internal static void Select(WorkbookControl control, string address)
    {
        Range range = Range.Parse(Sheet(control), address);
        Sheet(control).Selection = range;
        // The active cell is moved to the range's top-left so commands that use the active cell
        // agree with the selection.
        Sheet(control).ActiveRow = range.Row1;
        Sheet(control).ActiveColumn = range.Column1;
    }
}
