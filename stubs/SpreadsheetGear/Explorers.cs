// Stand-in for the SpreadsheetGear component, written from this project's callers: plain WinForms
// dialogs for the range explorer, the workbook explorer and the view's prompts.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    [Flags]
    public enum RangeExplorerCategoryFlags
    {
        NumberFormat = 1,
    }

    /// <summary>
    /// Edits the selection of the set's active workbook: its number format and, unless only
    /// NumberFormat is asked for, its font and fill colours. OK applies them.
    /// </summary>
    public class RangeExplorer : Form
    {
        readonly TextBox numberFormat = new TextBox();
        Drawing.Color? fontColor, fillColor;

        public RangeExplorer(IWorkbookSet workbookSet) : this(workbookSet, 0)
        {
        }

        /// <summary>
        /// SpreadsheetGear's Range Explorer also covers formatting such as alignment, borders and
        /// protection; this stub offers only the number format and, when more than NumberFormat is
        /// asked for, the font and fill colours.
        /// </summary>
        public RangeExplorer(IWorkbookSet workbookSet, RangeExplorerCategoryFlags categories)
        {
            Workbook book = ((WorkbookSet)workbookSet).Active;
            Range range = book.Active.Selection;
            Text = "Range Explorer";
            ClientSize = new Size(300, 130);
            Controls.Add(new Label { Text = range.ToString() + "  Number format:", Location = new Point(10, 12), AutoSize = true });
            numberFormat.Bounds = new Rectangle(10, 35, 280, 20);
            numberFormat.Text = range.NumberFormat ?? "General";
            Controls.Add(numberFormat);
            if (categories != RangeExplorerCategoryFlags.NumberFormat)
            {
                AddColorButton("Font colour...", 10, c => fontColor = c);
                AddColorButton("Fill colour...", 150, c => fillColor = c);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 100) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 100) };
            ok.Click += delegate
            {
                range.NumberFormat = numberFormat.Text;
                if (fontColor != null)
                    range.Font.Color = fontColor.Value;
                if (fillColor != null)
                    range.Interior.Color = fillColor.Value;
                Close();
            };
            cancel.Click += delegate { Close(); };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void AddColorButton(string text, int x, Action<Drawing.Color> choose)
        {
            Button button = new Button { Text = text, Location = new Point(x, 65), Width = 130 };
            button.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        choose((Drawing.Color)dialog.Color);
            };
            Controls.Add(button);
        }
    }

    /// <summary>
    /// A tree of the set, its workbooks and their sheets (each with "Defined Names" and "Page
    /// Setup"), beside the properties of the selected node's object.
    /// </summary>
    public class WorkbookExplorer : Form
    {
        public WorkbookExplorer(IWorkbookSet workbookSet)
        {
            WorkbookSet set = (WorkbookSet)workbookSet;
            Text = "Workbook Explorer";
            ClientSize = new Size(500, 350);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            PropertyGrid properties = new PropertyGrid { Dock = DockStyle.Fill };
            TreeNode root = tree.Nodes.Add("WorkbookSet");
            root.Tag = set;
            foreach (Workbook book in set.Books)
            {
                TreeNode bookNode = root.Nodes.Add(book.FullName);
                bookNode.Tag = book;
                foreach (Worksheet sheet in book.Sheets)
                {
                    TreeNode sheetNode = bookNode.Nodes.Add(sheet.Name);
                    sheetNode.Tag = sheet;
                    // The "Defined Names" and "Page Setup" nodes carry no Tag, so selecting one
                    // empties the property grid, where SpreadsheetGear's Workbook Explorer lets
                    // names and page setup be edited.
                    sheetNode.Nodes.Add("Defined Names");
                    sheetNode.Nodes.Add("Page Setup");
                }
            }
            tree.ExpandAll();
            tree.AfterSelect += (sender, e) => properties.SelectedObject = e.Node.Tag;
            split.Panel1.Controls.Add(tree);
            split.Panel2.Controls.Add(properties);
            Controls.Add(split);
        }
    }

    /// <summary>Asks for one line of text; null when cancelled.</summary>
    class PromptForm : Form
    {
        internal static string Ask(IWin32Window owner, string title, string label)
        {
            using (PromptForm form = new PromptForm())
            {
                TextBox answer = new TextBox { Bounds = new Rectangle(10, 30, 260, 20) };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 60) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 60) };
                form.Text = title;
                form.ClientSize = new Size(280, 95);
                form.Controls.AddRange(new Control[] { new Label { Text = label, Location = new Point(10, 8), AutoSize = true }, answer, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? answer.Text : null;
            }
        }
    }
}
