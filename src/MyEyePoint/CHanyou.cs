/*
 * Static helpers for removing a folder tree, comparing file names without regard to case, listing
 * a fixed set of punctuation characters, measuring a string's Shift_JIS byte length, and
 * flood-filling a bitmap. DeleteFolder hands the emptying of the folder to DeleteFolderSub, which
 * works depth-first, and removes the folder itself only once it is empty. FloodFill4 works
 * entirely on a LockBitsBuff: it reads masked colors to mark the reachable region in a map, paints
 * that region, copies the buffer back, and then releases the lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace MyEyePoint
{
    /// <summary>
    /// 汎用のクラス
    /// </summary>
    public class CHanyou
    {
        /// <summary>
        /// フォルダ以下のファイルをすべて削除
        /// </summary>
        /// <param name="fnm"></param>
        /// <returns></returns>
        public static bool DeleteFolder(string fnm)
        {
            bool fret = true;
            // A folder that does not exist counts as already deleted.
            if (Directory.Exists(fnm) == false) return true;
            try
            {
                // Directory.Delete without the recursive flag fails on a non-empty folder, so the
                // contents are emptied first and the folder is removed only if that succeeded.
                fret = DeleteFolderSub(fnm);
                if (fret == true)
                {
                    Directory.Delete(fnm);
                }
            }
            catch (Exception)
            {
                // Any exception, for example from a locked file or a denied access, becomes false
                // instead of propagating.
                fret = false;
            }
            return fret;
        }
        static bool DeleteFolderSub(string fnm)
        {
            bool fret = true;
            try
            {
                //サブフォルダを削除
                string[] fnSubfolder = Directory.GetDirectories(fnm);
                foreach (var f in fnSubfolder)
                {
                    // Each subfolder is emptied by recursion before it is deleted; the first
                    // failure stops the walk, and items already removed stay removed.
                    if (DeleteFolderSub(f) == false) return false;
                    Directory.Delete(f);
                }
                //サブファイルを削除
                string[] fn = Directory.GetFiles(fnm);
                foreach (var f in fn)
                {
                    File.Delete(f);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return fret;
        }

        /// <summary>
        /// ファイルが同じファイルかどうかを調べる
        /// </summary>
        /// <param name="fn1"></param>
        /// <param name="fn2"></param>
        /// <returns></returns>
        public static bool isSameFileName(string fn1, string fn2)
        {
            if (fn1 == fn2) return true;
            // Names of different lengths cannot match, so the comparison ignoring case is skipped;
            // with "a.TXT" and "A.txt" the lengths are both 5 and the comparison returns 0, giving
            // true.
            if (fn1.Length != fn2.Length) return false;
            if (String.Compare(fn1, fn2, true) == 0) return true;
            return false;
        }
        /// <summary>
        /// ファイル名をアッパー変換
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public static string StrConvFileNameToUpper(string fn)
        {
            // ToUpper without arguments follows the current culture's casing rules.
            return fn.ToUpper();
        }

        public static char[] GetInvalidChars()
        {
            string strInvalids = ("!\"\'#%&()=~^\\|{}[].,,;:@<>/");

            // The literal is copied character by character, so the array has exactly its length
            // and keeps any repeated characters.
            char[] invalids = new char[strInvalids.Length];
            int i = 0;
            foreach (char invalid in strInvalids)
            {
                invalids[i] = invalid;
                i += 1;
            }
            return invalids;
        }

        /// <summary>
        /// ShiftJIS 文字列のバイト長さを返す
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStrByteCount(String str)
        {
            // Counts encoded bytes rather than characters; under Shift_JIS "aあ" gives 1 + 2 = 3.
            return Encoding.GetEncoding("Shift_JIS").GetBytes(str).Length;
        }

        /// <summary>
        /// 四方向の塗りつぶし
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="point"></param>
        /// <param name="fillcolor"></param>
        /// <param name="colormask"></param>
        /// <returns></returns>
        public static int FloodFill4(Bitmap bmp, Point point, Color fillcolor, byte colormask)
        {
            LockBitsBuff lk = new LockBitsBuff(bmp);
            int width = lk.Width;
            int height = lk.Height;
            // The map is indexed [x, y]: 0 means not yet reached and 1 means part of the region.
            var fillMap = new byte[width, height];
            byte markColor = 1;
            fillMap[point.X, point.Y] = markColor;
            // The mask is ANDed into B, G and R before the comparison, so with mask 0xF0 the
            // channel values 0x12 and 0x1F both read as 0x10 and count as equal; alpha is ignored.
            var targetColor = lk.GetColor(point.X, point.Y, colormask);
            // The paired offsets give the left, right, up and down neighbours, so the fill never
            // crosses diagonally.
            int[] dx = new int[] { -1, 1, 0, 0 };
            int[] dy = new int[] { 0, 0, -1, 1 };
            var que = new Queue<Point>();
            que.Enqueue(point);
            while (que.Count > 0)
            {
                var target = que.Dequeue();
                int x = target.X, y = target.Y;
                for (int i = 0; i < 4; i++)
                {
                    int nx = x + dx[i];
                    int ny = y + dy[i];
                    // 画像の範囲内かどうかチェック
                    if (nx >= 0 && nx < width && ny >= 0 && ny < height)
                    {
                        // Marking a pixel before enqueueing it means each pixel enters the queue
                        // at most once, which bounds the loop at width*height items; colors are
                        // still unmodified at this point because nothing is painted until the
                        // second pass.
                        if (fillMap[nx, ny] == 0 && lk.GetColor(nx, ny, colormask) == targetColor)
                        {
                            fillMap[nx, ny] = markColor;
                            que.Enqueue(new Point(nx, ny));
                        }
                    }
                }
            }

            for(int y = 0;y< height;y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (fillMap[x, y] == markColor)
                    {
                        // Only R, G and B are written, so each painted pixel keeps its alpha byte.
                        lk.SetColor(x, y, fillcolor);
                    }
                }
            }
            // The buffer must be copied back before Unlock, which releases the bits and discards
            // the buffer.
            lk.UpdateBitmap();
            lk.Unlock();

            return 0;
        }
    }

}
