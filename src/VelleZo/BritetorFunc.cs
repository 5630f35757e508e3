/*
 * Provides static helpers for literal string replacement, for finding the executable of the
 * default mail client in the registry, and for recursive directory copying. The mailer lookup
 * picks one of two registry routes by the Windows major version. On either route it returns an
 * empty string when a key or value is missing or blank.
 */
namespace VelleZo {

    public class BritetorFunc {

        /// <summary>
        /// 指定する文字列(str)内で文字列 from を文字列 to に置き換えます。<br/>
        /// </summary>
        public static string Replace(string str, string from, string to) {
            // Each search resumes just past the inserted text, so replacement text is never
            // rescanned: Replace("aaa", "a", "ba") yields "bababa" and stops.
            int a = str.IndexOf(from);
            while (a != -1) {
                str = str.Substring(0, a) + to + str.Substring(a + from.Length);
                a = str.IndexOf(from, a + to.Length);
            }
            return str;
        }

        /// <summary>
        /// デフォルトのメーラーのパスを戻します。
        /// </summary>
        public static string GetDefaultMailerExePath() {
            bool IsVista = true;

            // Major version 6 is Windows Vista; earlier versions take the mailto-handler route.
            if (System.Environment.OSVersion.Version.Major < 6) {
                IsVista = false;
            }
            if (IsVista == true) {
                return _GetMailerPath_vista();
            }
            else {
                return _GetMailerPath();
            }
        }

        private static string _GetMailerPath_vista() {
            string s = "";
            Microsoft.Win32.RegistryKey key;

            // The default value of this per-user key names the chosen mail client; that name then
            // selects the client's open command under the machine-wide Clients\mail key.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SoftWare\\Clients\\mail");
            if (key != null) {
                string Mailer = (string)key.GetValue(string.Empty);	//"OutLook"	
                key.Close();
                if (Mailer == null) return s;
                Mailer = Mailer.Trim();
                if (Mailer.Length == 0) return s;
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\mail\\" + Mailer + "\\shell\\open\\command");
                if (key != null) {
                    Mailer = (string)key.GetValue(string.Empty);
                    key.Close();
                    if (Mailer == null) return s;
                    Mailer = Mailer.Trim();
                    if (Mailer.Length == 0) return s;
                    // A quoted command yields the text inside the first pair of quotes; an
                    // unquoted one yields everything before the first space.
                    if (Mailer[0] == '"') {
                        int a = Mailer.IndexOf('"', 1);
                        // An opening quote with no closing quote leaves the result empty.
                        if (a != -1) {
                            s = Mailer.Substring(1, a - 1);
                        }
                    }
                    else {
                        int a = Mailer.IndexOf(' ');
                        if (a != -1) {
                            s = Mailer.Substring(0, a);
                        }
                        else {
                            s = Mailer;
                        }
                    }
                }
            }
            return s;
        }

        private static string _GetMailerPath() {
            string s = "";
            Microsoft.Win32.RegistryKey key;

            // On the pre-Vista route, the command registered for mailto: URLs is read and parsed
            // as on the Vista route, so "m.exe /x %1" yields m.exe.
            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("mailto\\shell\\open\\command");
            if (key != null) {
                string Mailer = (string)key.GetValue(string.Empty);
                key.Close();
                if (Mailer == null) return s;
                Mailer = Mailer.Trim();
                if (Mailer.Length == 0) return s;
                if (Mailer[0] == '"') {
                    int a = Mailer.IndexOf('"', 1);
                    if (a != -1) {
                        s = Mailer.Substring(1, a - 1);
                    }
                }
                else {
                    int a = Mailer.IndexOf(' ');
                    if (a != -1) {
                        s = Mailer.Substring(0, a);
                    }
                    else {
                        s = Mailer;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// ディレクトリごとコピーする
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName) {
            //コピー先のディレクトリがなければ作成する
            if (System.IO.Directory.Exists(destDirName) == false) {
                // Attributes are copied from the source only when the destination is newly
                // created; an existing destination keeps its own.
                System.IO.Directory.CreateDirectory(destDirName);
                //属性もコピー
                System.IO.File.SetAttributes(destDirName,
                    System.IO.File.GetAttributes(sourceDirName));
            }

            //コピー先のディレクトリ名の末尾に"\"をつける
            if (destDirName[destDirName.Length - 1] !=
                    System.IO.Path.DirectorySeparatorChar)
                destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;

            //コピー元のディレクトリにあるファイルをコピー
            string[] files = System.IO.Directory.GetFiles(sourceDirName);
            // Files of the same name already in the destination are overwritten, because Copy is
            // called with overwrite true.
            foreach (string file in files)
                System.IO.File.Copy(file,
                    destDirName + System.IO.Path.GetFileName(file), true);

            //コピー元のディレクトリにあるディレクトリについて、再帰的に呼び出す
            string[] dirs = System.IO.Directory.GetDirectories(sourceDirName);
            // Each subdirectory is copied by recursion into a destination of the same name, so the
            // whole tree is mirrored; files found only in the destination are left alone.
            foreach (string dir in dirs)
                CopyDirectory(dir, destDirName + System.IO.Path.GetFileName(dir));
        }
    }
}
