namespace LantaRa.ModificationUi
{
    partial class ByonicModificationInfoHeader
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.modificationLabel = new System.Windows.Forms.Label();
            this.targetLabel = new System.Windows.Forms.Label();
            this.fineControlLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // modificationLabel
            // 
            this.modificationLabel.AutoSize = true;
            this.modificationLabel.Location = new System.Drawing.Point(0, 0);
            this.modificationLabel.Name = "modificationLabel";
            this.modificationLabel.TabIndex = 0;
            this.modificationLabel.Text = "Modification";
            // 
            // targetLabel
            // 
            this.targetLabel.AutoSize = true;
            this.targetLabel.Location = new System.Drawing.Point(255, 0);
            this.targetLabel.Name = "targetLabel";
            this.targetLabel.TabIndex = 1;
            this.targetLabel.Text = "Target";
            // 
            // fineControlLabel
            // 
            this.fineControlLabel.AutoSize = true;
            this.fineControlLabel.Location = new System.Drawing.Point(360, 0);
            this.fineControlLabel.Name = "fineControlLabel";
            this.fineControlLabel.TabIndex = 2;
            this.fineControlLabel.Text = "Fine control";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 30000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // ByonicModificationInfoHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.modificationLabel);
            this.Controls.Add(this.targetLabel);
            this.Controls.Add(this.fineControlLabel);
            this.Name = "ByonicModificationInfoHeader";
            this.Size = new System.Drawing.Size(540, 18);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label modificationLabel;
        private System.Windows.Forms.Label targetLabel;
        private System.Windows.Forms.Label fineControlLabel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
