/*
 * Provides a base form with a label, one number box and OK/Cancel, and two subclasses that only
 * set the title and label and pass the number through Value. Value converts between the box text
 * and a double in the current culture, with WrongValue standing for an empty or unreadable box;
 * WrongWidth and WrongHeight expose that value so callers can test for it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MelmeVia.WorkbookControlLibrary
{
    /// <summary>
    /// One box for a column width or a row height. WrongValue stands for "no single value": it is
    /// shown as an empty box, and given back when the box holds no number.
    /// </summary>
    public class SizeDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m__SizeLabel;
        private System.Windows.Forms.TextBox m__Size;
        private System.Windows.Forms.Button m__OKButton;
        private System.Windows.Forms.Button m__CancelButton;

        protected const double WrongValue = -1.0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m__SizeLabel = new System.Windows.Forms.Label();
            this.m__Size = new System.Windows.Forms.TextBox();
            this.m__OKButton = new System.Windows.Forms.Button();
            this.m__CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m__SizeLabel
            // 
            this.m__SizeLabel.AutoSize = true;
            this.m__SizeLabel.Location = new System.Drawing.Point(13, 12);
            this.m__SizeLabel.Name = "m__SizeLabel";
            // 
            // m__Size
            // 
            this.m__Size.Location = new System.Drawing.Point(13, 40);
            this.m__Size.Name = "m__Size";
            this.m__Size.Size = new System.Drawing.Size(150, 26);
            this.m__Size.TabIndex = 0;
            // 
            // m__OKButton
            // 
            this.m__OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m__OKButton.Location = new System.Drawing.Point(178, 10);
            this.m__OKButton.Name = "m__OKButton";
            this.m__OKButton.Size = new System.Drawing.Size(111, 31);
            this.m__OKButton.TabIndex = 1;
            this.m__OKButton.Text = "OK";
            // 
            // m__CancelButton
            // 
            this.m__CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m__CancelButton.Location = new System.Drawing.Point(178, 48);
            this.m__CancelButton.Name = "m__CancelButton";
            this.m__CancelButton.Size = new System.Drawing.Size(111, 31);
            this.m__CancelButton.TabIndex = 2;
            this.m__CancelButton.Text = "Cancel";
            // 
            // SizeDlg
            // 
            this.AcceptButton = this.m__OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m__CancelButton;
            this.ClientSize = new System.Drawing.Size(292, 90);
            this.Controls.Add(this.m__CancelButton);
            this.Controls.Add(this.m__OKButton);
            this.Controls.Add(this.m__Size);
            this.Controls.Add(this.m__SizeLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SizeDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected SizeDlg(string Title, string Label)
        {
            InitializeComponent();
            this.Text = Title;
            m__SizeLabel.Text = Label;
        }

        protected double Value
        {
            get
            {
                double size;
                // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
                // spaces but no thousands separator, so in a culture with a period "12.5" gives
                // 12.5, "1,000" gives WrongValue, and "-1" reads back the same as an empty box.
                if (double.TryParse(m__Size.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out size))
                    return size;
                return WrongValue;
            }
            set { m__Size.Text = value == WrongValue ? "" : value.ToString(CultureInfo.CurrentCulture); }
        }
    }

    public class ColumnWidthDlg : SizeDlg
    {
        public ColumnWidthDlg() : base("Column Width", "Column width:")
        {
        }

        public double WrongWidth
        {
            get { return WrongValue; }
        }

        public double ColumnWidth
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public class RowHeightDlg : SizeDlg
    {
        public RowHeightDlg() : base("Row Height", "Row height:")
        {
        }

        public double WrongHeight
        {
            get { return WrongValue; }
        }

        public double RowHeight
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
