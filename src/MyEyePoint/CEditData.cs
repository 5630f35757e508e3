using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MyEyePoint
{
    /// <summary>
    /// 画像登録で編集中の画像。位置と倍率を持ち、変更のたびに view に表示します。
    /// </summary>
    public class CEditData
    {
        int m_width;
        int m_height;
        PictureBox m_view;

        /// <summary>
        /// The picture, always a copy of its own in 32-bit ARGB.
        /// </summary>
        Bitmap m_bmp;
        Stack<Bitmap> m_undo = new Stack<Bitmap>();

        /// <summary>
        /// Where the picture's top-left corner stands in the view, and where it stood when the
        /// current drag began.
        /// </summary>
        Point m_pos;
        Point m_movingPoint;
        double m_zoom = 1.0;

        public Rectangle TrimmingRect { get; set; }

        public CEditData(int width, int height, Bitmap bmp, PictureBox view)
        {
            m_width = width;
            m_height = height;
            m_view = view;
            m_bmp = ToArgb(bmp);
            TrimmingRect = new Rectangle(0, 0, width, height);
            Show();
        }

        static Bitmap ToArgb(Image img)
        {
            Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImage(img, 0, 0, img.Width, img.Height);
            }
            return bmp;
        }

        private void Show()
        {
            Image old = m_view.Image;
            m_view.Image = GetSaveImage(false);
            if (old != null) old.Dispose();
        }

        public void Move(int x, int y)
        {
            m_movingPoint.Offset(x, y);
            MoveTo(0, 0);
        }

        public void MoveTo(int dx, int dy)
        {
            m_pos = new Point(m_movingPoint.X + dx, m_movingPoint.Y + dy);
            Show();
        }

        public void SetMovingPoint()
        {
            m_movingPoint = m_pos;
        }

        /// <summary>
        /// +1 で 2% 拡大、-1 で縮小。短い辺が 1 ピクセルより小さくはなりません。
        /// </summary>
        public void ZoomIn(int z)
        {
            m_zoom = Math.Max(m_zoom * Math.Pow(1.02, z), 1.0 / Math.Min(m_bmp.Width, m_bmp.Height));
            Show();
        }

        /// <summary>
        /// 画像を load で読んだものに置き換えます。前の画像は戻すで戻せます。
        /// 読めないとき(画像でないファイル、画像の無いクリップボード)は何も変えません。
        /// </summary>
        private void SetImage(Func<Image> load)
        {
            Image img;
            try
            {
                img = load();
            }
            catch
            {
                // Mono also fails here on a picture that another X program copied.
                return;
            }
            if (img == null) return;
            // Disposing releases the file.
            using (img)
            {
                m_undo.Push(m_bmp);
                m_bmp = ToArgb(img);
            }
            Show();
        }

        public void SetByFile(string fileName)
        {
            SetImage(() => Image.FromFile(fileName));
        }

        public void FromClipBoard()
        {
            SetImage(Clipboard.GetImage);
        }

        /// <summary>
        /// view の点 p の下の、同じ色でつながった領域を透明にします。
        /// </summary>
        public void SetToumei(Point p)
        {
            int x = (int)Math.Floor((p.X - m_pos.X) / m_zoom);
            int y = (int)Math.Floor((p.Y - m_pos.Y) / m_zoom);
            if (x < 0 || y < 0 || x >= m_bmp.Width || y >= m_bmp.Height) return;

            Bitmap before = (Bitmap)m_bmp.Clone();
            m_undo.Push(before);
            // FloodFill4 writes colour but not alpha: the region is filled with a colour one step
            // off its own, so exactly the changed pixels are the region, and those get alpha 0.
            Color c = before.GetPixel(x, y);
            CHanyou.FloodFill4(m_bmp, new Point(x, y), Color.FromArgb(c.R ^ 1, c.G, c.B), 0xFF);

            LockBitsBuff lkBefore = new LockBitsBuff(before);
            LockBitsBuff lk = new LockBitsBuff(m_bmp);
            for (int iy = 0; iy < lk.Height; iy++)
            {
                for (int ix = 0; ix < lk.Width; ix++)
                {
                    Color org = lkBefore.GetAColor(ix, iy);
                    if (lk.GetAColor(ix, iy) != org)
                    {
                        lk.SetAColor(ix, iy, Color.FromArgb(0, org));
                    }
                }
            }
            lk.UpdateBitmap();
            lk.Unlock();
            lkBefore.Unlock();
            Show();
        }

        public void Undo()
        {
            if (m_undo.Count == 0) return;
            m_bmp.Dispose();
            m_bmp = m_undo.Pop();
            Show();
        }

        /// <summary>
        /// view に表示されている画像を、view の解像度で作ります。画像の無いところは透明です。
        /// trimming のときは TrimmingRect の範囲だけ (view の外は切り捨て、何も残らなければ view 全体)。
        /// </summary>
        public Bitmap GetSaveImage(bool trimming)
        {
            Rectangle rect = new Rectangle(0, 0, m_width, m_height);
            if (trimming)
            {
                Rectangle trim = Rectangle.Intersect(TrimmingRect, rect);
                if (trim.Width > 0 && trim.Height > 0) rect = trim;
            }

            Bitmap bmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(m_bmp, m_pos.X - rect.X, m_pos.Y - rect.Y,
                    (int)Math.Round(m_bmp.Width * m_zoom), (int)Math.Round(m_bmp.Height * m_zoom));
            }
            return bmp;
        }
    }
}
