namespace SlideMax
{
    partial class DialogOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelOp1 = new System.Windows.Forms.Label();
            this.textOpAutoChangingSec = new System.Windows.Forms.TextBox();
            this.labelOp2 = new System.Windows.Forms.Label();
            this.checkOpRandom = new System.Windows.Forms.CheckBox();
            this.buttonOpOk = new System.Windows.Forms.Button();
            this.buttonOpCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelOp1
            // 
            this.labelOp1.AutoSize = true;
            this.labelOp1.Location = new System.Drawing.Point(31, 34);
            this.labelOp1.Name = "labelOp1";
            this.labelOp1.Size = new System.Drawing.Size(94, 12);
            this.labelOp1.TabIndex = 0;
            this.labelOp1.Text = "自動スライド間隔：";
            // 
            // textOpAutoChangingSec
            // 
            this.textOpAutoChangingSec.Location = new System.Drawing.Point(137, 31);
            this.textOpAutoChangingSec.Name = "textOpAutoChangingSec";
            this.textOpAutoChangingSec.Size = new System.Drawing.Size(39, 19);
            this.textOpAutoChangingSec.TabIndex = 1;
            this.textOpAutoChangingSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelOp2
            // 
            this.labelOp2.AutoSize = true;
            this.labelOp2.Location = new System.Drawing.Point(182, 34);
            this.labelOp2.Name = "labelOp2";
            this.labelOp2.Size = new System.Drawing.Size(17, 12);
            this.labelOp2.TabIndex = 2;
            this.labelOp2.Text = "秒";
            // 
            // checkOpRandom
            // 
            this.checkOpRandom.AutoSize = true;
            this.checkOpRandom.Location = new System.Drawing.Point(45, 68);
            this.checkOpRandom.Name = "checkOpRandom";
            this.checkOpRandom.Size = new System.Drawing.Size(121, 16);
            this.checkOpRandom.TabIndex = 3;
            this.checkOpRandom.Text = "順序をランダムにする";
            this.checkOpRandom.UseVisualStyleBackColor = true;
            // 
            // buttonOpOk
            // 
            this.buttonOpOk.Location = new System.Drawing.Point(91, 228);
            this.buttonOpOk.Name = "buttonOpOk";
            this.buttonOpOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOpOk.TabIndex = 4;
            this.buttonOpOk.Text = "OK";
            this.buttonOpOk.UseVisualStyleBackColor = true;
            this.buttonOpOk.Click += new System.EventHandler(this.buttonOpOk_Click);
            // 
            // buttonOpCancel
            // 
            this.buttonOpCancel.Location = new System.Drawing.Point(299, 228);
            this.buttonOpCancel.Name = "buttonOpCancel";
            this.buttonOpCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonOpCancel.TabIndex = 5;
            this.buttonOpCancel.Text = "キャンセル";
            this.buttonOpCancel.UseVisualStyleBackColor = true;
            this.buttonOpCancel.Click += new System.EventHandler(this.buttonOpCancel_Click);
            // 
            // DialogOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 292);
            this.Controls.Add(this.buttonOpCancel);
            this.Controls.Add(this.buttonOpOk);
            this.Controls.Add(this.checkOpRandom);
            this.Controls.Add(this.labelOp2);
            this.Controls.Add(this.textOpAutoChangingSec);
            this.Controls.Add(this.labelOp1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogOption";
            this.Text = "オプション（設定）";
            this.Load += new System.EventHandler(this.DialogOption_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelOp1;
        private System.Windows.Forms.TextBox textOpAutoChangingSec;
        private System.Windows.Forms.Label labelOp2;
        private System.Windows.Forms.CheckBox checkOpRandom;
        private System.Windows.Forms.Button buttonOpOk;
        private System.Windows.Forms.Button buttonOpCancel;
    }
}
