/*
 * Splits a string into tokens one call at a time, treating each character of the delimiter string
 * as a separate delimiter. GetNext returns the text before the next delimiter and calls
 * SetNextString to drop the whole run of delimiters after it. Because of this, empty tokens come
 * only from a remainder that starts with a delimiter. PreStr and NextStr expose the delimiters
 * around the last returned token.
 */
namespace VelleZo {

    /// <summary>
    /// 「文字列」を切り出していくクラスです。<br/>
    /// コンストラクタで「文字列」を与え、GetNextメソッドにより<br/>
    /// 順次切り出していく、GetNextメソッドの戻り値がnullになると(元の「文字列」が空になると)<br/>
    /// 切り出しは終了です。<br/>
    /// GetNextメソッドで指定する切り出す対象の文字列は、一種類でなく複数種類指定できます。<br/>
    /// 改行で区切ったものを、順番に取得していく、などの用途に使用できます。
    /// </summary>
    public class StrToken {
        protected string m_str = null;
        protected string pre;
        protected string next;
        protected string next_pre; // 次回の呼び出しで返す文字列の前にある区切り文字列

        public string PreStr { get { return pre; } }
        public string NextStr { get { return next; } }

        /// <summary>
        /// 外から文字列を順次取得できるStrToken class
        /// </summary>
        public StrToken(string str) {
            // A null str makes GetNext throw on its first call.
            m_str = str;

            next_pre = "";
        }

        /// <summary>
        /// 文字列からkugiri で指定された区切り文字を含まない文字列を返します<br/>
        /// kugiri = "て" の時<br/>
        /// 返される文字列 | 文字列<br/>
        /// ----- | ------<br/>
        /// "太郎" | "太郎てひとしてはなこてよしお"<br/>
        /// "ひとし" | "てひとしてはなこてよしお"<br/>
        /// "はなこ" | "てはなこてよしお"<br/>
        /// "よしお" | "てよしお"<br/>
        /// null | ""<br/>
        /// <br/>
        /// kugiri = ".," の時<br/>
        /// 返される文字列 | 文字列<br/>
        /// ----- | ------<br/>
        /// "太郎" | "太郎,ひとし.はなこ,よしお"<br/>
        /// "ひとし" | ",ひとし.はなこ,よしお"<br/>
        /// "はなこ" | "はなこ,よしお"<br/>
        /// "よしお" | ",よしお"<br/>
        /// null | ""<br/>
        /// </summary>
        public string GetNext(string kugiri) {
            string ret;


            int lenstr = m_str.Length;
            int lenkugiri = kugiri.Length;
            int i;
            bool ok = false;

            // pre is the delimiter skipped after the previous token and is empty on the first
            // call; next is set below to the delimiter that ends this token.
            pre = next_pre;
            next = "";

            for( i = 0; i < lenstr; i++ ) {
                int j;

                for( j = 0; j < lenkugiri; j++ ) {
                    if( m_str[i] == kugiri[j] ) {
                        ok = true;
                        next = kugiri[j].ToString();
                        break;
                    }
                }

                if( ok )
                    break;
            }
            if( ok ) {
                // Position 0 matches only when the remainder starts with a delimiter, as on the
                // first call or after kugiri changes; the result is an empty token.
                if( i == 0 ) {
                    ret = "";
                    m_str = SetNextString(m_str, kugiri);
                }
                else {
                    ret = m_str.Substring(0, i);
                    string work = m_str.Substring(i, (lenstr - i));

                    m_str = SetNextString(work, kugiri);
                }
            }
            else {
                // Once the last token has been returned the remainder is empty, so this call and
                // every later one return null; a trailing delimiter adds no empty token.
                if( m_str == "" ) {
                    ret = null;
                }
                else {
                    ret = m_str;
                    m_str = "";
                }
            }

            return ret;
        }

        /// <summary>
        /// strの区切りtoken * 1 分を取得して strを戻します。
        /// </summary>
        protected string SetNextString(string str, string kugiri) {
            int i;
            int lenstr = str.Length;
            int lenkugiri = kugiri.Length;
            next_pre = "";

            // Skips the run of delimiters at the start and keeps the last one in next_pre, so
            // ",.b" with kugiri ".," returns "b" with next_pre ".".
            for( i = 0; i < lenstr; i++ ) {
                bool same = false;
                for( int j = 0; j < lenkugiri; j++ ) {
                    if( str[i] == kugiri[j] ) {
                        same = true;
                        next_pre = kugiri[j].ToString();
                        break;
                    }
                }
                if( same == false ) {
                    break;
                }
            }

            return str.Substring(i, (lenstr - i));
        }
    }
}
