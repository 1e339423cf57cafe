/*
 * Tests, one per user-facing job, that drive the real program through RunningProgram. Each test
 * writes pictures and a SlideMax.ini into a fresh folder, starts the program, and acts on its
 * window on the window thread through Do, Get, Click, Open and Answer. It then checks controls,
 * private fields or the ini text. Private controls are reached by field name through Control and
 * Field. Events are raised by calling the controls' On methods through Raise and Press, with no
 * real input. Any checks where icons and text were drawn.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SlideMax.Tests.RunningProgram;

namespace SlideMax.Tests
{
    /// <summary>
    /// One test a job of the program (shared/JOBS.md), each through the running program.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Returns true at the first pixel inside area that match accepts, scanning row by row, and
        /// false for an empty area. The area must lie within the bitmap, because GetPixel throws
        /// outside it. Example: area (32,32,32,32) reads x and y from 32 through 63.
        /// </summary>
        private static bool Any(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (match(bitmap.GetPixel(x, y)))
                        return true;
            return false;
        }

        [Fact]
        public void StartOpensTheWindowWithWhatSlideMaxIniSaved()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string a = p.Picture("a.png", 40, 30, Color.Red), b = p.Picture("b.jpg", 30, 40, Color.Blue);
                // The ini lists a, a missing gone.png and b, then sets a 7-second random show and
                // a 600 by 400 window, so each assertion below checks one of these saved values
                // coming back.
                p.Start(List(a, Path.Combine(p.Folder, "gone.png"), b)
                    + "[SlideTimer]\nsec=7\norder=random\n[AppSize]\nwidth=600\nheight=400\n");

                // Every read of a control goes through Get so it runs on the window thread that
                // created the controls.
                Assert.Equal("SlideMax", p.Get(() => p.Form.Text));
                Assert.Equal(new[] { "ファイル(&F)", "オプション(&O)", "ヘルプ(&H)" }, p.Get(() =>
                    p.Control<MenuStrip>("menuStrip1").Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray()));
                Assert.Equal("スライドショー開始", p.Get(() => p.Control<Button>("buttonStart").Text));
                // A saved picture that is gone is left out.
                Assert.Equal(new[] { a, b }, p.Items());
                // Control reads private fields of any type, so the loaded interval and order are
                // checked directly rather than through the screen.
                Assert.Equal(7, p.Control<int>("slideChangeTimerSecond"));
                Assert.True(p.Control<bool>("isOrderRandom"));
                Assert.Equal(new Size(600, 400), p.Get(() => p.Form.Size));
                // The program's icon stands in the middle of the thumbnail box.
                Bitmap thumbnail = p.Get(() => (Bitmap)p.Control<PictureBox>("pictureThumbnail").Image);
                // With nothing selected, some pixel of the 32-pixel square at (32,32) is visible
                // while the top-left 32-pixel square is fully transparent; this needs an image at
                // least 64 pixels on each side.
                Assert.True(Any(thumbnail, new Rectangle(32, 32, 32, 32), pixel => pixel.A > 0));
                Assert.False(Any(thumbnail, new Rectangle(0, 0, 32, 32), pixel => pixel.A > 0));
            }
        }

        [Fact]
        public void DroppedPicturesAreAddedAndOtherFilesAreNot()
        {
            using (RunningProgram p = new RunningProgram().Start())
            {
                // Of the five paths only a.png and b.bmp are written as files; notes.txt, c.PNG
                // and README are never created.
                string[] dropped = { p.Picture("a.png", 4, 4, Color.Red), p.Picture("b.bmp", 4, 4, Color.Blue),
                    Path.Combine(p.Folder, "notes.txt"), Path.Combine(p.Folder, "c.PNG"), Path.Combine(p.Folder, "README") };
                ListBox list = p.Control<ListBox>("listSlide");
                DataObject data = new DataObject(DataFormats.FileDrop, dropped);
                // The enter event starts with Effect None, so finding it set to All afterwards
                // shows the drag-enter handler accepted the file drop.
                DragEventArgs enter = new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);

                // Enter is raised before drop, as a real drag does, and both handlers run inside
                // Do on the window thread.
                p.Do(() => Raise(list, "OnDragEnter", enter));
                p.Do(() => Raise(list, "OnDragDrop", new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.All)));

                Assert.Equal(DragDropEffects.All, enter.Effect);
                // Take(2) keeps a and b in dropped order, so the list must hold exactly those two,
                // in that order.
                Assert.Equal(dropped.Take(2), p.Items());
            }
        }

        [Fact]
        public void EveryPictureDirectlyInTheChosenFolderIsAdded()
        {
            using (RunningProgram p = new RunningProgram().Start())
            {
                // pics holds two pictures, a text file and a sub folder with c.png; only a and b
                // are expected, so neither the text file nor the sub folder's picture may be
                // added.
                string a = p.Picture("pics/a.png", 4, 4, Color.Red), b = p.Picture("pics/b.jpg", 4, 4, Color.Blue);
                p.Picture("pics/sub/c.png", 4, 4, Color.Lime);
                File.WriteAllText(Path.Combine(p.Folder, "pics/notes.txt"), "");

                // The first dialog is cancelled, and the list must stay empty.
                Form dialog = p.Open(p.Clicking("フォルダから画像を全て選択するToolStripMenuItem"));
                p.Answer(dialog, () => dialog.Controls.OfType<Button>().Single(button => button.Text == "Cancel").PerformClick());
                Assert.Empty(p.Items());

                dialog = p.Open(p.Clicking("フォルダから画像を全て選択するToolStripMenuItem"));
                string folder = Path.Combine(p.Folder, "pics");
                p.Answer(dialog, () =>
                {
                    // Opens the tree down to the folder, as a user does, and chooses it.
                    TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                    // The walk starts below the tree's root at the node whose text is My Computer;
                    // each node's Tag holds its path.
                    TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
                    // Each pass expands the current node so its children exist, then steps into
                    // the child whose Tag equals folder or is an ancestor of it. The slash added
                    // after TrimEnd stops a Tag of /tmp/pi from matching folder /tmp/pics. First
                    // throws when no child matches, so the test fails instead of looping.
                    while ((string)node.Tag != folder)
                    {
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().First(n => n.Tag is string
                            && (folder == (string)n.Tag || folder.StartsWith(((string)n.Tag).TrimEnd('/') + "/")));
                    }
                    tree.SelectedNode = node;
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                });
                // Directory enumeration order is not guaranteed, so the items are sorted before
                // comparing.
                Assert.Equal(new[] { a, b }, p.Items().OrderBy(path => path));
            }
        }

        [Fact]
        public void SelectingAnItemPreviewsItsPictureOrNotFound()
        {
            using (RunningProgram p = new RunningProgram())
            {
                // bad.png is text under a picture extension, while b is a real picture that is
                // deleted after startup.
                string a = p.Picture("a.png", 40, 30, Color.Red), b = p.Picture("b.png", 40, 30, Color.Lime), bad = Path.Combine(p.Folder, "bad.png");
                File.WriteAllText(bad, "not a picture");
                p.Start(List(a, b, bad));
                ListBox list = p.Control<ListBox>("listSlide");
                PictureBox thumbnail = p.Control<PictureBox>("pictureThumbnail");

                p.Do(() => list.SelectedIndex = 0);
                Bitmap shown = p.Get(() => (Bitmap)thumbnail.Image);
                Assert.Equal(new Size(40, 30), shown.Size);
                // The 40 by 30 picture is shown at its own size, and its centre pixel (20,15) is
                // red.
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(20, 15).ToArgb());

                // b is deleted after the list loaded it, so selecting it finds no file.
                File.Delete(b);
                p.Do(() => list.SelectedIndex = 1);
                shown = p.Get(() => (Bitmap)thumbnail.Image);
                // For a missing file the shown image is made at the thumbnail box's own size.
                Assert.Equal(p.Get(() => thumbnail.Size), shown.Size);
                // The question icon at the top, NOT FOUND in blue below it.
                Assert.True(Any(shown, new Rectangle(0, 0, 32, 32), pixel => pixel.A > 0));
                // The band from y 32 to 47 must hold a visible pixel whose blue exceeds red by
                // more than 100; pure Color.Blue passes with 255 against 0.
                Assert.True(Any(shown, new Rectangle(0, 32, shown.Width, 16), pixel => pixel.A > 0 && pixel.B > pixel.R + 100));

                // A file that is not a readable picture shows no thumbnail, and the next selection one again.
                p.Do(() => list.SelectedIndex = 2);
                // An unreadable file leaves Image null rather than failing the selection.
                Assert.Null(p.Get(() => thumbnail.Image));
                p.Do(() => list.SelectedIndex = 0);
                Assert.Equal(new Size(40, 30), p.Get(() => thumbnail.Image.Size));
            }
        }

        [Fact]
        public void DeleteOnTheListsMenuRemovesTheSelectedItem()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string a = p.Picture("a.png", 4, 4, Color.Red), b = p.Picture("b.png", 4, 4, Color.Blue), c = p.Picture("c.png", 4, 4, Color.Lime);
                p.Start(List(a, b, c));
                ListBox list = p.Control<ListBox>("listSlide");

                // With nothing selected, nothing is removed.
                p.Click("削除DToolStripMenuItem");
                Assert.Equal(3, p.Items().Length);

                // The right-click on the second item selects it in place of the first.
                p.Do(() =>
                {
                    // Selecting index 0 first means that, had the right press not moved the
                    // selection, a would be removed instead of b.
                    list.SelectedIndex = 0;
                    Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 20, 0));
                });
                // The right press also opens the list's context menu, whose delete item is clicked
                // next.
                Assert.True(p.Get(() => p.Control<ContextMenuStrip>("contextMenuForListSlide").Visible));
                p.Click("削除DToolStripMenuItem");
                Assert.Equal(new[] { a, c }, p.Items());
            }
        }

        [Fact]
        public void ClearingTheListEmptiesIt()
        {
            using (RunningProgram p = new RunningProgram())
            {
                p.Start(List(p.Picture("a.png", 4, 4, Color.Red), p.Picture("b.png", 4, 4, Color.Blue)));
                // Clearing needs no selection and removes every item at once.
                p.Click("リストを全て消去ToolStripMenuItem");
                Assert.Empty(p.Items());
            }
        }

        [Fact]
        public void StartShowsTheSlideAreaFullScreenOrWarnsOfAnEmptyList()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string a = p.Picture("a.png", 4, 4, Color.Red), b = p.Picture("b.png", 4, 4, Color.Blue);
                p.Start(List(a, b));

                // After start, pictureSlide is the only one of the four controls still visible,
                // and the border is removed.
                p.Click("buttonStart");
                Assert.Equal(new[] { false, false, false, true }, p.Get(() => new[] { "listSlide", "buttonStart", "pictureThumbnail", "pictureSlide" }
                    .Select(name => p.Control<Control>(name).Visible).ToArray()));
                Assert.Equal(FormBorderStyle.None, p.Get(() => p.Form.FormBorderStyle));
                SlideListProvider provider = p.Control<SlideListProvider>("slideProvider");
                // With no order saved in the ini, the provider built at start holds the list in
                // added order.
                Assert.Equal(new[] { a, b }, new[] { provider.getImagePath(0), provider.getImagePath(1) });

                // Escape ends the show so the menu is usable again; clearing the list then makes
                // start open an error box instead of the show.
                p.Do(() => Press(p.Form, Keys.Escape));
                p.Click("リストを全て消去ToolStripMenuItem");
                Form box = p.Open(p.Clicking("buttonStart"));
                Assert.Equal("SlideMax - 【エラー】", box.Text);
                // msgbox_text is the box form's private field holding its message text.
                Assert.Equal("画像が指定されていません", Field<string>(box, "msgbox_text"));
                // This is read while the error box is still open, since nothing answers it here;
                // RunningProgram's Dispose closes it.
                Assert.False(p.Control<Control>("pictureSlide").Visible);
            }
        }

        [Fact]
        public void DuringTheShowTheTimerKeysAndClicksMoveThroughThePictures()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string[] pictures = { p.Picture("a.png", 4, 4, Color.Red), p.Picture("b.png", 4, 4, Color.Blue), p.Picture("c.png", 4, 4, Color.Lime) };
                // sec=1 makes the automatic change quick enough to be seen within the five-second
                // wait.
                p.Start(List(pictures) + "[SlideTimer]\nsec=1\n");
                PictureBox slide = p.Control<PictureBox>("pictureSlide");
                p.Click("buttonStart");
                SlideListProvider provider = p.Control<SlideListProvider>("slideProvider");

                // The 1-second timer moves on by itself.
                Stopwatch waited = Stopwatch.StartNew();
                // Polls every 50 ms until the first shown path changes or 5000 ms pass; the
                // assertion after it fails on timeout.
                while (provider.getImagePath(0) == pictures[0] && waited.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(50);
                }
                Assert.NotEqual(pictures[0], provider.getImagePath(0));

                // Each move is read on the window's thread within one call, between two ticks.
                Func<Action, int> move = act => p.Get(() =>
                {
                    // Returns how far the first shown picture moved, kept non-negative by adding 3
                    // before the modulo. From index 2 to 0 gives (0-2+3)%3 = 1, one step forward,
                    // and a step back gives 2.
                    int before = Array.IndexOf(pictures, provider.getImagePath(0));
                    act();
                    return (Array.IndexOf(pictures, provider.getImagePath(0)) - before + 3) % 3;
                });
                // Right and a left click step forward; Left and a right click step back.
                Assert.Equal(1, move(() => Press(p.Form, Keys.Right)));
                Assert.Equal(2, move(() => Press(p.Form, Keys.Left)));
                Assert.Equal(1, move(() => Raise(slide, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0))));
                Assert.Equal(2, move(() => Raise(slide, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0))));
                // R jumps somewhere, and the order stays a rotation of the list.
                move(() => Press(p.Form, Keys.R));
                // After R, the second path must be the one after the first in the list, wrapping
                // at the end, so the order is still a rotation.
                int first = Array.IndexOf(pictures, provider.getImagePath(0));
                Assert.Equal(pictures[(first + 1) % 3], provider.getImagePath(1));

                // Escape and a double click on the slide both end the show and bring the list
                // back.
                p.Do(() => Press(p.Form, Keys.Escape));
                Assert.True(p.Get(() => p.Control<ListBox>("listSlide").Visible));
                p.Click("buttonStart");
                p.Do(() => Raise(slide, "OnDoubleClick", EventArgs.Empty));
                Assert.True(p.Get(() => p.Control<ListBox>("listSlide").Visible && !slide.Visible));
            }
        }

        [Fact]
        public void OptionsShowTheSavedValuesAndOkSavesThem()
        {
            using (RunningProgram p = new RunningProgram())
            {
                // The saved interval 7 and random order must appear in the dialog's fields.
                p.Start(List(p.Picture("a.png", 4, 4, Color.Red), p.Picture("b.png", 4, 4, Color.Blue)) + "[SlideTimer]\nsec=7\norder=random\n");

                Form dialog = p.Open(p.Clicking("オプションOToolStripMenuItem"));
                TextBox seconds = Field<TextBox>(dialog, "textOpAutoChangingSec");
                CheckBox random = Field<CheckBox>(dialog, "checkOpRandom");
                // dialog.Invoke is used because the dialog is open modally; both values are read
                // in one call.
                Assert.Equal("7 True", dialog.Invoke((Func<string>)(() => seconds.Text + " " + random.Checked)));
                p.Answer(dialog, () =>
                {
                    seconds.Text = "3";
                    random.Checked = false;
                    Field<Button>(dialog, "buttonOpCancel").PerformClick();
                });
                // Cancel must leave the saved ini text unchanged.
                Assert.Contains("sec=7\norder=random\n", p.Ini);

                dialog = p.Open(p.Clicking("オプションOToolStripMenuItem"));
                p.Answer(dialog, () =>
                {
                    // On OK, an interval that is not a number is saved as 5, and unchecking random
                    // writes order=ascending.
                    Field<TextBox>(dialog, "textOpAutoChangingSec").Text = "abc";
                    Field<CheckBox>(dialog, "checkOpRandom").Checked = false;
                    Field<Button>(dialog, "buttonOpOk").PerformClick();
                });
                Assert.Contains("sec=5\norder=ascending\n", p.Ini);
                // The new interval also reaches the running window, and the next show's provider
                // uses the ascending strategy.
                Assert.Equal(5, p.Control<int>("slideChangeTimerSecond"));
                p.Click("buttonStart");
                Assert.IsType<SlideListStrategyIsAscending>(Field<object>(p.Control<SlideListProvider>("slideProvider"), "itsDriveStrategy"));
            }
        }

        [Fact]
        public void VersionShowsTheProductNameVersionCopyrightAndIcon()
        {
            using (RunningProgram p = new RunningProgram().Start())
            {
                Form dialog = p.Open(p.Clicking("バージョン情報ToolStripMenuItem"));
                // The four label texts are read on the dialog's thread, in the order of the field
                // names.
                Assert.Equal(new[] { "SlideMax", "Version 1.0.0", "Copyright (C) SlideMax", "http://author-site.example/" }, dialog.Invoke((Func<string[]>)(() =>
                    new[] { "textVersionAppName", "textVersion", "textCopyright", "linkMyWebSite" }.Select(name => Field<Label>(dialog, name).Text).ToArray())));
                Assert.NotNull(Field<PictureBox>(dialog, "pictureBoxAppIcon").Image);
            }
        }

        [Fact]
        public void ExitSavesTheListIntervalAndSizeForTheNextStart()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string a = p.Picture("a.png", 4, 4, Color.Red), b = p.Picture("b.png", 4, 4, Color.Blue);
                p.Start(List(a, b) + "[SlideTimer]\nsec=9\n");
                // The window is resized after start, so the size saved on exit must be the new
                // one.
                p.Do(() => p.Form.Size = new Size(640, 480));
                // Exit waits for the program to end, so the ini is complete when read.
                p.Exit();
                Assert.Contains("sec=9\n", p.Ini);
                Assert.Contains("width=640\nheight=480\n", p.Ini);

                // Start with no argument reuses the ini left by the exit.
                p.Start();
                Assert.Equal(new[] { a, b }, p.Items());
                Assert.Equal(new Size(640, 480), p.Get(() => p.Form.Size));
            }
        }

        [Fact]
        public void EscapeWithNoShowRunningLeavesTheWindowAsItWas()
        {
            using (RunningProgram p = new RunningProgram())
            {
                p.Start(List(p.Picture("a.png", 4, 4, Color.Red), p.Picture("b.png", 4, 4, Color.Blue)));
                // Border style, window state and list visibility together describe the window
                // before and after.
                Func<string> window = () => p.Get(() => p.Form.FormBorderStyle + " " + p.Form.WindowState + " " + p.Control<ListBox>("listSlide").Visible);
                string before = window();

                // Escape with no show running must change nothing.
                p.Do(() => Press(p.Form, Keys.Escape));
                Assert.Equal(before, window());

                p.Click("buttonStart");
                // The first Escape ends the show and the second finds none running, so the window
                // must match its state before the start.
                p.Do(() => Press(p.Form, Keys.Escape));
                p.Do(() => Press(p.Form, Keys.Escape));
                Assert.Equal(before, window());
            }
        }
    }
}
