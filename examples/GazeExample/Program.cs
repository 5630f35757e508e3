/*
 * Starts gaze tracking, prints every point MovePoint reports, waits for the number of seconds in
 * the first argument, then prints GetPos and disposes the tracker.
 */
using System;
using System.Threading;
using GetDaze;

namespace GazeExample {

    /// <summary>
    /// 見ている先を、引数の秒数だけ表示します。
    /// </summary>
    class Program {
        static void Main(string[] args) {
            CGetGaze gaze = new CGetGaze();
            gaze.MovePoint += pt => Console.WriteLine(pt.X + "," + pt.Y);
            gaze.StartTobiiEyex();

            Thread.Sleep(int.Parse(args[0]) * 1000);

            Console.WriteLine("GetPos: " + gaze.GetPos.X + "," + gaze.GetPos.Y);
            gaze.DisposeTobiiEyex();
        }
    }
}
