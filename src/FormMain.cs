/*
 * Main window of a picture slideshow. The user builds a list of image paths by drag and drop or by
 * picking a folder, and the list, window size and interval persist through the shared OptionIni
 * between runs. Start turns the list into a SlideListProvider, whose order strategy follows the
 * random option, and hands FullScreenSlide the interval and a callback that steps the slide
 * forward. While a show runs, pictureSlide's Paint handler tiles the slides from the provider's
 * current order, and keys, clicks and the timer callback change that order and invalidate the
 * picture box. slideDisplay and iniFile are set in Load, so every handler that uses them depends
 * on Load having run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SlideMax
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Fallback values handed to OptionIni.parse for the saved window width and height.
        /// </summary>
        private const int DEFAULT_WIDTH = 480;
        private const int DEFAULT_HEIGHT = 360;

        /// <summary>
        /// Layout of the bottom strip in Form1_Resize: the strip is three button heights (96
        /// pixels) tall, the start button sits 16 pixels below its top, and the thumbnail fills its
        /// left end.
        /// </summary>
        private const int BUTTON_WIDTH = 120;
        private const int BUTTON_HEIGHT = 32;
        private const int BUTTON_AREA= BUTTON_HEIGHT*3;
        private const int BUTTON_UPPER_MARGIN = 16;

        /// <summary>
        /// Built anew on each successful start from the list and null until then; the slide-moving
        /// methods and the Paint handler do nothing while it is null.
        /// </summary>
        private SlideListProvider slideProvider;
        private FullScreenSlide slideDisplay;
        private OptionIni iniFile;
        /// <summary>
        /// Cached copies of the options, refreshed by loadOption at startup and after the option
        /// dialog returns OK.
        /// </summary>
        private bool isOrderRandom;

        /// <summary>
        /// Used only by the R key to pick a jump parameter.
        /// </summary>
        private System.Random rnd = new System.Random();
        /// <summary>
        /// Stays at the default while the ini value is not positive; it is written back under
        /// SlideTimer/sec on closing.
        /// </summary>
        private int slideChangeTimerSecond = OptionIni.DEFAULT_CHANGE_SEC;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: slideDisplay is created before anything can start a show, the layout is
        /// computed once by hand, and the ini data then fills the list, the options and the window
        /// size.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // フルスキリーンの初期化
            Control[] controlList = { buttonStart, listSlide, pictureThumbnail };
            // enterSlideShow, leaveSlideShow and the Escape key use slideDisplay without a null
            // check, so it has to exist before any of them runs.
            slideDisplay = new FullScreenSlide(this, pictureSlide);
            slideDisplay.registerDefaultFromList(controlList);

            // onFormがセットされる前に呼ばれており、ここで整形する
            Form1_Resize(sender, e);

            // ウィンドウタイトルなどセットする
            this.Text = Application.ProductName;

            // iniファイルの読み込みとその情報を反映
            iniFile = OptionIni.getInstance();
            // ListBoxに保存していた前回情報を読み込む
            loadLastSlideListToListBox(listSlide, iniFile);
            // オプションのロード
            loadOption();
            // Windowサイズの読み出しと設定
            Size = loadWndSize(iniFile);

            // サムネールに自分のアイコンを表示（もちろんアイコンは16*16である想定）
            Bitmap bmp = new Bitmap(pictureThumbnail.Width, pictureThumbnail.Height);
            Graphics g = Graphics.FromImage(bmp);
            // The app icon is drawn at (32, 32) inside a bitmap the size of the thumbnail box;
            // BUTTON_HEIGHT serves here only as that offset.
            g.DrawIcon(LoadIcon.getMyAppIcon(), 
			BUTTON_HEIGHT,
			BUTTON_HEIGHT
			);
            g.Dispose();
            // This first thumbnail is disposed by listSlide_SelectedIndexChanged when the first
            // selection replaces it.
            pictureThumbnail.Image = bmp;
        }

        /// <summary>
        /// アプリケーション終了時に呼ばれる
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An empty list returns null, and the saved list is then removed with nothing written.
            saveLastSlideListFromListBox(getSlidePictureList(), iniFile);
            // The interval in use is written here, and it is still the default when the stored
            // option was not positive.
            iniFile["SlideTimer", "sec"] = slideChangeTimerSecond.ToString();

            // Size is the outer window size, the same value loadWndSize assigns back to Size at
            // the next start.
            saveWndSize(Size, iniFile);
        }

        private void loadOption()
        {
            // A non-positive stored interval leaves slideChangeTimerSecond unchanged, so it keeps
            // the default or the last valid value; the random flag is copied as it is.
            int sec = iniFile.changingSec;
            if (sec > 0)
            {
                slideChangeTimerSecond = sec;
            }
            isOrderRandom = iniFile.isOrderRandom;
        }

        /// <summary>
        /// 前回のスライドの情報を読み込む
        /// </summary>
        /// <param name="listSlide"></param>
        /// <param name="iniFile"></param>
        private static void loadLastSlideListToListBox(ListBox listSlide, OptionIni iniFile)
        {
            // LastSlideのiniファイル読み込み後の処理
            string basepath = iniFile["SlidePicureList", "apppath"];
            // The directory of the running executable, used to relocate saved paths when the
            // program now runs from a different directory.
            string currApppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Keys run picpath00000, picpath00001 and so on, as written by
            // saveLastSlideListFromListBox; reading stops at the first key whose value is empty,
            // so the saved entries have to be contiguous.
            for (int i = 0; i<= 99997; i++ )
            {
                string key = "picpath" + i.ToString("D5");
                string picpath = iniFile["SlidePicureList", key];
                if (picpath.Length <= 0)
                {
                    break;
                }

                // 保存されたファイル名が読めるなら、そのまま使う
                if (File.Exists(picpath))
                {
                    listSlide.Items.Add(picpath);
                }
                // baseパスにあるなら
                else if (picpath.Length > basepath.Length) 
                {
                    // The first basepath.Length characters are swapped for the current directory.
                    // With apppath C:\A, a saved C:\A\img\x.jpg and the program now in D:\B, the
                    // path tried is D:\B\img\x.jpg.
                    string picpath2 = currApppath + picpath.Substring(basepath.Length);
                    // A path found in neither place is left out, so the next save renumbers what
                    // remains without gaps.
                    if (File.Exists(picpath2))
                    {
                        listSlide.Items.Add(picpath2);
                    }                     
                }
            }
        }

        /// <summary>
        /// 前回のスライドを保存するため、保存し易いStringの配列に変換する
        /// </summary>
        /// <param name="lastlist"></param>
        /// <param name="iniFile"></param>
        private static void saveLastSlideListFromListBox(string[] lastlist, OptionIni iniFile)
        {
            // 保存し易いようにiniFileにスライドを上書き保存する。
            iniFile.removeSection("SlidePicureList");
            if (lastlist != null && lastlist.Length > 0)
            {
                // Entries are numbered from 00000 in list order on every save, which gives the
                // contiguous keys the loader expects.
                for (int i = 0; i < lastlist.Length; i++)
                {
                    string key = "picpath" + i.ToString("D5");
                    iniFile["SlidePicureList", key] = lastlist[i];
                }
                string currApppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // apppath is stored with the list so that loadLastSlideListToListBox can relocate
                // the paths if the program later runs from another directory.
                iniFile["SlidePicureList", "apppath"] = currApppath;
            }
        }

        /// <summary>
        /// DEFAULT_WIDTH and DEFAULT_HEIGHT are passed to parse as the fallback values for the
        /// saved size.
        /// </summary>
        private static Size loadWndSize(OptionIni iniFile)
        {
            return new Size()
            {
                Width = OptionIni.parse(iniFile["AppSize", "width"], DEFAULT_WIDTH),
                Height = OptionIni.parse(iniFile["AppSize", "height"], DEFAULT_HEIGHT)
            };
        }
        private static void saveWndSize(Size wndSize, OptionIni iniFile)
        {
                iniFile["AppSize", "width"] = wndSize.Width.ToString();
                iniFile["AppSize", "height"] = wndSize.Height.ToString();
        }


        /// <summary>
        /// 再描画 (上記のButtonなどを貼り付けているので重要だったりする）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Resize(object sender, EventArgs e)
        {
            // In slideshow mode the picture box covers the whole client area and is repainted at
            // the new size.
            if (pictureSlide.Visible)
            {
                pictureSlide.SetBounds(0, 0, ClientSize.Width, ClientSize.Height);
                pictureSlide.Invalidate();
            }
            if (buttonStart.Visible)
            {
                // The button is centred on three quarters of the width. With a 464-pixel width,
                // 464/4*3 = 348 and 348 - 120/2 = 288. Its top sits BUTTON_UPPER_MARGIN below the
                // top of the 96-pixel bottom strip.
                buttonStart.SetBounds(ClientSize.Width / 4 * 3 - BUTTON_WIDTH / 2, ClientSize.Height - BUTTON_AREA + BUTTON_UPPER_MARGIN, BUTTON_WIDTH, BUTTON_HEIGHT);
                int menuStripHeight = menuStrip1.Height;
                int lastHeight = ClientSize.Height- menuStripHeight- BUTTON_AREA;
                listSlide.SetBounds(0, menuStripHeight, ClientSize.Width, lastHeight);
                // wh always comes out as BUTTON_AREA, because lastHeight has already subtracted
                // the menu and the strip. With a 322-pixel client and a 26-pixel menu, lastHeight
                // is 200 and wh is 96, so the thumbnail is a 96-pixel square at y 226.
                int wh = ClientSize.Height-menuStripHeight- lastHeight;
                pictureThumbnail.SetBounds(0, menuStripHeight+lastHeight, wh, wh);
            }
        }

        private void pictureSlide_Paint(object sender, PaintEventArgs e)
        {
            int clientW = ClientSize.Width;
            int clientH = ClientSize.Height;
            // The client aspect ratio decides, for each image, which side is scaled to fit.
            double clientAspect = (double)clientW / clientH;

            if (slideProvider != null)
            {
                int tempMaxHeight = 0;
                // Every slide is composed into one off-screen bitmap of the client size, starting
                // at position 0 of the provider's current order, and the bitmap is drawn in a
                // single call at the end.
                Image nextImgData = new Bitmap(clientW, clientH);
                Graphics gg = Graphics.FromImage(nextImgData);
                
                int xCursor = 0;
                int yCursor = 0;

                for (int i = 0; i < slideProvider.Length; i++)
                {
                    try
                    {
                        // A missing file throws FileNotFoundException, which is swallowed, so that
                        // slide is skipped and the cursor does not move.
                        Image pictureData = Image.FromFile(slideProvider.getImagePath(i));
                        double ratio;
                        // An image that is wider in proportion than the client is fitted to the
                        // client width, otherwise to its height, so each slide on its own fits the
                        // client. With an 800x600 client (1.33), a 1600x600 image (2.67) gets
                        // ratio 0.5 and is drawn 800x300; a 300x600 image gets ratio 1 and stays
                        // 300x600.
                        if (clientAspect < (double)pictureData.Width / pictureData.Height)
                        {
                            ratio = (double)clientW / pictureData.Width;
                        }
                        else
                        {
                            ratio = (double)clientH / pictureData.Height;
                        }
                        float w = (float)(pictureData.Width * ratio);
                        float h = (float)(pictureData.Height * ratio);

                        gg.DrawImage(pictureData, xCursor, yCursor, w, h);
                        // Image.FromFile keeps the file open until the image is disposed, so each
                        // image is released right after drawing.
                        pictureData.Dispose();
                        // Images run from left to right; tempMaxHeight tracks the tallest image in
                        // the current row so that the next row starts below it.
                        xCursor += (int)w;
                        if (tempMaxHeight < h)
                        {
                            tempMaxHeight = (int)h;
                        }
                        // A row ends once the cursor reaches the right edge. The loop stops early
                        // only when a row ends after yCursor has already reached the bottom; until
                        // then later rows are drawn past the bitmap's lower edge.
                        if (clientW <= xCursor)
                        {
                            if (yCursor < clientH)
                            {
                                xCursor = 0;
                                yCursor += tempMaxHeight;
                                tempMaxHeight = 0;
                            }
                            else
                            {
                                break;
                            }                           
                        }
                    }
                    catch (FileNotFoundException )
                    {                  
                    }
                    catch (System.OutOfMemoryException )
                    {
                        // GDI+ raises OutOfMemoryException for a file it cannot decode. The show
                        // is then left and the path is shown with its position in the current
                        // order.
                        gg.Dispose();
                        nextImgData.Dispose();
                        leaveSlideShow();
                        MessageBox.Show(slideProvider.getImagePath(i) + "\r\n" + "Loop=" + i.ToString());
                        return;
                    }
                }

                gg.Dispose();
                e.Graphics.DrawImage(nextImgData, 0, 0);
                nextImgData.Dispose();
            }
        }

        private void listSlide_DragDrop(object sender, DragEventArgs e)
        {
            // Only file drops are handled. Every dropped path goes through addPictureToList's
            // extension filter, and a path already in the list is added again.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドロップされたすべてのファイル名を配列に取得
                string[] fileNameList = (string[])e.Data.GetData(DataFormats.FileDrop);
                //ドロップされたすべてのファイルに対して処理を行う
                foreach (string fileName in fileNameList)
                {
                    addPictureToList(fileName);
                }
            }
        }

        private void addPictureToList(string fileName)
        {
            // The extension is looked up as a substring of this list, and the comparison is
            // case-sensitive. A file with no extension is not a picture.
            string extension = Path.GetExtension(fileName);
            if (extension.Length > 0 && ".jpg;.jpeg;.gif;.png;.bmp".Contains(extension))
            {
                listSlide.Items.Add(fileName);
            }
        }

        /// <summary>
        /// リストにドロップイベントを設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listSlide_DragEnter(object sender, DragEventArgs e)
        {
            //コントロール内にドラッグされたとき実行される
            e.Effect = DragDropEffects.All;
        }

        private void buttonClearList_Click(object sender, EventArgs e)
        {
            listSlide.Items.Clear();
        }

        private string[] getSlidePictureList()
        {
            // Copies the items in display order; each item is cast to string, which holds because
            // only path strings are ever added. It returns null, not an empty array, for an empty
            // list, and callers test for null.
            if (0 < listSlide.Items.Count)
            {
                string[] lastlistdata = new string[listSlide.Items.Count];

                int index = 0;
                foreach (string listData in listSlide.Items)
                {
                    lastlistdata[index] = listData;
                    index++;
                }

                return lastlistdata;
            }
            return null;
        }

        /// <summary>
        /// スライドショーを始める
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            enterSlideShow();
        }

        private void enterSlideShow()
        {
            // An empty list shows a warning and leaves any earlier slideProvider in place.
            // Otherwise a new provider replaces the old one.
            string[] filenameList = getSlidePictureList();
            if (filenameList != null)
            {
                // isOrderRandom is read when a show starts, so a changed option affects the next
                // start, not a show that is already running.
                if (isOrderRandom)
                {
                    slideProvider = new SlideListProvider(filenameList, new SlideListStrategyIsRandom() );
                }
                else
                {
                    slideProvider = new SlideListProvider(filenameList, new SlideListStrategyIsAscending() );
                }

                // スライドショー開始
                slideDisplay.enterSlideShow(slideChangeTimerSecond, new FullScreenSlide.SlideChangerMethod(changeSlideDefaultMethod), null);
            }
            else
            {
                MessageBox.Show("画像が指定されていません",Text +" - 【エラー】", MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        private void leaveSlideShow()
        {
            slideDisplay.leaveSlideShow();
        }

        private void pictureSlide_DoubleClick(object sender, EventArgs e)
        {
            leaveSlideShow();
        }

        private void jumpRandomSlide()
        {
            if (slideProvider != null)
            {
                // rnd.Next(Length) yields 0 to Length-1 as the jump parameter, and the strategy's
                // jumpFarPattern decides what it means.
                slideProvider.jumpFarPattern(rnd.Next(slideProvider.Length));
                pictureSlide.Invalidate();
            }
        }
        /// <summary>
        /// Each move only changes the provider's order and invalidates the picture box;
        /// pictureSlide_Paint then redraws from the new order.
        /// </summary>
        private void forwardSlide()
        {
            if (slideProvider != null)
            {
                slideProvider.forwardPattern();
                pictureSlide.Invalidate();
            }
        }
        private void backwardSlide()
        {
            if (slideProvider != null)
            {
                slideProvider.backwardPattern();
                pictureSlide.Invalidate();
            }
        }



        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so these keys reach the form even while a child control has
            // focus. R and the arrow keys act only once a show has been started, because they need
            // slideProvider.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    slideDisplay.leaveSlideShow();
                    break;
                case Keys.R:
                    jumpRandomSlide();
                    break;
                case Keys.Right:
                    forwardSlide();
                    break;
                case Keys.Left:
                    backwardSlide();
                    break;
            }
        }

        private void pictureSlide_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click moves forward and a right click moves back; a double click leaves the
            // show through pictureSlide_DoubleClick.
            switch(e.Button){
                case MouseButtons.Left:
                    forwardSlide(); 
                    break;
                case MouseButtons.Right:
                    backwardSlide(); 
                    break;
            }
        }

        /// <summary>
        /// デフォルトのスライド切り替え方法
        /// </summary>
        /// <param name="o"></param>
        private void changeSlideDefaultMethod(object o)
        {
            // Passed to FullScreenSlide as the timer callback; the argument is not used, and each
            // call is one forward step.
            forwardSlide();
        }

        private void バージョン情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogVersion dv = new DialogVersion();
            dv.ShowDialog(this);
        }

        private void 終了AltFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            Image i;
            // The thumbnail shown until now is released once the new one is set.
            Image shownBefore = pictureThumbnail.Image;
            // listSlide.Text is the selected item's path, or empty when nothing is selected, and
            // an empty path also leads to the NOT FOUND image.
            if ( File.Exists(listSlide.Text) )
            {
                try
                {
                    i = Image.FromFile(listSlide.Text);
                }
                catch (System.OutOfMemoryException)
                {
                    // GDI+ throws this for a file it cannot read as an image; no thumbnail is shown.
                    i = null;
                }
                pictureThumbnail.Image = i;
            }
            else
            {
                // A missing file gets a placeholder made of the question icon with the words NOT
                // FOUND below it.
                Bitmap bmp = new Bitmap(pictureThumbnail.Width, pictureThumbnail.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawIcon(System.Drawing.SystemIcons.Question, 0, 0);
                g.DrawString("NOT FOUND", Control.DefaultFont, Brushes.Blue, 0,System.Drawing.SystemIcons.Question.Height);
                g.Dispose();
                pictureThumbnail.Image = bmp;
            }
            if (shownBefore != null)
            {
                shownBefore.Dispose();
            }
        }

        private void 削除DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which makes the menu item do nothing.
            int n = listSlide.SelectedIndex;
            if (n >= 0)
            {
                listSlide.Items.RemoveAt(n);
            }

        }

        private void listSlide_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // IndexFromPoint returns -1 over empty space, which clears the selection, so 削除
                // then removes nothing.
                ListBox lb = (ListBox)sender;
                Point pt = new Point(e.X, e.Y);
                // The item under the pointer is selected, so that 削除 removes that item.
                lb.SelectedIndex = lb.IndexFromPoint(pt);
                // The menu is shown at screen coordinates, so the click point is converted from
                // the list box's client coordinates.
                pt = listSlide.PointToScreen(pt);
                contextMenuForListSlide.Show(pt);
            }
        }

        private void オプションOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogOption dlgOption = new DialogOption();
            DialogResult res = dlgOption.ShowDialog(this);
            // The options are reloaded only on OK; Cancel leaves the cached interval and order
            // flag as they were.
            if (DialogResult.OK == res)
            {
                loadOption();
            }
        }

        private void リストを全て消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listSlide.Items.Clear();
        }

        private void フォルダから画像を全て選択するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string folderName = getFolderByDialog("スライドショーする画像のあるフォルダを選択してください");
            // null means the dialog was not confirmed with OK.
            if (folderName != null)
            {
                // Directory.GetFiles lists only the folder's top level, so subfolders are not
                // searched; each file is then filtered by extension.
                var picList = System.IO.Directory.GetFiles(folderName);
                foreach (string f in picList)
                {
                    addPictureToList(f);
                }
            
            }
        }

        /// <summary>
        /// Shows a folder picker rooted at the desktop, without a new-folder button, and returns
        /// the chosen path, or null when the user does not press OK.
        /// </summary>
        private string getFolderByDialog(string title)
        {
            // フォルダ選択ダイアログのインスタンス生成
            FolderBrowserDialog fd = new FolderBrowserDialog();

            //   [ダイアログのタイトル]を設定する
            fd.Description = title;
            //   [ルート]フォルダを設定する
            fd.RootFolder = Environment.SpecialFolder.Desktop;

            //  ディレクトリ作成ボタンの表示・非表示を設定する
            fd.ShowNewFolderButton = false;

            //  [ダイアログ]を表示し、戻り値が [OK] の場合は、選択したディレクトリを返す
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                return fd.SelectedPath;
            }

            return null;
        }
    }
}
