/*
 * Polls the clipboard every 500 ms and raises DrawClipBoard when its format list or Unicode text
 * differs from the last snapshot. The constructor takes the first snapshot, so content already on
 * the clipboard raises nothing, and Dispose stops the polling.
 */
using System;
using System.Windows.Forms;

namespace MyEyePoint
{
    /// <summary>
    /// クリップボードの内容が変わったら DrawClipBoard を起こします。
    /// Timer で内容を見に行くので、Windows Forms だけで動きます。
    /// </summary>
    public class ClipBoardWatcher : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks through the thread's message loop, so the event comes only
        /// while messages are being pumped.
        /// </summary>
        Timer m_timer = new Timer();
        string m_content;

        public event EventHandler DrawClipBoard;

        public ClipBoardWatcher()
        {
            m_content = GetContent();
            m_timer.Interval = 500;
            m_timer.Tick += new EventHandler(this.m_timer_Tick);
            m_timer.Start();
        }

        /// <summary>
        /// 形式の一覧と文字列。読めないとき(他のプログラムが画像をコピーしたときの Mono)は null です。
        /// </summary>
        static string GetContent()
        {
            try
            {
                IDataObject data = Clipboard.GetDataObject();
                if (data == null) return "";
                return string.Join(",", data.GetFormats()) + "\n" + data.GetData(DataFormats.UnicodeText);
            }
            catch
            {
                return null;
            }
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            string content = GetContent();
            // An unreadable clipboard leaves m_content as it was, so the next readable content is
            // compared with the last readable one.
            if (content == null || content == m_content) return;
            m_content = content;
            if (DrawClipBoard != null)
            {
                DrawClipBoard(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
