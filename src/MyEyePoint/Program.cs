/*
 * Opens the image registration dialog on the picture file named by the first argument, reading the
 * option file before and writing it back after the dialog closes.
 */
using System;
using System.IO;

namespace MyEyePoint
{
    static class Program
    {
        /// <summary>
        /// 画像登録を、第一引数の画像ファイルで開きます。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // CData.WriteOptionFile does not create the folder.
            Directory.CreateDirectory(CData.MyEyePointFolder);
            CData.ReadOptionFile();

            EditImageForm form = new EditImageForm(args[0]);
            form.Init();
            form.ShowDialog();

            CData.WriteOptionFile();
        }
    }
}
