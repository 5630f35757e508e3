/*
 * Checks CGetGaze. CGazePoint is fed samples directly and its TobiiPoint is compared with worked
 * weighted averages, and a live run follows the estimate toward a fixed mouse pointer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GetDaze;
using Xunit;

namespace MyEyePoint.Tests
{
    public class GetDazeTests
    {
        static Point Gaze(params Point[] points)
        {
            // Each call makes a fresh CGazePoint, so every case starts from an empty history;
            // Freeze must stay false after every sample.
            CGetGaze.CGazePoint gp = new CGetGaze.CGazePoint();
            foreach (Point pt in points)
            {
                gp.SetGazePoint(pt);
                Assert.False(gp.Freeze);
            }
            return gp.TobiiPoint;
        }

        [Fact]
        public void GazePoint_WeightedAverage_JumpRefill_OffScreenReplaced()
        {
            // 30 * (100,200) / 871; a second sample weighs 29 more.
            Assert.Equal(new Point(3, 6), Gaze(new Point(100, 200)));
            // (30 + 29) * (100,200) / 871 = (6.8, 13.5), truncated to (6, 13).
            Assert.Equal(new Point(6, 13), Gaze(new Point(100, 200), new Point(100, 200)));
            // A jump of more than 400 px fills slots 10 and up: (20 * 29 + 30) * 600 / 871.
            Assert.Equal(new Point(420, 0), Gaze(new Point(600, 0)));
            // A jump of exactly 400 px does not refill: 30 * -400 / 871 = -13.8, truncated toward
            // zero to -13.
            Assert.Equal(new Point(-13, 0), Gaze(new Point(-400, 0)));
            // More than 500 px off the screen and a jump of more than 200 px: the estimate stays.
            Assert.Equal(new Point(0, 0), Gaze(new Point(-700, 0)));
        }

        [Fact]
        public void StartTobiiEyex_PointsHeadForThePointer()
        {
            Cursor.Position = new Point(300, 200);
            List<Point> points = new List<Point>();
            CGetGaze gaze = new CGetGaze();
            gaze.MovePoint += pt => { lock (points) points.Add(pt); };
            gaze.StartTobiiEyex();
            Thread.Sleep(1000);
            gaze.DisposeTobiiEyex();

            Assert.True(points.Count >= 5);
            for (int i = 1; i < points.Count; i++)
            {
                // Estimates never move back, and by the end X has grown past the first point
                // without passing the pointer's 300.
                Assert.True(points[i].X >= points[i - 1].X && points[i].Y >= points[i - 1].Y);
            }
            Point last = points[points.Count - 1];
            Assert.InRange(last.X, points[0].X + 1, 300);
            Assert.Equal(last, gaze.GetPos);
        }
    }
}
