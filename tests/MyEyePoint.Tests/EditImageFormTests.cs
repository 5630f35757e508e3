/*
 * Drives the image registration dialog and CEditData directly. Pictures are written as PNGs to
 * fresh temp folders, the form's private event handlers are called by reflection with a null
 * sender, and the results are checked on the saved PNG or on GetSaveImage. The saved picture must
 * have the view's size, so each checked pixel position shows where the picture lands in the view
 * at its position and zoom; alpha 0 marks view with no picture.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyEyePoint;
using Xunit;

namespace MyEyePoint.Tests
{
    public class EditImageFormTests
    {
        static string SavePicture(int width, int height, Color color)
        {
            string fnm = Path.Combine(MyEyePointTests.NewFolder(), "pic.png");
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(fnm, ImageFormat.Png);
            }
            return fnm;
        }

        /// <summary>
        /// As Program does: the dialog on the file, Init, shown.
        /// </summary>
        static EditImageForm Open(string fnm)
        {
            EditImageForm form = new EditImageForm(fnm);
            form.Init();
            form.Show();
            // Lets the shown form handle its pending messages before any handler is raised.
            Pump(100);
            return form;
        }

        static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static void Raise(Form form, string handler, EventArgs e)
        {
            // Each handler is a private instance method found by name; it gets a null sender and
            // the given arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e });
        }

        static MouseEventArgs Mouse(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>
        /// OK, then the saved PNG read back.
        /// </summary>
        static Bitmap Save(EditImageForm form)
        {
            Size view = View(form).Size;
            Raise(form, "OK_BUTTON_Click", EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Dispose();
            // Reading the bytes first keeps the saved file from staying locked by the Bitmap.
            Bitmap saved = new Bitmap(new MemoryStream(File.ReadAllBytes(form.RetFileName)));
            Assert.Equal(view, saved.Size);
            return saved;
        }

        static PictureBox View(EditImageForm form)
        {
            return (PictureBox)form.Controls.Find("BigImage", true)[0];
        }

        [Fact]
        public void Dialog_OpensPicture_OkSavesViewAsPng()
        {
            using (Bitmap saved = Save(Open(SavePicture(40, 30, Color.Red))))
            {
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(39, 29).ToArgb());
                // Unmoved and unzoomed, the 40x30 picture covers x 0..39, so x 40 is empty view.
                Assert.Equal(0, saved.GetPixel(40, 0).A);
            }
        }

        [Fact]
        public void Dialog_OnFileThatIsNotAPicture_StartsBlank()
        {
            string fnm = Path.Combine(MyEyePointTests.NewFolder(), "text.png");
            File.WriteAllText(fnm, "not a picture");
            using (Bitmap saved = Save(Open(fnm)))
            {
                // A file that is not a picture leaves the view with no picture, fully transparent.
                Assert.Equal(0, saved.GetPixel(0, 0).A);
            }
        }

        [Fact]
        public void Dialog_ArrowAndDrag_MoveThePicture()
        {
            EditImageForm form = Open(SavePicture(40, 30, Color.Red));
            Raise(form, "RightButton_MouseDown", Mouse(0, 0));
            Raise(form, "MoveButtonUp", Mouse(0, 0));
            Raise(form, "Img_Trimming_MouseDown", Mouse(10, 10));
            Raise(form, "Img_Trimming_MouseMove", Mouse(15, 13));
            Raise(form, "Img_Trimming_MouseUp", Mouse(15, 13));
            Raise(form, "DownButton_MouseDown", Mouse(0, 0));
            Raise(form, "MoveButtonUp", Mouse(0, 0));
            using (Bitmap saved = Save(form))
            {
                // The right arrow moves the picture 1 px, the drag from (10,10) to (15,13) moves
                // it (5,3), and the down arrow moves it 1 px. The top-left therefore lands at
                // (6,4) and the bottom-right at (6+39, 4+29) = (45,33).
                Assert.Equal(0, saved.GetPixel(5, 4).A);
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(6, 4).ToArgb());
                Assert.Equal(0, saved.GetPixel(6, 3).A);
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(45, 33).ToArgb());
            }
        }

        [Fact]
        public void Dialog_Zoom_EnlargesBySmallStep()
        {
            EditImageForm form = Open(SavePicture(100, 50, Color.Red));
            Raise(form, "ZoomInButton_MouseDown", Mouse(0, 0));
            Raise(form, "MoveButtonUp", Mouse(0, 0));
            using (Bitmap saved = Save(form))
            {
                // One zoom step makes the picture round(100 * 1.02) = 102 px wide, covering x
                // 0..101, so x 103 lies past it.
                Assert.NotEqual(0, saved.GetPixel(101, 25).A);
                Assert.Equal(0, saved.GetPixel(103, 25).A);
            }
        }

        [Fact]
        public void Zoom_NeverShrinksToNothing()
        {
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                CEditData data = new CEditData(650, 370, bmp, new PictureBox());
                // 1.02^-500 is far below the floor of 1 / min(20,10) = 0.1, so the picture is
                // drawn round(20*0.1) by round(10*0.1) = 2 by 1 px.
                for (int i = 0; i < 500; i++) data.ZoomIn(-1);
                using (Bitmap saved = data.GetSaveImage(false))
                {
                    Assert.NotEqual(0, saved.GetPixel(0, 0).A);
                    Assert.Equal(0, saved.GetPixel(3, 0).A);
                }
            }
        }

        [Fact]
        public void Dialog_DropOtherPicture_ReplacesIt_UndoBringsItBack()
        {
            EditImageForm form = Open(SavePicture(40, 30, Color.Red));
            string other = SavePicture(40, 30, Color.Blue);
            IDataObject data = new DataObject(DataFormats.FileDrop, new[] { other });
            Raise(form, "BigPanel_DragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
            // The dropped file can be deleted at once only if the loaded image has already
            // released it.
            File.Delete(other);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)View(form).Image).GetPixel(0, 0).ToArgb());

            // Undo pops the red picture that the drop pushed.
            Raise(form, "UndoButton_Click", EventArgs.Empty);
            using (Bitmap saved = Save(form))
            {
                Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void SetByFileOrPaste_NotAPicture_LeavesPicture()
        {
            string fnm = Path.Combine(MyEyePointTests.NewFolder(), "text.png");
            File.WriteAllText(fnm, "not a picture");
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                CEditData data = new CEditData(650, 370, bmp, new PictureBox());
                // The text file, the missing file and the clipboard holding only text all fail to
                // load, so the picture stays red, and Undo with nothing stored leaves it as it is.
                data.SetByFile(fnm);
                data.SetByFile(fnm + ".missing");
                Clipboard.SetText("text");
                data.FromClipBoard();
                data.Undo();
                using (Bitmap saved = data.GetSaveImage(false))
                {
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(0, 0).ToArgb());
                }
            }
        }

        [Fact]
        public void Trimming_SavesSelection_ClippedToView_EmptyIsWholeView()
        {
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                bmp.SetPixel(12, 6, Color.Blue);
                CEditData data = new CEditData(650, 370, bmp, new PictureBox());
                data.TrimmingRect = new Rectangle(10, 5, 30, 15);
                using (Bitmap saved = data.GetSaveImage(true))
                {
                    // Selection (10,5,30,15) lies inside the 650x370 view, so it is kept whole,
                    // and blue picture pixel (12,6) lands at (12-10, 6-5) = (2,1).
                    Assert.Equal(new Size(30, 15), saved.Size);
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(2, 1).ToArgb());
                }
                data.TrimmingRect = new Rectangle(640, -5, 50, 20);
                using (Bitmap saved = data.GetSaveImage(true))
                {
                    // Clipped to the view, (640,-5,50,20) becomes (640,0,10,15).
                    Assert.Equal(new Size(10, 15), saved.Size);
                }
                data.TrimmingRect = new Rectangle(100, 100, 0, 0);
                using (Bitmap saved = data.GetSaveImage(true))
                {
                    // A zero-size selection leaves nothing after clipping, so the whole view is
                    // saved.
                    Assert.Equal(new Size(650, 370), saved.Size);
                }
            }
        }

        [Fact]
        public void SetToumei_ClearsConnectedRegion_UndoBringsItBack()
        {
            using (Bitmap bmp = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
                }
                bmp.SetPixel(15, 5, Color.Red);
                CEditData data = new CEditData(650, 370, bmp, new PictureBox());
                data.Move(100, 50);
                // After Move(100,50) the picture's top-left is at (100,50). View point (99,50)
                // maps to picture x -1, so it changes nothing and pushes no undo.
                data.SetToumei(new Point(99, 50));
                // (103,52) maps to red pixel (3,2): the red left half, x 0..9, becomes
                // transparent, while red pixel (15,5), cut off by blue, stays.
                data.SetToumei(new Point(103, 52));
                using (Bitmap saved = data.GetSaveImage(false))
                {
                    Assert.Equal(0, saved.GetPixel(100, 50).A);
                    Assert.Equal(0, saved.GetPixel(109, 59).A);
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(110, 50).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(115, 55).ToArgb());
                }
                // Only the second SetToumei pushed an undo, so the first Undo restores the red and
                // the second finds the stack empty.
                data.Undo();
                data.Undo();
                using (Bitmap saved = data.GetSaveImage(false))
                {
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(100, 50).ToArgb());
                }
            }
            // A 24-bit bitmap, as a loaded JPEG is.
            using (Bitmap rgb = new Bitmap(4, 2, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(rgb)) g.Clear(Color.Red);
                rgb.SetPixel(2, 0, Color.Blue);
                rgb.SetPixel(2, 1, Color.Blue);
                // The fill stops at the blue column x 2 and never reaches the red at x 3.
                CHanyou.FloodFill4(rgb, new Point(0, 0), Color.Lime, 0xFF);
                Assert.Equal(Color.Lime.ToArgb(), rgb.GetPixel(1, 1).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), rgb.GetPixel(2, 1).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), rgb.GetPixel(3, 1).ToArgb());
            }
        }

        [Fact]
        public void Clipboard_DialogOpensWhenEmpty_WatcherRaisesOnChangeUntilDisposed()
        {
            Clipboard.Clear();
            // Opening the dialog while the clipboard is empty must not throw.
            Open(SavePicture(40, 30, Color.Red)).Close();

            int raised = 0;
            ClipBoardWatcher cbw = new ClipBoardWatcher();
            cbw.DrawClipBoard += (s, e) => raised++;
            // The Guid makes the text differ from anything on the clipboard before, so a change is
            // seen.
            Clipboard.SetText("one " + Guid.NewGuid());
            // 1500 ms gives about three 500 ms ticks; only the first sees new content, so the
            // count is 1.
            Pump(1500);
            Assert.Equal(1, raised);

            cbw.Dispose();
            // After Dispose the timer no longer ticks, so this change raises nothing.
            Clipboard.SetText("two " + Guid.NewGuid());
            Pump(1500);
            Assert.Equal(1, raised);
        }
    }
}
