namespace LantaRa.ModificationUi
{
    partial class MirroredUIAndTextBox 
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
            this.modsContainerPanel = new System.Windows.Forms.Panel();
            this.editableTextBox = new System.Windows.Forms.TextBox();
            this.textSyntaxLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.toolTipTextBox = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // modsContainerPanel
            // 
            this.modsContainerPanel.AutoScroll = true;
            this.modsContainerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.modsContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modsContainerPanel.Location = new System.Drawing.Point(3, 24);
            this.modsContainerPanel.Name = "modsContainerPanel";
            this.modsContainerPanel.Size = new System.Drawing.Size(408, 283);
            this.modsContainerPanel.TabIndex = 0;
            // 
            // editableTextBox
            // 
            this.editableTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editableTextBox.Location = new System.Drawing.Point(3, 313);
            this.editableTextBox.Multiline = true;
            this.editableTextBox.Name = "editableTextBox";
            this.editableTextBox.ReadOnly = true;
            this.editableTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.editableTextBox.Size = new System.Drawing.Size(408, 1);
            this.editableTextBox.TabIndex = 2;
            this.editableTextBox.TabStop = false;
            this.editableTextBox.TextChanged += new System.EventHandler(this.editableTextBox_TextChanged);
            // 
            // textSyntaxLabel
            // 
            this.textSyntaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textSyntaxLabel.AutoSize = true;
            this.textSyntaxLabel.Location = new System.Drawing.Point(3, 310);
            this.textSyntaxLabel.Name = "textSyntaxLabel";
            this.textSyntaxLabel.Size = new System.Drawing.Size(83, 1);
            this.textSyntaxLabel.TabIndex = 5;
            this.textSyntaxLabel.Text = "Text syntax:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.modsContainerPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.editableTextBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textSyntaxLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.titleLabel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(414, 310);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(3, 4);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(0, 17);
            this.titleLabel.TabIndex = 6;
            // 
            // toolTipTextBox
            // 
            this.toolTipTextBox.AutoPopDelay = 30000;
            this.toolTipTextBox.InitialDelay = 500;
            this.toolTipTextBox.ReshowDelay = 100;
            // 
            // MirroredUIAndTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MirroredUIAndTextBox";
            this.Size = new System.Drawing.Size(414, 310);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel modsContainerPanel;
        private System.Windows.Forms.TextBox editableTextBox;
        private System.Windows.Forms.Label textSyntaxLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ToolTip toolTipTextBox;
    }
}
