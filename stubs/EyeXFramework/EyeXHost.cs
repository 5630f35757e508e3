// Stand-in for the Tobii EyeX SDK for .NET (EyeXFramework), which drives an eye tracker that this
// machine lacks. Only what GetDaze's CGetGaze calls: after Start, each gaze point stream reports
// the mouse pointer's screen position every 30 ms, until Dispose.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Tobii.EyeX.Framework;

namespace Tobii.EyeX.Framework
{
    public enum GazePointDataMode
    {
        LightlyFiltered,
    }
}

namespace EyeXFramework
{
    public class GazePointEventArgs : EventArgs
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        public GazePointEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class GazePointDataStream
    {
        public event EventHandler<GazePointEventArgs> Next;

        internal void Raise(double x, double y)
        {
            EventHandler<GazePointEventArgs> next = Next;
            if (next != null) next(this, new GazePointEventArgs(x, y));
        }
    }

    public class EyeXHost : IDisposable
    {
        List<GazePointDataStream> m_streams = new List<GazePointDataStream>();
        System.Threading.Timer m_timer;

        public void Start()
        {
            m_timer = new System.Threading.Timer(Tick, null, 30, 30);
        }

        public GazePointDataStream CreateGazePointDataStream(GazePointDataMode mode)
        {
            GazePointDataStream stream = new GazePointDataStream();
            lock (m_streams) m_streams.Add(stream);
            return stream;
        }

        void Tick(object state)
        {
            System.Drawing.Point pt = Cursor.Position;
            lock (m_streams)
            {
                foreach (GazePointDataStream stream in m_streams) stream.Raise(pt.X, pt.Y);
            }
        }

        public void Dispose()
        {
            if (m_timer == null) return;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // Waits for a tick under way, so no point comes after Dispose.
                m_timer.Dispose(done);
                done.WaitOne();
            }
            m_timer = null;
        }
    }
}
