/*
 * Lets the user edit an image for registration and then saves it as a PNG file. The constructor
 * takes the file name. Init loads that file into a CEditData model, which the form's handlers then
 * pan, zoom, trim, undo, paste into, reload from a file and set transparency on. Init must run
 * before any mouse or button handler, because BigEditData and TargetEditData stay null until it
 * does. The overlay picture box Img_Trimming sits inside BigImage and receives every mouse drag,
 * and the modifier key held at press decides what the drag does. A clipboard watcher is created in
 * Load, keeps the clipboard preview current, and is disposed in FormClosing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;

namespace MyEyePoint
{
    public partial class EditImageForm : Form
    {
        /// <summary>
        /// Delay in milliseconds between timer ticks after the first one; SetBigPanelEnabled sets
        /// it back to 10.
        /// </summary>
        int AutoInterval = 10;

        #region Trimming overlay

        /// <summary>
        /// Sizes the overlay to cover BigImage and keeps fnm both as the file to load and as the
        /// file that OK overwrites.
        /// </summary>
        public EditImageForm(string fnm)
        {
            InitializeComponent();
            Img_Trimming.Left = 0;
            Img_Trimming.Top = 0;
            Img_Trimming.Width = BigImage.Width;
            Img_Trimming.Height = BigImage.Height;
            Img_Trimming.BackColor = Color.Transparent;
            this.RetFileName = fnm;

            BackImage = new Bitmap(BigImage.Width, BigImage.Height);
            using (Graphics g = Graphics.FromImage(BackImage))
            {
                // These loops read Img_Trimming's size, so they rely on it having just been set
                // equal to BigImage's size. A black line goes on every even row and every even
                // column, so for example pixel (1,1) stays unpainted and the result is a fine
                // mesh.
                for (int y = 0; y < Img_Trimming.Height; y += 2)
                {
                    g.DrawLine(Pens.Black , new Point(0, y) , new Point(BackImage.Width , y)); 
                }
                for (int x = 0; x < Img_Trimming.Width; x += 2)
                {
                    g.DrawLine(Pens.Black, new Point(x, 0), new Point(x, BackImage.Height)); 
                }
            }
            BackImage.MakeTransparent(Color.White);
            TrimImage = new Bitmap(Img_Trimming.Width, Img_Trimming.Height);

            // After reparenting, the overlay's (0,0) position is relative to BigImage, and its
            // transparent background shows BigImage's picture instead of the form.
            Img_Trimming.Parent = this.BigImage;
            this.BigImage.BackColor = Color.Transparent;
            this.Img_Trimming.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Repaints the overlay from scratch: the mesh everywhere, then a white TrimmingRect whose
        /// white is made transparent. The trimmed area therefore looks clear and the rest looks
        /// meshed. Call this after every change to TrimmingRect.
        /// </summary>
        private void DrawTrimmingArea()
        {
            using (Graphics g = Graphics.FromImage(TrimImage))
            {
                g.DrawImage(BackImage, 0, 0);
                g.FillRectangle(Brushes.White, BigEditData.TrimmingRect);
                TrimImage.MakeTransparent(Color.White);
            }
            Img_Trimming.Image = TrimImage;
        }

        /// <summary>
        /// Set on mouse-down: none pans the image, select draws a new rectangle (Shift), move drags
        /// the existing rectangle (Ctrl), and SetToumei records a point for transparency (Alt).
        /// </summary>
        enum E_TrimingMode
        {
            none,
            select,
            move,
            SetToumei,
        }
        #endregion

        public string RetFileName;

        Bitmap BackImage;
        CEditData BigEditData;
        Bitmap TrimImage;

        Point DownPoint;

        E_TrimingMode TrimmingMode = E_TrimingMode.none;
        bool Draging;
        /// <summary>
        /// Overlay point captured at the Alt mouse-down; it is applied on mouse-up.
        /// </summary>
        Point ToukaPoint;
        Point TrimmingMoveStartPoint;

        /// <summary>
        /// Step direction for the arrow buttons; for zoom, both X and Y hold the sign.
        /// </summary>
        Point MoveHoukou;
        /// <summary>
        /// Tells the timer tick what to repeat: 0 repeats Move, anything else repeats ZoomIn.
        /// </summary>
        int TimerSyori;
        /// <summary>
        /// Model that the move, zoom, paste, undo and file-open actions work on.
        /// </summary>
        CEditData TargetEditData;
        ClipBoardWatcher cbw;

        #region Initialize
        /// <summary>
        /// If the file can't be loaded for any reason, a blank bitmap the size of BigImage is used
        /// instead. The local bitmap is disposed right after the model is constructed from it.
        /// </summary>
        public void Init()
        {
            Bitmap BMP ;
            try
            {
                BMP = new Bitmap(this.RetFileName);
            }
            catch
            {
                BMP = new Bitmap(BigImage.Width, BigImage.Height);
            }

            BigImage.BackColor = Color.Transparent;

            BigEditData = new CEditData(BigImage.Width, BigImage.Height, BMP, BigImage);
            BMP.Dispose();

            // Sets TargetEditData; the button and pan handlers need it to be non-null.
            this.SetBigPanelEnabled();
          
            DrawTrimmingArea();
        }
        #endregion

        #region mouse
        private void Img_Trimming_MouseDown(object sender, MouseEventArgs e)
        {
            DownPoint.X = e.X;
            DownPoint.Y = e.Y;
            // Shift is tested first, so Shift+Ctrl still starts a rectangle selection.
            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                TrimmingMode = E_TrimingMode.select;
            }
            else if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                TrimmingMode = E_TrimingMode.move;
                // Remembers the rectangle's top-left at press; move mode adds the total drag
                // offset to this point instead of adding up per-event deltas.
                TrimmingMoveStartPoint = new Point(BigEditData.TrimmingRect.Left, BigEditData.TrimmingRect.Top);
            }
            else if ((Control.ModifierKeys & Keys.Alt) != 0)
            {
                ToukaPoint = new Point(e.X, e.Y);
                TrimmingMode = E_TrimingMode.SetToumei;
            }
            else
            {
                TrimmingMode = E_TrimingMode.none;
            }
            Draging = true;
        }

        private void Img_Trimming_MouseMove(object sender, MouseEventArgs e)
        {
            // The offset is measured from the press point, not from the previous move event. For
            // example, pressing at (10,10) and reaching (25,5) gives dx=15, dy=-5.
            int dx = e.X - DownPoint.X;
            int dy = e.Y - DownPoint.Y;
            if (Draging)
            {
                if (TrimmingMode == E_TrimingMode.none)
                {
                    TargetEditData.MoveTo(dx, dy);
                    return;
                }
                if (TrimmingMode == E_TrimingMode.move)
                {
                    BigEditData.TrimmingRect = new Rectangle(
                        TrimmingMoveStartPoint.X + dx,
                        TrimmingMoveStartPoint.Y + dy,
                        BigEditData.TrimmingRect.Width,
                        BigEditData.TrimmingRect.Height);
                    DrawTrimmingArea();
                    return;
                }

                // Only select mode reaches this point; an Alt drag changes nothing until release.
                if (this.TrimmingMode != E_TrimingMode.SetToumei)
                {
                    int w, h;
                    int x, y;
                    // Normalizes the drag so width and height are never negative. For example,
                    // pressing at (50,40) and moving to (20,60) gives dx=-30 and dy=20, so x=20,
                    // w=30, y=40, h=20.
                    if (dx > 0)
                    {
                        x = DownPoint.X;
                        w = dx;
                    }
                    else
                    {
                        x = e.X;
                        w = -dx;
                    }
                    if (dy > 0)
                    {
                        y = DownPoint.Y;
                        h = dy;
                    }
                    else
                    {
                        y = e.Y;
                        h = -dy;
                    }
                    BigEditData.TrimmingRect = new Rectangle(x, y, w, h);
                    DrawTrimmingArea();
                }
            }
        }

        private void Img_Trimming_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Draging)
            {
                // A pan is committed only on release. Transparency uses the point captured at
                // press, not where the mouse was released.
                if (this.TrimmingMode == E_TrimingMode.none)
                {
                    TargetEditData.SetMovingPoint();
                }
                else  if (this.TrimmingMode == E_TrimingMode.SetToumei) 
                { 
                    this.BigEditData.SetToumei(this.ToukaPoint); 
                }
            }
            // Cleared whatever the mode, so later moves without a press do nothing.
            Draging = false;
        }
        #endregion
        #region MoveButton
        /// <summary>
        /// Takes one step right away, then waits 500 ms before the first tick, after which ticks
        /// come every AutoInterval. Holding a button therefore gives one step, a pause, then fast
        /// repeats, until MoveButtonUp stops the timer.
        /// </summary>
        private void StartButtonMove(int x, int y)
        {
            MoveHoukou.X = x;
            MoveHoukou.Y = y;
            TimerSyori = 0;
            TargetEditData.Move(MoveHoukou.X, MoveHoukou.Y);

            AutoTimer.Interval = 500;
            AutoTimer.Enabled = true;
        }

        private void DownButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonMove(0, 1);
        }

        private void RightButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonMove(1, 0);
        }

        private void UpButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonMove(0, -1);
        }

        private void LeftButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonMove(-1, 0);
        }

        private void MoveButtonUp(object sender, MouseEventArgs e)
        {
            AutoTimer.Enabled = false;
        }

        private void MoveTimer_Tick(object sender, EventArgs e)
        {
            if (TimerSyori == 0)
            {
                TargetEditData.Move(MoveHoukou.X, MoveHoukou.Y);
            }
            else
            {
                // Zoom stores the sign in Y, so one tick zooms by +1 or -1.
                TargetEditData.ZoomIn(MoveHoukou.Y);
            }
            AutoTimer.Interval = AutoInterval;
        }
        #endregion
        #region ZoomButton
        /// <summary>
        /// Z is +1 for zoom in and -1 for zoom out. It is passed straight to ZoomIn with the same
        /// immediate-step-then-repeat timing as StartButtonMove.
        /// </summary>
        private void StartButtonZoom(int Z)
        {
            MoveHoukou.X = Z;
            MoveHoukou.Y = Z;
            TimerSyori = 1;
            TargetEditData.ZoomIn(MoveHoukou.Y);

            AutoTimer.Interval = 500;
            AutoTimer.Enabled = true;
        }

        private void ZoomInButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonZoom(1);
        }

        private void ZoomOutButton_MouseDown(object sender, MouseEventArgs e)
        {
            StartButtonZoom(-1);
        }
        #endregion
        #region Paste
        private void BigPanel_Click(object sender, EventArgs e)
        {
            SetBigPanelEnabled();
        }
        /// <summary>
        /// Makes BigEditData the edit target and colours the panel blue.
        /// </summary>
        private void SetBigPanelEnabled()
        {
            TargetEditData = BigEditData;
            BigPanel.Enabled = true;
            BigPanel.BackColor = Color.Blue;
            AutoInterval = 10;
        }

       
        private void PasteButton_Click(object sender, EventArgs e)
        {
            TargetEditData.FromClipBoard();
            // Redrawn because the pasted content may have changed the trimming rectangle.
            DrawTrimmingArea();
        }

        /// <summary>
        /// Writes GetSaveImage(true) over RetFileName as a PNG, replacing the file the form loaded
        /// from. Cancel closes through its designer-set DialogResult without saving.
        /// </summary>
        private void OK_BUTTON_Click(object sender, EventArgs e)
        {
            Bitmap SaveImage;
            SaveImage = BigEditData.GetSaveImage(true);
            SaveImage.Save(RetFileName, ImageFormat.Png);
            SaveImage.Dispose();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void UndoButton_Click(object sender, EventArgs e)
        {
            TargetEditData.Undo();
        }

        private void BigPanel_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted here; only file drops are acted on in DragDrop.
            e.Effect = DragDropEffects.All;
        }

        private void BigPanel_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped file is loaded; the break ends the loop after it.
                foreach (string fileName in files)
                {
                    BigEditData.SetByFile(fileName);
                    DrawTrimmingArea();
                    break;
                }
            }
        }
        #endregion
        private void FromFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.InitialDirectory = "";
            // Offers only .bmp, .jpg and .png files. The existence check below runs again after
            // the dialog closes.
            ofd.Filter = "Image File|*.bmp;*.jpg;*.png";
            ofd.FilterIndex = 1;
            ofd.Title = "イメージファイル";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(ofd.FileName) == false)
                {
                    MessageBox.Show("ファイルがありません");
                    return ;
                }

                TargetEditData.SetByFile(ofd.FileName); 
            }
        }

        private void EditImageForm_Shown(object sender, EventArgs e)
        {
            this.SetClipboadImage();
        }
        /// <summary>
        /// Replaces the preview only when the clipboard holds a bitmap. The old image is disposed
        /// after the swap, so the PictureBox never shows a disposed image.
        /// </summary>
        private void SetClipboadImage()
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data?.GetDataPresent(DataFormats.Bitmap) == true)
            {
                Image old = this.ClipImage.Image;
                this.ClipImage.Image = (Image)data.GetData(DataFormats.Bitmap);
                old?.Dispose();
            }
        }

        private void EditImageForm_Load(object sender, EventArgs e)
        {
            // The watcher raises DrawClipBoard when the clipboard changes; only image contents
            // refresh the preview.
            cbw = new ClipBoardWatcher();
            cbw.DrawClipBoard += new EventHandler(this.cbw_DrawClipBoard);
        }

        private void cbw_DrawClipBoard(object sender, EventArgs e)
        {
            if (Clipboard.ContainsImage())
            {
                this.SetClipboadImage();
            }
        }

        private void EditImageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the watcher created in Load.
            cbw.Dispose();
        }

        private void BT_OffTrimming_Click(object sender, EventArgs e)
        {
            // Resets the rectangle to the whole overlay, so the full image is kept on save.
            this.BigEditData.TrimmingRect = new Rectangle(0, 0, this.Img_Trimming.Width, this.Img_Trimming.Height);
            DrawTrimmingArea();
        }
    }
}
