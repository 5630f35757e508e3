/*
 * Holds settings as string pairs: LoadFile fills them from key=value lines, the typed SetValue and
 * GetValue overloads convert with ToString and TryParse, and Save writes every pair back, so a key
 * no caller reads still survives a load and a save.
 */
using System.Collections.Generic;
using System.IO;

namespace MyEyePoint
{
    /// <summary>
    /// 設定ファイル(.mep)。一行に一つ key=value のテキストです。
    /// </summary>
    public class COptionFile
    {
        string m_fileName = "";
        Dictionary<string, string> m_values = new Dictionary<string, string>();

        /// <summary>
        /// 設定ファイルを読み込みます。まだ無いファイルは空の設定として、名前だけ覚えます。
        /// </summary>
        public void LoadFile(string fnm)
        {
            m_fileName = fnm;
            m_values.Clear();
            if (File.Exists(fnm) == false) return;
            foreach (string line in File.ReadAllLines(fnm))
            {
                // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c"; a line
                // without '=' is dropped, and a repeated key keeps its last value.
                int a = line.IndexOf('=');
                if (a != -1)
                {
                    m_values[line.Substring(0, a)] = line.Substring(a + 1);
                }
            }
        }

        public void SetValue(string key, int value)
        {
            m_values[key] = value.ToString();
        }

        public void SetValue(string key, bool value)
        {
            m_values[key] = value.ToString();
        }

        public int GetValue(string key, int def)
        {
            string s;
            int value;
            // A missing key, or text that is not an int such as "abc", gives def.
            if (m_values.TryGetValue(key, out s) && int.TryParse(s, out value)) return value;
            return def;
        }

        public bool GetValue(string key, bool def)
        {
            string s;
            bool value;
            // bool.TryParse takes "True" or "false" in any case, but "yes" gives def.
            if (m_values.TryGetValue(key, out s) && bool.TryParse(s, out value)) return value;
            return def;
        }

        /// <summary>
        /// 保存します。"" のときは読み込んだファイルに保存します。
        /// </summary>
        public void Save(string fnm)
        {
            if (fnm == "") fnm = m_fileName;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in m_values)
            {
                lines.Add(kv.Key + "=" + kv.Value);
            }
            File.WriteAllLines(fnm, lines);
        }
    }
}
