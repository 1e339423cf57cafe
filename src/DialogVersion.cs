using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;


namespace SlideMax
{
    /// <summary>
    /// バージョン情報を表示するダイアログ
    /// </summary>
    public class DialogVersion : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent does not assign this container, so it stays null unless other code
        /// sets it, and Dispose then skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label textVersionAppName;
        private System.Windows.Forms.Label textVersion;
        private System.Windows.Forms.Label textCopyright;
        private System.Windows.Forms.LinkLabel linkMyWebSite;
        private System.Windows.Forms.PictureBox pictureBoxAppIcon;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textVersionAppName = new System.Windows.Forms.Label();
            this.textVersion = new System.Windows.Forms.Label();
            this.textCopyright = new System.Windows.Forms.Label();
            this.linkMyWebSite = new System.Windows.Forms.LinkLabel();
            this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // textVersionAppName
            // 
            this.textVersionAppName.AutoSize = true;
            this.textVersionAppName.Font = new System.Drawing.Font("MS UI Gothic",
                12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(128)));
            this.textVersionAppName.Location = new System.Drawing.Point(67, 9);
            this.textVersionAppName.Name = "textVersionAppName";
            this.textVersionAppName.Size = new System.Drawing.Size(125, 16);
            this.textVersionAppName.TabIndex = 0;
            this.textVersionAppName.Text = "アプリケーション名";
            // 
            // textVersion
            // 
            this.textVersion.AutoSize = true;
            this.textVersion.Location = new System.Drawing.Point(121, 40);
            this.textVersion.Name = "textVersion";
            this.textVersion.Size = new System.Drawing.Size(50, 12);
            this.textVersion.TabIndex = 1;
            this.textVersion.Text = "バージョン";
            // 
            // textCopyright
            // 
            this.textCopyright.AutoSize = true;
            this.textCopyright.Location = new System.Drawing.Point(91, 78);
            this.textCopyright.Name = "textCopyright";
            this.textCopyright.Size = new System.Drawing.Size(41, 12);
            this.textCopyright.TabIndex = 2;
            this.textCopyright.Text = "著作権";
            // 
            // linkMyWebSite
            // 
            this.linkMyWebSite.AutoSize = true;
            this.linkMyWebSite.Location = new System.Drawing.Point(91, 101);
            this.linkMyWebSite.Name = "linkMyWebSite";
            this.linkMyWebSite.Size = new System.Drawing.Size(140, 12);
            this.linkMyWebSite.TabIndex = 3;
            this.linkMyWebSite.TabStop = true;
            this.linkMyWebSite.Text = "http://author-site.example/";
            this.linkMyWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMyWebSite_LinkClicked);
            // 
            // pictureBoxAppIcon
            // 
            this.pictureBoxAppIcon.Location = new System.Drawing.Point(21, 40);
            this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
            this.pictureBoxAppIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxAppIcon.TabIndex = 4;
            this.pictureBoxAppIcon.TabStop = false;
            // 
            // DialogVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 132);
            this.Controls.Add(this.pictureBoxAppIcon);
            this.Controls.Add(this.linkMyWebSite);
            this.Controls.Add(this.textCopyright);
            this.Controls.Add(this.textVersion);
            this.Controls.Add(this.textVersionAppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogVersion";
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.DialogVersion_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DialogVersion_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DialogVersion()
        {
            // Creates and places the labels and wires Load, Paint and LinkClicked; the labels show
            // real values only after Load runs.
            InitializeComponent();
        }

        /// <summary>
        /// ダイアログ初期化
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void DialogVersion_Load(object sender, EventArgs e)
        {
            // バージョン情報
            textVersion.Text = "Version " + Application.ProductVersion;

            // アプリケーション名
            textVersionAppName.Text = Application.ProductName;

            // 著作権情報取得
            Assembly asm = Assembly.GetEntryAssembly();

            // 著作権
            object[] attribCopyright = asm.GetCustomAttributes(
                typeof(AssemblyCopyrightAttribute),false);
            if (null != attribCopyright && attribCopyright.Length > 0)
            {
                // 著作権表示
                textCopyright.Text =
                    ((AssemblyCopyrightAttribute)attribCopyright[0]).Copyright;
            }

            // ウィンドウアイコン表示
            // PictureBox displays an Image, so the icon is converted to a bitmap.
            this.pictureBoxAppIcon.Image = LoadIcon.getMyAppIcon().ToBitmap();
        }

        /// <summary>
        /// 作者サイトへのリンク表示
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void linkMyWebSite_LinkClicked(
            object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The displayed text is also the target, so editing the label's Text changes where a
            // click goes.
            Process.Start(linkMyWebSite.Text);
        }

        /// <summary>
        /// ダイアログ描画
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント引数</param>
        private void DialogVersion_Paint(object sender, PaintEventArgs e)
        {
            // セパレータライン描画
            Graphics myGraphics = this.CreateGraphics();
            Pen lineMyPen = new Pen(Color.Black, 1);
            myGraphics.DrawLine(lineMyPen , 70, 60, 300, 60);
            // A pen and a Graphics are created on each paint, so both are disposed here.
            lineMyPen.Dispose();
            myGraphics.Dispose();
        }
    }
}
