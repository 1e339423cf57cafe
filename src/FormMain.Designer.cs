namespace SlideMax
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.buttonStart = new System.Windows.Forms.Button();
            this.pictureSlide = new System.Windows.Forms.PictureBox();
            this.listSlide = new System.Windows.Forms.ListBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.リストを全て消去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了AltFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.オプションOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureThumbnail = new System.Windows.Forms.PictureBox();
            this.contextMenuForListSlide = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダから画像を全て選択するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSlide)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThumbnail)).BeginInit();
            this.contextMenuForListSlide.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(225, 247);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(166, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "スライドショー開始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // pictureSlide
            // 
            this.pictureSlide.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureSlide.Location = new System.Drawing.Point(12, 44);
            this.pictureSlide.Name = "pictureSlide";
            this.pictureSlide.Size = new System.Drawing.Size(321, 137);
            this.pictureSlide.TabIndex = 1;
            this.pictureSlide.TabStop = false;
            this.pictureSlide.Visible = false;
            this.pictureSlide.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureSlide_Paint);
            this.pictureSlide.DoubleClick += new System.EventHandler(this.pictureSlide_DoubleClick);
            this.pictureSlide.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureSlide_MouseClick);
            // 
            // listSlide
            // 
            this.listSlide.AllowDrop = true;
            this.listSlide.FormattingEnabled = true;
            this.listSlide.ItemHeight = 12;
            this.listSlide.Location = new System.Drawing.Point(166, 63);
            this.listSlide.Name = "listSlide";
            this.listSlide.Size = new System.Drawing.Size(286, 148);
            this.listSlide.TabIndex = 2;
            this.listSlide.SelectedIndexChanged += new System.EventHandler(this.listSlide_SelectedIndexChanged);
            this.listSlide.DragDrop += new System.Windows.Forms.DragEventHandler(this.listSlide_DragDrop);
            this.listSlide.DragEnter += new System.Windows.Forms.DragEventHandler(this.listSlide_DragEnter);
            this.listSlide.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listSlide_MouseDown);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.オプションOToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(464, 26);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォルダから画像を全て選択するToolStripMenuItem,
            this.リストを全て消去ToolStripMenuItem,
            this.終了AltFToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // リストを全て消去ToolStripMenuItem
            // 
            this.リストを全て消去ToolStripMenuItem.Name = "リストを全て消去ToolStripMenuItem";
            this.リストを全て消去ToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.リストを全て消去ToolStripMenuItem.Text = "リストを全て消去";
            this.リストを全て消去ToolStripMenuItem.Click += new System.EventHandler(this.リストを全て消去ToolStripMenuItem_Click);
            // 
            // 終了AltFToolStripMenuItem
            // 
            this.終了AltFToolStripMenuItem.Name = "終了AltFToolStripMenuItem";
            this.終了AltFToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.終了AltFToolStripMenuItem.Text = "終了(&F)";
            this.終了AltFToolStripMenuItem.Click += new System.EventHandler(this.終了AltFToolStripMenuItem_Click);
            // 
            // オプションOToolStripMenuItem
            // 
            this.オプションOToolStripMenuItem.Name = "オプションOToolStripMenuItem";
            this.オプションOToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.オプションOToolStripMenuItem.Text = "オプション(&O)";
            this.オプションOToolStripMenuItem.Click += new System.EventHandler(this.オプションOToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョン情報ToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報(&V)";
            this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報ToolStripMenuItem_Click);
            // 
            // pictureThumbnail
            // 
            this.pictureThumbnail.Location = new System.Drawing.Point(21, 235);
            this.pictureThumbnail.Name = "pictureThumbnail";
            this.pictureThumbnail.Size = new System.Drawing.Size(127, 75);
            this.pictureThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureThumbnail.TabIndex = 5;
            this.pictureThumbnail.TabStop = false;
            // 
            // contextMenuForListSlide
            // 
            this.contextMenuForListSlide.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.削除DToolStripMenuItem});
            this.contextMenuForListSlide.Name = "contextMenuForListSlide";
            this.contextMenuForListSlide.Size = new System.Drawing.Size(120, 26);
            // 
            // 削除DToolStripMenuItem
            // 
            this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
            this.削除DToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.削除DToolStripMenuItem.Text = "削除(&D)";
            this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
            // 
            // フォルダから画像を全て選択するToolStripMenuItem
            // 
            this.フォルダから画像を全て選択するToolStripMenuItem.Name = "フォルダから画像を全て選択するToolStripMenuItem";
            this.フォルダから画像を全て選択するToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.フォルダから画像を全て選択するToolStripMenuItem.Text = "フォルダから画像を全て選択する";
            this.フォルダから画像を全て選択するToolStripMenuItem.Click += new System.EventHandler(this.フォルダから画像を全て選択するToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 322);
            this.Controls.Add(this.pictureThumbnail);
            this.Controls.Add(this.listSlide);
            this.Controls.Add(this.pictureSlide);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureSlide)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureThumbnail)).EndInit();
            this.contextMenuForListSlide.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.PictureBox pictureSlide;
        private System.Windows.Forms.ListBox listSlide;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了AltFToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureThumbnail;
        private System.Windows.Forms.ContextMenuStrip contextMenuForListSlide;
        private System.Windows.Forms.ToolStripMenuItem 削除DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem オプションOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem リストを全て消去ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォルダから画像を全て選択するToolStripMenuItem;
    }
}
