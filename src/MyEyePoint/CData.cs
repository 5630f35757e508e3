/*
 * Holds the settings as static fields, saves and loads them through COptionFile in a folder under
 * the user's documents, and supplies a millisecond clock from the multimedia timer. ReadOptionFile
 * and WriteOptionFile use the same default file name when none is passed.
 */
namespace MyEyePoint {

    public class CData {
        public static int TraceControlFormX;
        public static int TraceControlFormY;

        public static System.Drawing.Point Kaizoudo;

        /// <summary>
        /// Starts at 4 until ReadOptionFile assigns it.
        /// </summary>
        public static int TraceTime = 4;
        public static bool TraceEye;
        public static bool TraceMouse;

        [System.Runtime.InteropServices.DllImport("winmm.dll")]
        public static extern uint timeGetTime();

        public static void WriteOptionFile(string fnm = "") {
            if( fnm == "" ) {
                fnm = System.IO.Path.Combine(MyEyePointFolder, "現在の設定.mep");
            }

            // Any exception is swallowed, so a failed save is silent.
            try {
                COptionFile op = new COptionFile();
                op.LoadFile(fnm);

                op.SetValue("TraceControlFormX", TraceControlFormX);
                op.SetValue("TraceControlFormY", TraceControlFormY);

                op.SetValue("TraceTime", TraceTime);
                op.SetValue("TraceEye", TraceEye);
                op.SetValue("TraceMouse", TraceMouse);

                op.Save("");
            }
            catch {
            }
        }

        public static void ReadOptionFile(string fnm = "") {
            if( fnm == "" ) {
                fnm = System.IO.Path.Combine(MyEyePointFolder, "現在の設定.mep");
            }

            // Any exception is swallowed; fields assigned before the failing call keep their new
            // values and the rest stay unchanged.
            try {
                COptionFile op = new COptionFile();
                op.LoadFile(fnm);

                TraceControlFormX = op.GetValue("TraceControlFormX", 80);
                TraceControlFormY = op.GetValue("TraceControlFormY", 80);

                TraceTime = op.GetValue("TraceTime", 2);
                TraceEye = op.GetValue("TraceEye", true);
                TraceMouse = op.GetValue("TraceMouse", true);
            }
            catch {
            }
        }

        public static string MyEyePointFolder {
            get {
                // The Personal special folder is the user's Documents folder.
                return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "MyEyePoint");
            }
        }

        protected static int BaseTickCount = 0;
        public static int GetTickCount {
            get {
                // timeGetTime counts milliseconds since Windows started; the first read becomes
                // the base, so results count from that read and start at 0.
                int tc = (int)timeGetTime();

                if( BaseTickCount == 0 ) {
                    BaseTickCount = tc;
                }
                tc -= BaseTickCount;

                return tc;
            }
        }
    }
}
