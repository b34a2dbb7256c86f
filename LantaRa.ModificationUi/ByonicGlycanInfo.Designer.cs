namespace LantaRa.ModificationUi
{
    partial class ByonicGlycanInfo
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
            this.glycanComboBox = new System.Windows.Forms.ComboBox();
            this.targetLabel = new System.Windows.Forms.Label();
            this.fineControlComboBox = new System.Windows.Forms.ComboBox();
            this.modMaxComboBox = new System.Windows.Forms.ComboBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // glycanComboBox
            // 
            this.glycanComboBox.Location = new System.Drawing.Point(0, 0);
            this.glycanComboBox.Name = "glycanComboBox";
            this.glycanComboBox.Size = new System.Drawing.Size(250, 24);
            this.glycanComboBox.TabIndex = 0;
            this.glycanComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_Changed);
            this.glycanComboBox.TextUpdate += new System.EventHandler(this.comboBox_Changed);
            // 
            // targetLabel
            // 
            this.targetLabel.Location = new System.Drawing.Point(255, 4);
            this.targetLabel.Name = "targetLabel";
            this.targetLabel.Size = new System.Drawing.Size(100, 17);
            this.targetLabel.TabIndex = 1;
            // 
            // fineControlComboBox
            // 
            this.fineControlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fineControlComboBox.Location = new System.Drawing.Point(360, 0);
            this.fineControlComboBox.Name = "fineControlComboBox";
            this.fineControlComboBox.Size = new System.Drawing.Size(140, 24);
            this.fineControlComboBox.TabIndex = 2;
            this.fineControlComboBox.SelectedIndexChanged += new System.EventHandler(this.fineControlComboBox_SelectedIndexChanged);
            // 
            // modMaxComboBox
            // 
            this.modMaxComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modMaxComboBox.Location = new System.Drawing.Point(460, 0);
            this.modMaxComboBox.Name = "modMaxComboBox";
            this.modMaxComboBox.Size = new System.Drawing.Size(40, 24);
            this.modMaxComboBox.TabIndex = 3;
            this.modMaxComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_Changed);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(505, 0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(32, 26);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "X";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // ByonicGlycanInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.glycanComboBox);
            this.Controls.Add(this.targetLabel);
            this.Controls.Add(this.fineControlComboBox);
            this.Controls.Add(this.modMaxComboBox);
            this.Controls.Add(this.deleteButton);
            this.Name = "ByonicGlycanInfo";
            this.Size = new System.Drawing.Size(540, 28);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox glycanComboBox;
        private System.Windows.Forms.Label targetLabel;
        private System.Windows.Forms.ComboBox fineControlComboBox;
        private System.Windows.Forms.ComboBox modMaxComboBox;
        private System.Windows.Forms.Button deleteButton;
    }
}
