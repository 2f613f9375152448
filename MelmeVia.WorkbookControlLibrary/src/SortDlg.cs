/*
 * Collects sort settings: three key boxes, then an Order group and a Direction group, each a
 * GroupBox so that its two radio buttons exclude only each other. The constructor sets the
 * defaults after InitializeComponent creates the buttons, and the caller reads Keys, Order and
 * SortByRows once ShowDialog returns; nothing here parses or checks the keys.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelmeVia.WorkbookControlLibrary
{
    /// <summary>
    /// Asks for up to three sort keys, typed as 1-based column numbers (sorting rows) or row
    /// numbers (sorting columns), one order for all of them and the direction.
    /// </summary>
    public class SortDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m__KeysLabel;
        private System.Windows.Forms.TextBox m__Key1;
        private System.Windows.Forms.TextBox m__Key2;
        private System.Windows.Forms.TextBox m__Key3;
        private System.Windows.Forms.GroupBox m__OrderGroup;
        private System.Windows.Forms.RadioButton m__Ascending;
        private System.Windows.Forms.RadioButton m__Descending;
        private System.Windows.Forms.GroupBox m__DirectionGroup;
        private System.Windows.Forms.RadioButton m__SortRows;
        private System.Windows.Forms.RadioButton m__SortColumns;
        private System.Windows.Forms.Button m__OKButton;
        private System.Windows.Forms.Button m__CancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m__KeysLabel = new System.Windows.Forms.Label();
            this.m__Key1 = new System.Windows.Forms.TextBox();
            this.m__Key2 = new System.Windows.Forms.TextBox();
            this.m__Key3 = new System.Windows.Forms.TextBox();
            this.m__OrderGroup = new System.Windows.Forms.GroupBox();
            this.m__Ascending = new System.Windows.Forms.RadioButton();
            this.m__Descending = new System.Windows.Forms.RadioButton();
            this.m__DirectionGroup = new System.Windows.Forms.GroupBox();
            this.m__SortRows = new System.Windows.Forms.RadioButton();
            this.m__SortColumns = new System.Windows.Forms.RadioButton();
            this.m__OKButton = new System.Windows.Forms.Button();
            this.m__CancelButton = new System.Windows.Forms.Button();
            this.m__OrderGroup.SuspendLayout();
            this.m__DirectionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m__KeysLabel
            // 
            this.m__KeysLabel.AutoSize = true;
            this.m__KeysLabel.Location = new System.Drawing.Point(13, 12);
            this.m__KeysLabel.Name = "m__KeysLabel";
            this.m__KeysLabel.Text = "Sort by (numbers):";
            // 
            // m__Key1
            // 
            this.m__Key1.Location = new System.Drawing.Point(13, 36);
            this.m__Key1.Name = "m__Key1";
            this.m__Key1.Size = new System.Drawing.Size(50, 26);
            this.m__Key1.TabIndex = 0;
            // 
            // m__Key2
            // 
            this.m__Key2.Location = new System.Drawing.Point(73, 36);
            this.m__Key2.Name = "m__Key2";
            this.m__Key2.Size = new System.Drawing.Size(50, 26);
            this.m__Key2.TabIndex = 1;
            // 
            // m__Key3
            // 
            this.m__Key3.Location = new System.Drawing.Point(133, 36);
            this.m__Key3.Name = "m__Key3";
            this.m__Key3.Size = new System.Drawing.Size(50, 26);
            this.m__Key3.TabIndex = 2;
            // 
            // m__Ascending
            // 
            this.m__Ascending.AutoSize = true;
            this.m__Ascending.Location = new System.Drawing.Point(10, 22);
            this.m__Ascending.Name = "m__Ascending";
            this.m__Ascending.Text = "Ascending";
            // 
            // m__Descending
            // 
            this.m__Descending.AutoSize = true;
            this.m__Descending.Location = new System.Drawing.Point(10, 48);
            this.m__Descending.Name = "m__Descending";
            this.m__Descending.Text = "Descending";
            // 
            // m__OrderGroup
            // 
            this.m__OrderGroup.Controls.Add(this.m__Ascending);
            this.m__OrderGroup.Controls.Add(this.m__Descending);
            this.m__OrderGroup.Location = new System.Drawing.Point(13, 72);
            this.m__OrderGroup.Name = "m__OrderGroup";
            this.m__OrderGroup.Size = new System.Drawing.Size(170, 80);
            this.m__OrderGroup.TabIndex = 3;
            this.m__OrderGroup.Text = "Order";
            // 
            // m__SortRows
            // 
            this.m__SortRows.AutoSize = true;
            this.m__SortRows.Location = new System.Drawing.Point(10, 22);
            this.m__SortRows.Name = "m__SortRows";
            this.m__SortRows.Text = "Top to bottom";
            // 
            // m__SortColumns
            // 
            this.m__SortColumns.AutoSize = true;
            this.m__SortColumns.Location = new System.Drawing.Point(10, 48);
            this.m__SortColumns.Name = "m__SortColumns";
            this.m__SortColumns.Text = "Left to right";
            // 
            // m__DirectionGroup
            // 
            this.m__DirectionGroup.Controls.Add(this.m__SortRows);
            this.m__DirectionGroup.Controls.Add(this.m__SortColumns);
            this.m__DirectionGroup.Location = new System.Drawing.Point(13, 158);
            this.m__DirectionGroup.Name = "m__DirectionGroup";
            this.m__DirectionGroup.Size = new System.Drawing.Size(170, 80);
            this.m__DirectionGroup.TabIndex = 4;
            this.m__DirectionGroup.Text = "Direction";
            // 
            // m__OKButton
            // 
            this.m__OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m__OKButton.Location = new System.Drawing.Point(198, 10);
            this.m__OKButton.Name = "m__OKButton";
            this.m__OKButton.Size = new System.Drawing.Size(111, 31);
            this.m__OKButton.TabIndex = 5;
            this.m__OKButton.Text = "OK";
            // 
            // m__CancelButton
            // 
            this.m__CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m__CancelButton.Location = new System.Drawing.Point(198, 48);
            this.m__CancelButton.Name = "m__CancelButton";
            this.m__CancelButton.Size = new System.Drawing.Size(111, 31);
            this.m__CancelButton.TabIndex = 6;
            this.m__CancelButton.Text = "Cancel";
            // 
            // SortDlg
            // 
            this.AcceptButton = this.m__OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m__CancelButton;
            this.ClientSize = new System.Drawing.Size(320, 250);
            this.Controls.Add(this.m__CancelButton);
            this.Controls.Add(this.m__OKButton);
            this.Controls.Add(this.m__DirectionGroup);
            this.Controls.Add(this.m__OrderGroup);
            this.Controls.Add(this.m__Key3);
            this.Controls.Add(this.m__Key2);
            this.Controls.Add(this.m__Key1);
            this.Controls.Add(this.m__KeysLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sort";
            this.m__OrderGroup.ResumeLayout(false);
            this.m__OrderGroup.PerformLayout();
            this.m__DirectionGroup.ResumeLayout(false);
            this.m__DirectionGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public SortDlg()
        {
            InitializeComponent();

            // Ascending, top to bottom is the default.
            m__Ascending.Checked = true;
            m__SortRows.Checked = true;
        }

        /// <summary>
        /// The key boxes' texts as typed, empty ones included.
        /// </summary>
        public string[] Keys
        {
            // Always three entries in box order, each trimmed, so "  2 " gives "2" and an
            // untouched box gives an empty string that the caller must skip.
            get { return new string[] { m__Key1.Text.Trim(), m__Key2.Text.Trim(), m__Key3.Text.Trim() }; }
        }

        /// <summary>
        /// True for ascending.
        /// </summary>
        public bool Order
        {
            // Only Ascending is read; its partner in the group box is Descending, so false means
            // descending.
            get { return m__Ascending.Checked; }
        }

        /// <summary>
        /// True when the rows of the range are reordered, so the keys are column numbers.
        /// </summary>
        public bool SortByRows
        {
            // False means Left to right was chosen, so the keys are then row numbers.
            get { return m__SortRows.Checked; }
        }
    }
}
