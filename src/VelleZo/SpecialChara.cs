/*
 * Holds a full-width apostrophe as a shared static character.
 */
namespace VelleZo {

    /// <summary>
    /// 特殊文字を入力するための文字を用意してあります。
    /// </summary>
    public class SpecialChara {
        public SpecialChara() {
            ;
        }

        public static char SingleQuote = '＇';
    }
}
