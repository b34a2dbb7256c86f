namespace LantaRa.ModificationUi
{
    partial class ByonicModificationSelection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mirroredUIAndTextBox = new LantaRa.ModificationUi.MirroredUIAndTextBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.customTextLabel = new System.Windows.Forms.Label();
            this.customTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mirroredUIAndTextBox
            // 
            this.mirroredUIAndTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mirroredUIAndTextBox.Name = "mirroredUIAndTextBox";
            this.mirroredUIAndTextBox.TabIndex = 0;
            // 
            // customTextLabel
            // 
            this.customTextLabel.AutoSize = true;
            this.customTextLabel.Location = new System.Drawing.Point(0, 0);
            this.customTextLabel.Name = "customTextLabel";
            this.customTextLabel.TabIndex = 1;
            this.customTextLabel.Text = "Custom modification text:";
            // 
            // customTextBox
            // 
            this.customTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.customTextBox.Location = new System.Drawing.Point(0, 20);
            this.customTextBox.Multiline = true;
            this.customTextBox.Name = "customTextBox";
            this.customTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.customTextBox.Size = new System.Drawing.Size(548, 60);
            this.customTextBox.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(392, 92);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 28);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(473, 92);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 28);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.customTextLabel);
            this.bottomPanel.Controls.Add(this.customTextBox);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(548, 130);
            this.bottomPanel.TabIndex = 1;
            // 
            // ByonicModificationSelection
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Controls.Add(this.mirroredUIAndTextBox);
            this.Controls.Add(this.bottomPanel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "ByonicModificationSelection";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modifications";
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LantaRa.ModificationUi.MirroredUIAndTextBox mirroredUIAndTextBox;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label customTextLabel;
        private System.Windows.Forms.TextBox customTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
