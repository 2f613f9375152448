/*
 * Shows a modal choice of what to clear: four radio buttons placed directly on the form, so
 * checking one unchecks the others, plus OK and Cancel, which close the form through their
 * DialogResult and answer Enter and Escape. The constructor checks All once the controls exist,
 * and GetOption turns the checked button into a ClearOptions value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelmeVia.WorkbookControlLibrary
{
    /// <summary>
    /// Asks what to clear from the selection. The choice is read through GetOption after
    /// ShowDialog returns OK.
    /// </summary>
    public class ClearDlg : System.Windows.Forms.Form
    {
        public enum ClearOptions
        {
            ClearAll = 0,
            ClearComments = 1,
            ClearFormats = 2,
            ClearValues = 3,
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton m__ClearAll;
        private System.Windows.Forms.RadioButton m__ClearComments;
        private System.Windows.Forms.RadioButton m__ClearFormats;
        private System.Windows.Forms.RadioButton m__ClearValues;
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
            this.m__ClearAll = new System.Windows.Forms.RadioButton();
            this.m__ClearComments = new System.Windows.Forms.RadioButton();
            this.m__ClearFormats = new System.Windows.Forms.RadioButton();
            this.m__ClearValues = new System.Windows.Forms.RadioButton();
            this.m__OKButton = new System.Windows.Forms.Button();
            this.m__CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m__ClearAll
            // 
            this.m__ClearAll.AutoSize = true;
            this.m__ClearAll.Location = new System.Drawing.Point(13, 12);
            this.m__ClearAll.Name = "m__ClearAll";
            this.m__ClearAll.TabIndex = 0;
            this.m__ClearAll.TabStop = true;
            this.m__ClearAll.Text = "All";
            // 
            // m__ClearComments
            // 
            this.m__ClearComments.AutoSize = true;
            this.m__ClearComments.Location = new System.Drawing.Point(13, 41);
            this.m__ClearComments.Name = "m__ClearComments";
            this.m__ClearComments.TabIndex = 0;
            this.m__ClearComments.Text = "Comments";
            // 
            // m__ClearFormats
            // 
            this.m__ClearFormats.AutoSize = true;
            this.m__ClearFormats.Location = new System.Drawing.Point(13, 70);
            this.m__ClearFormats.Name = "m__ClearFormats";
            this.m__ClearFormats.TabIndex = 0;
            this.m__ClearFormats.Text = "Formats";
            // 
            // m__ClearValues
            // 
            this.m__ClearValues.AutoSize = true;
            this.m__ClearValues.Location = new System.Drawing.Point(13, 99);
            this.m__ClearValues.Name = "m__ClearValues";
            this.m__ClearValues.TabIndex = 0;
            this.m__ClearValues.Text = "Contents";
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
            this.m__CancelButton.TabIndex = 1;
            this.m__CancelButton.Text = "Cancel";
            // 
            // ClearDlg
            // 
            this.AcceptButton = this.m__OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m__CancelButton;
            this.ClientSize = new System.Drawing.Size(292, 135);
            this.Controls.Add(this.m__CancelButton);
            this.Controls.Add(this.m__OKButton);
            this.Controls.Add(this.m__ClearValues);
            this.Controls.Add(this.m__ClearFormats);
            this.Controls.Add(this.m__ClearComments);
            this.Controls.Add(this.m__ClearAll);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClearDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clear";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ClearDlg()
        {
            InitializeComponent();

            // Clearing everything is the default.
            m__ClearAll.Checked = true;
        }

        /// <summary>
        /// Tests Comments, Formats and Values in turn and falls back to ClearAll, so All checked,
        /// or none, gives ClearAll; the button captioned Contents maps to ClearValues.
        /// </summary>
        public ClearOptions GetOption()
        {
            if (m__ClearComments.Checked)
                return ClearOptions.ClearComments;
            if (m__ClearFormats.Checked)
                return ClearOptions.ClearFormats;
            if (m__ClearValues.Checked)
                return ClearOptions.ClearValues;
            return ClearOptions.ClearAll;
        }
    }
}
