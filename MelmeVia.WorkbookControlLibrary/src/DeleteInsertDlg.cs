/*
 * Modal dialog that asks how to delete or insert cells: shift them horizontally, shift them
 * vertically, or take the entire row or column. The constructor's flag relabels the form for
 * insert or delete mode. It also keeps the flag so that ShiftHDir and ShiftVDir turn the checked
 * radio button into the direction that fits that mode. The four radio buttons share one container,
 * so at most one is checked, and callers read one answer after ShowDialog returns OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelmeVia.WorkbookControlLibrary
{
    public class DeleteInsertDlg : System.Windows.Forms.Form
    {
        public enum ShiftVDirection
        {
            None = 0,
            ShiftUp = 1,
            ShiftDown = 2,
        }

        public enum ShiftHDirection
        {
            None = 0,
            ShiftRight = 1,
            ShiftLeft = 2,
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton m__ShiftHorizontal;
        private System.Windows.Forms.RadioButton m__ShiftVertical;
        private System.Windows.Forms.RadioButton m__EntireRow;
        private System.Windows.Forms.RadioButton m__EntireColumn;
        private System.Windows.Forms.Button m__OKButton;
        private System.Windows.Forms.Button m__CancelButton;

        /// <summary>
        /// Set once by the constructor; it picks the insert or the delete direction for each shift
        /// axis.
        /// </summary>
        private bool m__InsertDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m__ShiftHorizontal = new System.Windows.Forms.RadioButton();
            this.m__ShiftVertical = new System.Windows.Forms.RadioButton();
            this.m__EntireRow = new System.Windows.Forms.RadioButton();
            this.m__EntireColumn = new System.Windows.Forms.RadioButton();
            this.m__OKButton = new System.Windows.Forms.Button();
            this.m__CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m__ShiftHorizontal
            // 
            this.m__ShiftHorizontal.AutoSize = true;
            this.m__ShiftHorizontal.Location = new System.Drawing.Point(13, 12);
            this.m__ShiftHorizontal.Margin = new System.Windows.Forms.Padding(4);
            this.m__ShiftHorizontal.Name = "m__ShiftHorizontal";
            this.m__ShiftHorizontal.Size = new System.Drawing.Size(70, 24);
            this.m__ShiftHorizontal.TabIndex = 0;
            this.m__ShiftHorizontal.TabStop = true;
            this.m__ShiftHorizontal.Text = "Shift1";
            this.m__ShiftHorizontal.UseVisualStyleBackColor = true;
            // 
            // m__ShiftVertical
            // 
            this.m__ShiftVertical.AutoSize = true;
            this.m__ShiftVertical.Location = new System.Drawing.Point(13, 41);
            this.m__ShiftVertical.Margin = new System.Windows.Forms.Padding(4);
            this.m__ShiftVertical.Name = "m__ShiftVertical";
            this.m__ShiftVertical.Size = new System.Drawing.Size(70, 24);
            this.m__ShiftVertical.TabIndex = 0;
            this.m__ShiftVertical.TabStop = true;
            this.m__ShiftVertical.Text = "Shift2";
            this.m__ShiftVertical.UseVisualStyleBackColor = true;
            // 
            // m__EntireRow
            // 
            this.m__EntireRow.AutoSize = true;
            this.m__EntireRow.Location = new System.Drawing.Point(13, 82);
            this.m__EntireRow.Margin = new System.Windows.Forms.Padding(4);
            this.m__EntireRow.Name = "m__EntireRow";
            this.m__EntireRow.Size = new System.Drawing.Size(109, 24);
            this.m__EntireRow.TabIndex = 0;
            this.m__EntireRow.TabStop = true;
            this.m__EntireRow.Text = "Entire Row";
            this.m__EntireRow.UseVisualStyleBackColor = true;
            // 
            // m__EntireColumn
            // 
            this.m__EntireColumn.AutoSize = true;
            this.m__EntireColumn.Location = new System.Drawing.Point(13, 111);
            this.m__EntireColumn.Margin = new System.Windows.Forms.Padding(4);
            this.m__EntireColumn.Name = "m__EntireColumn";
            this.m__EntireColumn.Size = new System.Drawing.Size(133, 24);
            this.m__EntireColumn.TabIndex = 0;
            this.m__EntireColumn.TabStop = true;
            this.m__EntireColumn.Text = "Entire Column";
            this.m__EntireColumn.UseVisualStyleBackColor = true;
            // 
            // m__OKButton
            // 
            this.m__OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m__OKButton.Location = new System.Drawing.Point(178, 10);
            this.m__OKButton.Name = "m__OKButton";
            this.m__OKButton.Size = new System.Drawing.Size(111, 31);
            this.m__OKButton.TabIndex = 1;
            this.m__OKButton.Text = "OK";
            this.m__OKButton.UseVisualStyleBackColor = true;
            // 
            // m__CancelButton
            // 
            this.m__CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m__CancelButton.Location = new System.Drawing.Point(178, 48);
            this.m__CancelButton.Name = "m__CancelButton";
            this.m__CancelButton.Size = new System.Drawing.Size(111, 31);
            this.m__CancelButton.TabIndex = 1;
            this.m__CancelButton.Text = "Cancel";
            this.m__CancelButton.UseVisualStyleBackColor = true;
            // 
            // DeleteInsertDlg
            // 
            this.AcceptButton = this.m__OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m__CancelButton;
            this.ClientSize = new System.Drawing.Size(292, 160);
            this.Controls.Add(this.m__CancelButton);
            this.Controls.Add(this.m__OKButton);
            this.Controls.Add(this.m__EntireColumn);
            this.Controls.Add(this.m__EntireRow);
            this.Controls.Add(this.m__ShiftVertical);
            this.Controls.Add(this.m__ShiftHorizontal);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "DeleteInsertDlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DeletInsertDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public DeleteInsertDlg(bool InsertDialog)
        {
            InitializeComponent();
            
            if( InsertDialog )
            {
                this.Text = "Insert Cells";
                m__ShiftHorizontal.Text = "Shift cells right";
                m__ShiftVertical.Text = "Shift cells down";
                m__OKButton.Text = "Insert";
            }
            else
            {
                this.Text = "Delete Cells";
                m__ShiftHorizontal.Text = "Shift cells left";
                m__ShiftVertical.Text = "Shift cells up";
                m__OKButton.Text = "Delete";
            }
        
            // Horizontal shift is the default choice; because the buttons are exclusive, the other
            // three start unchecked.
            m__ShiftHorizontal.Checked = true;
            m__ShiftVertical.Checked = false;
            m__EntireRow.Checked = false;
            m__EntireColumn.Checked = false;
            m__InsertDialog = InsertDialog;
        }

        public bool EntireRow
        {
            get { return m__EntireRow.Checked; }
        }

        public bool EntireColumn
        {
            get { return m__EntireColumn.Checked; }
        }

        public ShiftVDirection ShiftVDir
        {
            get
            {
                // Example: in an insert dialog with the vertical button checked this yields
                // ShiftDown, in a delete dialog ShiftUp, and with any other button checked None.
                if (!m__ShiftVertical.Checked)
                    return ShiftVDirection.None;
                else if (m__InsertDialog)
                    return ShiftVDirection.ShiftDown;
                else
                    return ShiftVDirection.ShiftUp;
            }
        }

        public ShiftHDirection ShiftHDir
        {
            get
            {
                // The horizontal axis uses the same mapping: insert gives ShiftRight and delete
                // gives ShiftLeft.
                if (!m__ShiftHorizontal.Checked)
                    return ShiftHDirection.None;
                else if (m__InsertDialog)
                    return ShiftHDirection.ShiftRight;
                else
                    return ShiftHDirection.ShiftLeft;
            }
        }
    }
}
