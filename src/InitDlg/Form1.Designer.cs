namespace InitDlg
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.InputLabel = new System.Windows.Forms.Label();
            this.InputPathBox = new System.Windows.Forms.TextBox();
            this.InputRefButton = new System.Windows.Forms.Button();
            this.OutputLabel = new System.Windows.Forms.Label();
            this.OutputPathBox = new System.Windows.Forms.TextBox();
            this.OutputRefButton = new System.Windows.Forms.Button();
            this.ScaleRadio = new System.Windows.Forms.RadioButton();
            this.ScaleNum = new System.Windows.Forms.NumericUpDown();
            this.SizeRadio = new System.Windows.Forms.RadioButton();
            this.SizeYNum = new System.Windows.Forms.NumericUpDown();
            this.SizeXLabel = new System.Windows.Forms.Label();
            this.SizeXNum = new System.Windows.Forms.NumericUpDown();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.ModeCombo = new System.Windows.Forms.ComboBox();
            this.LightCheck = new System.Windows.Forms.CheckBox();
            this.ChgButton = new System.Windows.Forms.Button();
            this.ResultLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeYNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeXNum)).BeginInit();
            this.SuspendLayout();
            // 
            // InputLabel
            // 
            this.InputLabel.AutoSize = true;
            this.InputLabel.Location = new System.Drawing.Point(12, 15);
            this.InputLabel.Name = "InputLabel";
            this.InputLabel.Text = "変換元画像パス";
            // 
            // InputPathBox
            // 
            this.InputPathBox.Location = new System.Drawing.Point(130, 12);
            this.InputPathBox.Name = "InputPathBox";
            this.InputPathBox.Size = new System.Drawing.Size(260, 19);
            // 
            // InputRefButton
            // 
            this.InputRefButton.Location = new System.Drawing.Point(396, 10);
            this.InputRefButton.Name = "InputRefButton";
            this.InputRefButton.Size = new System.Drawing.Size(60, 23);
            this.InputRefButton.Text = "参照";
            this.InputRefButton.Click += new System.EventHandler(this.InputRefButton_Click);
            // 
            // OutputLabel
            // 
            this.OutputLabel.AutoSize = true;
            this.OutputLabel.Location = new System.Drawing.Point(12, 45);
            this.OutputLabel.Name = "OutputLabel";
            this.OutputLabel.Text = "変換先画像パス";
            // 
            // OutputPathBox
            // 
            this.OutputPathBox.Location = new System.Drawing.Point(130, 42);
            this.OutputPathBox.Name = "OutputPathBox";
            this.OutputPathBox.Size = new System.Drawing.Size(260, 19);
            // 
            // OutputRefButton
            // 
            this.OutputRefButton.Location = new System.Drawing.Point(396, 40);
            this.OutputRefButton.Name = "OutputRefButton";
            this.OutputRefButton.Size = new System.Drawing.Size(60, 23);
            this.OutputRefButton.Text = "参照";
            this.OutputRefButton.Click += new System.EventHandler(this.OutputRefButton_Click);
            // 
            // ScaleRadio
            // 
            this.ScaleRadio.AutoSize = true;
            this.ScaleRadio.Checked = true;
            this.ScaleRadio.Location = new System.Drawing.Point(12, 75);
            this.ScaleRadio.Name = "ScaleRadio";
            this.ScaleRadio.Text = "変換倍率（％）";
            // 
            // ScaleNum
            // 
            this.ScaleNum.Location = new System.Drawing.Point(130, 75);
            this.ScaleNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.ScaleNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ScaleNum.Name = "ScaleNum";
            this.ScaleNum.Size = new System.Drawing.Size(80, 19);
            this.ScaleNum.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // SizeRadio
            // 
            this.SizeRadio.AutoSize = true;
            this.SizeRadio.Location = new System.Drawing.Point(12, 105);
            this.SizeRadio.Name = "SizeRadio";
            this.SizeRadio.Text = "縦×横のサイズ";
            // 
            // SizeYNum
            // 
            this.SizeYNum.Location = new System.Drawing.Point(130, 105);
            this.SizeYNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.SizeYNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SizeYNum.Name = "SizeYNum";
            this.SizeYNum.Size = new System.Drawing.Size(80, 19);
            this.SizeYNum.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // SizeXLabel
            // 
            this.SizeXLabel.AutoSize = true;
            this.SizeXLabel.Location = new System.Drawing.Point(216, 108);
            this.SizeXLabel.Name = "SizeXLabel";
            this.SizeXLabel.Text = "×";
            // 
            // SizeXNum
            // 
            this.SizeXNum.Location = new System.Drawing.Point(240, 105);
            this.SizeXNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.SizeXNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SizeXNum.Name = "SizeXNum";
            this.SizeXNum.Size = new System.Drawing.Size(80, 19);
            this.SizeXNum.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // ModeLabel
            // 
            this.ModeLabel.AutoSize = true;
            this.ModeLabel.Location = new System.Drawing.Point(12, 138);
            this.ModeLabel.Name = "ModeLabel";
            this.ModeLabel.Text = "変換方式";
            // 
            // ModeCombo
            // 
            this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeCombo.Items.AddRange(new object[] {
            "Lanczos3",
            "バイキュービック",
            "バイリニア",
            "面積平均",
            "Lanczos2",
            "面積平均（滲み抑制）"});
            this.ModeCombo.Location = new System.Drawing.Point(130, 135);
            this.ModeCombo.Name = "ModeCombo";
            this.ModeCombo.Size = new System.Drawing.Size(190, 20);
            // 
            // LightCheck
            // 
            this.LightCheck.AutoSize = true;
            this.LightCheck.Location = new System.Drawing.Point(12, 168);
            this.LightCheck.Name = "LightCheck";
            this.LightCheck.Text = "明るさ調整";
            // 
            // ChgButton
            // 
            this.ChgButton.Location = new System.Drawing.Point(12, 198);
            this.ChgButton.Name = "ChgButton";
            this.ChgButton.Size = new System.Drawing.Size(75, 23);
            this.ChgButton.Text = "変換";
            this.ChgButton.Click += new System.EventHandler(this.ChgButton_Click);
            // 
            // ResultLabel
            // 
            this.ResultLabel.AutoSize = true;
            this.ResultLabel.Location = new System.Drawing.Point(100, 203);
            this.ResultLabel.Name = "ResultLabel";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 235);
            this.Controls.Add(this.InputLabel);
            this.Controls.Add(this.InputPathBox);
            this.Controls.Add(this.InputRefButton);
            this.Controls.Add(this.OutputLabel);
            this.Controls.Add(this.OutputPathBox);
            this.Controls.Add(this.OutputRefButton);
            this.Controls.Add(this.ScaleRadio);
            this.Controls.Add(this.ScaleNum);
            this.Controls.Add(this.SizeRadio);
            this.Controls.Add(this.SizeYNum);
            this.Controls.Add(this.SizeXLabel);
            this.Controls.Add(this.SizeXNum);
            this.Controls.Add(this.ModeLabel);
            this.Controls.Add(this.ModeCombo);
            this.Controls.Add(this.LightCheck);
            this.Controls.Add(this.ChgButton);
            this.Controls.Add(this.ResultLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "画像縮小";
            ((System.ComponentModel.ISupportInitialize)(this.ScaleNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeYNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SizeXNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label InputLabel;
        private System.Windows.Forms.TextBox InputPathBox;
        private System.Windows.Forms.Button InputRefButton;
        private System.Windows.Forms.Label OutputLabel;
        private System.Windows.Forms.TextBox OutputPathBox;
        private System.Windows.Forms.Button OutputRefButton;
        private System.Windows.Forms.RadioButton ScaleRadio;
        private System.Windows.Forms.NumericUpDown ScaleNum;
        private System.Windows.Forms.RadioButton SizeRadio;
        private System.Windows.Forms.NumericUpDown SizeYNum;
        private System.Windows.Forms.Label SizeXLabel;
        private System.Windows.Forms.NumericUpDown SizeXNum;
        private System.Windows.Forms.Label ModeLabel;
        private System.Windows.Forms.ComboBox ModeCombo;
        private System.Windows.Forms.CheckBox LightCheck;
        private System.Windows.Forms.Button ChgButton;
        private System.Windows.Forms.Label ResultLabel;
    }
}
