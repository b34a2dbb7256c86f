namespace LantaRa.ModificationUi
{
    partial class ByonicModificationInfo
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
            this.modificationComboBox = new System.Windows.Forms.ComboBox();
            this.targetComboBox = new System.Windows.Forms.ComboBox();
            this.fineControlComboBox = new System.Windows.Forms.ComboBox();
            this.modMaxComboBox = new System.Windows.Forms.ComboBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // modificationComboBox
            // 
            this.modificationComboBox.Location = new System.Drawing.Point(0, 0);
            this.modificationComboBox.Name = "modificationComboBox";
            this.modificationComboBox.Size = new System.Drawing.Size(250, 24);
            this.modificationComboBox.TabIndex = 0;
            this.modificationComboBox.SelectedIndexChanged += new System.EventHandler(this.modificationComboBox_SelectedIndexChanged);
            this.modificationComboBox.TextUpdate += new System.EventHandler(this.comboBox_Changed);
            // 
            // targetComboBox
            // 
            this.targetComboBox.Location = new System.Drawing.Point(255, 0);
            this.targetComboBox.Name = "targetComboBox";
            this.targetComboBox.Size = new System.Drawing.Size(100, 24);
            this.targetComboBox.TabIndex = 1;
            this.targetComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_Changed);
            this.targetComboBox.TextUpdate += new System.EventHandler(this.comboBox_Changed);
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
            // ByonicModificationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.modificationComboBox);
            this.Controls.Add(this.targetComboBox);
            this.Controls.Add(this.fineControlComboBox);
            this.Controls.Add(this.modMaxComboBox);
            this.Controls.Add(this.deleteButton);
            this.Name = "ByonicModificationInfo";
            this.Size = new System.Drawing.Size(540, 28);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox modificationComboBox;
        private System.Windows.Forms.ComboBox targetComboBox;
        private System.Windows.Forms.ComboBox fineControlComboBox;
        private System.Windows.Forms.ComboBox modMaxComboBox;
        private System.Windows.Forms.Button deleteButton;
    }
}
