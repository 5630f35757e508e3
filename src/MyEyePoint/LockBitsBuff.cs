/*
 * Locks a bitmap's pixels, copies them into a managed byte array, lets callers read and write
 * individual pixels in that copy, and writes the copy back on request. Changes stay invisible in
 * the bitmap until UpdateBitmap is called. Unlock then releases the bitmap and drops the array, so
 * the object cannot be used afterwards.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace MyEyePoint
{
    public class LockBitsBuff
    {
        Bitmap m_bmp;
        byte[] m_buff;
        BitmapData m_bd;
        int m_stride;
        int m_width;
        int m_height;

        public int Stride
        {
            get { return m_stride; }
        }
        public int Width
        {
            get { return m_width; }
        }
        public int Height
        {
            get { return m_height; }
        }
        public LockBitsBuff(Bitmap bmp)
        {
            m_bmp = bmp;
            Rectangle rect = new Rectangle(Point.Empty, bmp.Size);
            // The buffer layout is 4 bytes per pixel in B, G, R, A order, so the bits are locked
            // as 32-bit ARGB whatever the bitmap's own pixel format.
            m_bd = bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            m_width = bmp.Width;
            m_height = bmp.Height;
            m_stride = m_bd.Stride;
            // The stride is the number of bytes per row, padding included, so the copy covers
            // stride*height bytes rather than width*4*height.
            m_buff = new byte[m_stride * m_height];
            Marshal.Copy(m_bd.Scan0, m_buff, 0, m_buff.Length);
        }
        public Color GetColor(int x, int y, byte mask)
        {
            // The row start y*stride plus four bytes per pixel gives the offset; with stride 400,
            // x=3 and y=2 it is 800+12=812.
            int offset = y * m_stride + (x << 2);
            byte blue = (byte)(m_buff[offset] & mask);
            byte green = (byte)(m_buff[offset + 1] & mask);
            byte red = (byte)(m_buff[offset + 2] & mask);

            // The alpha byte is not read, so the returned color is opaque, and colors from this
            // method compare equal whenever their masked R, G and B match.
            return Color.FromArgb(red, green, blue);
        }
        public Color GetAColor(int x, int y)
        {
            int offset = y * m_stride + (x << 2);
            byte blue = m_buff[offset];
            byte green = m_buff[offset + 1];
            byte red = m_buff[offset + 2];
            byte alpha = m_buff[offset + 3];

            return Color.FromArgb(alpha, red, green, blue);
        }
        /// <summary>
        /// Leaves the alpha byte untouched; SetAColor writes all four bytes.
        /// </summary>
        public void SetColor(int x, int y, Color color)
        {
            int offset = y * m_stride + (x << 2);
            m_buff[offset] = color.B;
            m_buff[offset + 1] = color.G;
            m_buff[offset + 2] = color.R;
        }
        public void SetAColor(int x, int y, Color color)
        {
            int offset = y * m_stride + (x << 2);
            m_buff[offset] = color.B;
            m_buff[offset + 1] = color.G;
            m_buff[offset + 2] = color.R;
            m_buff[offset + 3] = color.A;
        }
        public void UpdateBitmap()
        {
            Marshal.Copy(m_buff, 0, m_bd.Scan0, m_buff.Length);
        }
        public void Unlock()
        {
            m_bmp.UnlockBits(m_bd);
            // After this call, every pixel accessor and UpdateBitmap fail because the buffer is
            // null.
            m_buff = null;
        }
    }
}
