/*
 * Tests of the parts that the jobs build on, called directly or through a started program. They
 * cover the two order strategies, which return the index order after a start, a step or a jump,
 * and SlideListProvider mapping that order onto paths. They also cover OptionIni reading
 * SlideMax.ini from the current folder, the picture list FormMain saves and reloads, and the slide
 * area's painting. OptionIniTests uses a RunningProgram only for its fresh current folder and
 * never starts the program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SlideMax.Tests.RunningProgram;

namespace SlideMax.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class SlideOrderTests
    {
        [Fact]
        public void AscendingStartsInAddedOrderAndMovesByOne()
        {
            SlideListStrategyIsAscending ascending = new SlideListStrategyIsAscending();
            // Each strategy method takes the current order and returns a new one: forward rotates
            // left by one and backward right by one, so with 4 items [0,1,2,3] forward gives
            // [1,2,3,0].
            int[] order = ascending.initialize(4);
            Assert.Equal(new[] { 0, 1, 2, 3 }, order);
            Assert.Equal(new[] { 1, 2, 3, 0 }, ascending.forwardPattern(order));
            Assert.Equal(new[] { 3, 0, 1, 2 }, ascending.backwardPattern(order));
        }

        [Theory]
        [InlineData(0, new[] { 0, 1, 2, 3 })]
        [InlineData(1, new[] { 1, 2, 3, 0 })]
        [InlineData(2, new[] { 2, 3, 0, 1 })]
        [InlineData(-1, new[] { 3, 0, 1, 2 })]
        public void AscendingJumpRotatesByTheJump(int jump, int[] expected)
        {
            // jumpFarPattern rotates left by jump, so -1 acts as one step back and 2 on [0,1,2,3]
            // gives [2,3,0,1].
            Assert.Equal(expected, new SlideListStrategyIsAscending().jumpFarPattern(new[] { 0, 1, 2, 3 }, jump));
        }

        [Fact]
        public void RandomStartsWithAPermutationAndMovesAsAscending()
        {
            SlideListStrategyIsRandom random = new SlideListStrategyIsRandom();
            SlideListStrategyIsAscending ascending = new SlideListStrategyIsAscending();
            // initialize(10) must return each index 0 through 9 once; sorting checks this without
            // fixing the shuffle.
            int[] order = random.initialize(10);
            Assert.Equal(Enumerable.Range(0, 10), order.OrderBy(i => i));
            // Moves from a random start equal the ascending strategy's moves, so the randomness
            // lies only in initialize.
            Assert.Equal(ascending.forwardPattern(order), random.forwardPattern(order));
            Assert.Equal(ascending.backwardPattern(order), random.backwardPattern(order));
            Assert.Equal(ascending.jumpFarPattern(order, 3), random.jumpFarPattern(order, 3));
        }

        [Fact]
        public void ProviderPathsFollowTheCurrentOrder()
        {
            // getImagePath(i) returns the path at position i of the provider's current order:
            // after one forward step the order is [1,2,0], giving b, c, a.
            SlideListProvider provider = new SlideListProvider(new[] { "a", "b", "c" }, new SlideListStrategyIsAscending());
            provider.forwardPattern();
            Assert.Equal(new[] { "b", "c", "a" }, new[] { provider.getImagePath(0), provider.getImagePath(1), provider.getImagePath(2) });
            // Two steps back from [1,2,0] give [0,1,2] and then [2,0,1], so position 0 is c; a
            // jump of 2 from there gives [1,2,0] again.
            provider.backwardPattern();
            provider.backwardPattern();
            Assert.Equal("c", provider.getImagePath(0));
            provider.jumpFarPattern(2);
            Assert.Equal(new[] { "b", "c", "a" }, new[] { provider.getImagePath(0), provider.getImagePath(1), provider.getImagePath(2) });
        }
    }

    /// <summary>OptionIni on a real SlideMax.ini, through IniFile and the stubs/ library.</summary>
    public class OptionIniTests : IDisposable
    {
        /// <summary>
        /// Constructing RunningProgram makes a new folder the current directory, so the relative
        /// SlideMax.ini below is written there, and Dispose deletes it.
        /// </summary>
        private readonly RunningProgram folder = new RunningProgram();

        public void Dispose()
        {
            folder.Dispose();
        }

        private static OptionIni Ini(string text)
        {
            // The tests rely on getInstance reading the file written just before it.
            File.WriteAllText("SlideMax.ini", text);
            return OptionIni.getInstance();
        }

        [Theory]
        [InlineData("", 5)]
        [InlineData("sec=0\n", 5)]
        [InlineData("sec=-3\n", 5)]
        [InlineData("sec=10\n", 10)]
        public void ChangingSecIsFiveUnlessAPositiveNumberIsSaved(string line, int expected)
        {
            // Empty, zero and negative values all fall back to 5; only a positive value is kept.
            Assert.Equal(expected, Ini("[SlideTimer]\n" + line).changingSec);
        }

        [Theory]
        [InlineData("random", true)]
        [InlineData("Random", false)]
        public void OrderIsRandomOnlyForExactlyRandom(string order, bool expected)
        {
            // Only the exact lower-case text counts, so Random yields false.
            Assert.Equal(expected, Ini("[SlideTimer]\norder=" + order + "\n").isOrderRandom);
        }

        [Fact]
        public void RemoveSectionDropsTheOldListAndKeepsTheRest()
        {
            // After removal a key of the dropped section reads back as the empty string, while the
            // SlideTimer section still gives 7.
            OptionIni ini = Ini("[SlidePicureList]\npicpath00000=/a.png\napppath=/x\n[SlideTimer]\nsec=7\n");
            ini.removeSection("SlidePicureList");
            Assert.Equal("", ini["SlidePicureList", "picpath00000"]);
            Assert.Equal(7, ini.changingSec);
        }
    }

    /// <summary>The list that FormMain saves in SlideMax.ini and loads again.</summary>
    public class SavedListTests
    {
        [Fact]
        public void LoadingStopsAtAGapAndAShorterListReplacesALongerOne()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string a = p.Picture("a.png", 4, 4, Color.Red), b = p.Picture("b.png", 4, 4, Color.Blue), d = p.Picture("d.png", 4, 4, Color.Lime);
                // Entries 00000 and 00001 exist but 00002 does not, so loading stops there and d
                // at 00003 is never read.
                p.Start("[SlidePicureList]\npicpath00000=" + a + "\npicpath00001=" + b + "\npicpath00003=" + d + "\n");
                Assert.Equal(new[] { a, b }, p.Items());

                // Removing a leaves one item, and exit rewrites the list from 00000, so b moves to
                // 00000 and the keys 00001 and 00003 disappear.
                p.Do(() => p.Control<ListBox>("listSlide").Items.RemoveAt(0));
                p.Exit();
                Assert.Contains("picpath00000=" + b + "\n", p.Ini);
                Assert.DoesNotContain("picpath00001", p.Ini);
                Assert.DoesNotContain("picpath00003", p.Ini);
            }
        }

        [Fact]
        public void APictureGoneFromTheSavedFolderIsFoundUnderTheProgramsFolder()
        {
            // moved is a uniquely named folder beside the program's assembly, while the saved
            // paths point into /gone/program, which does not exist.
            string programFolder = Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
            string moved = Path.Combine(programFolder, "moved-" + Guid.NewGuid().ToString("N"));
            using (RunningProgram p = new RunningProgram())
            {
                try
                {
                    Directory.CreateDirectory(moved);
                    File.Copy(p.Picture("a.png", 4, 4, Color.Red), Path.Combine(moved, "a.png"));
                    // apppath names the old program folder; the picture is absent under it, so the
                    // program must find the same relative path under its own folder.
                    p.Start("[SlidePicureList]\napppath=/gone/program\npicpath00000=/gone/program/" + Path.GetFileName(moved) + "/a.png\n");
                    Assert.Equal(new[] { Path.Combine(moved, "a.png") }, p.Items());
                }
                finally
                {
                    // The folder lies outside the test folder that Dispose deletes, so it is
                    // removed here even when the test fails.
                    Directory.Delete(moved, true);
                }
            }
        }
    }

    /// <summary>The slide area's drawing during a show.</summary>
    public class SlideDrawingTests
    {
        [Fact]
        public void PicturesAreScaledByTheirAspectAndLaidInRows()
        {
            using (RunningProgram p = new RunningProgram())
            {
                // A wide picture fills the width and ends the first row; the next row starts below
                // it, with a tall picture and a square one scaled to the height, side by side.
                p.Start(List(p.Picture("wide.png", 400, 100, Color.Red), p.Picture("tall.png", 100, 200, Color.Blue),
                    p.Picture("square.png", 100, 100, Color.Lime)) + "[SlideTimer]\nsec=600\n");
                // sec=600 keeps the timer from changing the picture while the painting is checked.
                p.Click("buttonStart");
                Size client = p.Get(() => p.Form.ClientSize);
                // paint renders pictureSlide into a fresh client-sized bitmap by calling its
                // OnPaint with that bitmap's Graphics, on the window thread.
                Func<Bitmap> paint = () => p.Get(() =>
                {
                    Bitmap bitmap = new Bitmap(client.Width, client.Height);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        Raise(p.Control<PictureBox>("pictureSlide"), "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, client)));
                    }
                    return bitmap;
                });
                Bitmap drawn = paint();

                // The first row's height is a quarter of the client width, which a 400 by 100
                // picture fills across the width; an 800-pixel width gives a 200-pixel row. Ten
                // pixels lower, the tall picture scaled to the client height is half that height
                // wide, so x = height/4 falls inside it. The square starts at height/2, so x =
                // height*3/4 falls inside it.
                int row = client.Width / 4, height = client.Height;
                Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(client.Width / 2, row / 2).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(height / 4, row + 10).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), drawn.GetPixel(height * 3 / 4, row + 10).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), drawn.GetPixel(client.Width / 2, row + 10).ToArgb());

                // A repaint releases what it drew with: 200 repaints leave no window-sized bitmaps behind.
                long before = Process.GetCurrentProcess().WorkingSet64;
                for (int i = 0; i < 200; i++)
                {
                    paint().Dispose();
                }
                Assert.InRange(Process.GetCurrentProcess().WorkingSet64 - before, long.MinValue, 200L * client.Width * client.Height);
            }
        }

        [Fact]
        public void AnUnreadablePictureEndsTheShowAndTellsItsPathAndPosition()
        {
            using (RunningProgram p = new RunningProgram())
            {
                string bad = Path.Combine(p.Folder, "bad.png");
                File.WriteAllText(bad, "not a picture");
                p.Start(List(p.Picture("a.png", 40, 30, Color.Red), bad));

                // The slide area is painted at once, so that its message box opens within the click.
                Form box = p.Open(() =>
                {
                    // Open returns the first form newly shown after the action, here the box
                    // raised while painting.
                    p.Click("buttonStart");
                    p.Control<PictureBox>("pictureSlide").Update();
                });
                // For bad, second in the list, the message is its path, a CRLF, then Loop=1.
                Assert.Equal(bad + "\r\nLoop=1", Field<string>(box, "msgbox_text"));
                // The show has already ended while the box is still open, and the box is closed
                // through Answer afterwards.
                Assert.True(p.Get(() => p.Control<ListBox>("listSlide").Visible && !p.Control<PictureBox>("pictureSlide").Visible));
                p.Answer(box, () => box.Close());
            }
        }
    }
}
