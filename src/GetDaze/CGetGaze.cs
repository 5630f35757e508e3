/*
 * Starts a Tobii EyeX host, listens to its lightly filtered gaze stream and smooths each sample
 * into a steadier screen point. StartTobiiEyex must run before AddVisionDataListener can use the
 * host. Each sample goes to the nested CGazePoint, which keeps a short history and a weighted
 * average. That average is raised through MovePoint and returned by GetPos.
 */
namespace GetDaze {

    public class CGetGaze {
        private EyeXFramework.EyeXHost eyexHost;
        public double monitorHeight;
        public double monitorWidth;

        /// <summary>
        /// EyeXの機能を使えるように…
        /// </summary>
        public void StartTobiiEyex() {
            // Start eye tracking.
            eyexHost = new EyeXFramework.EyeXHost();
            eyexHost.Start();

            // Subscribing must follow host creation, because AddVisionDataListener dereferences
            // eyexHost.
            AddVisionDataListener();
        }
        public void DisposeTobiiEyex() {
            eyexHost.Dispose();
        }

        private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            DisposeTobiiEyex();
        }

        public delegate void D_MovePoint(System.Drawing.Point pt);
        public event D_MovePoint MovePoint;

        public void AddVisionDataListener() {
            var gazePointDataStream = eyexHost.CreateGazePointDataStream(Tobii.EyeX.Framework.GazePointDataMode.LightlyFiltered);
            gazePointDataStream.Next += (s, e) => {
                System.Drawing.Point pt = new System.Drawing.Point();
                // The casts truncate fractional coordinates toward zero, so 812.9 becomes 812.
                pt.X = (int)e.X;
                pt.Y = (int)e.Y;
                TobiiPoint.SetGazePoint(pt);
                // Subscribers get the smoothed point that already includes this sample, not the
                // raw sample.
                if( MovePoint != null ) {
                    MovePoint(TobiiPoint.TobiiPoint);
                }
                return;
            };
        }

        CGazePoint TobiiPoint = new CGazePoint();

        /// <summary>
        /// 見ている先を得る、なるべくぶれないように補正しています。
        /// </summary>
        public System.Drawing.Point GetPos {
            get {
                return TobiiPoint.TobiiPoint;
            }
        }

        /// <summary>
        /// Holds the sample history and the current average; only SetGazePoint changes them.
        /// </summary>
        public class CGazePoint {
            System.Drawing.Point mTobiiPoint;

            protected static int BaseTickCount;
            /// <summary>
            /// Milliseconds since the first read of this property; that first read returns 0.
            /// </summary>
            public static int GetTickCount {
                get {
                    int tc = System.Environment.TickCount;

                    if( BaseTickCount == 0 ) {
                        BaseTickCount = tc;
                    }
                    tc -= BaseTickCount;

                    return tc;
                }
            }
            public bool Freeze {
                get {
                    // True after the raw point has stayed exactly unchanged for over 8000 ms,
                    // since FreezeTick moves only when the point changes.
                    if( (GetTickCount - FreezeTick) > 8000 ) {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
            }

            public int GazeCount = 0; // 何回見ているか？

            public System.Drawing.Point TobiiPoint {
                get {
                    return new System.Drawing.Point(mTobiiPoint.X, mTobiiPoint.Y);
                }
            }

            System.Drawing.Point FreezePoint = new System.Drawing.Point( 0, 0 );
            int FreezeTick = GetTickCount;

            System.Drawing.Point[] Pt = new System.Drawing.Point[500];

            protected int MoveFarKyori = 400; // これ以上ジャンプしたら補正処理をしない

            /// <summary>
            /// 見ている場所を補正して、正確な位置に補正していきます。
            /// </summary>
            public void SetGazePoint(System.Drawing.Point pt) {
                int averageRange = 30;

                if( pt.X != FreezePoint.X || pt.Y != FreezePoint.Y ) {
                    FreezeTick = GetTickCount;

                    FreezePoint.X = pt.X;
                    FreezePoint.Y = pt.Y;
                }
                GazeCount++;

                int range = averageRange; // この範囲の座標の平均を計算します

                // With range fixed at 30 neither clamp fires; they only matter if averageRange
                // changes.
                if( range < 2 ) {
                    range = 10;
                }

                if( range > 300 ) {
                    range = 40;
                }

                // Squared distance to the current average, compared against squared limits so no
                // square root is needed.
                int kyori = (pt.X - mTobiiPoint.X) * (pt.X - mTobiiPoint.X) + (pt.Y - mTobiiPoint.Y) * (pt.Y - mTobiiPoint.Y);
                int screenMargin = 500;
                // A point more than 500 px beyond any side of the primary screen counts as bad
                // data.
                if( pt.Y < -(screenMargin) ||
                    pt.Y > (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height + screenMargin) ||
                    pt.X < -(screenMargin) ||
                    pt.X > (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width + screenMargin)
                ) // おかしなデータの時
                {
                    // A bad point more than 200 px from the average is replaced by the average, so
                    // it adds no pull; a bad point nearer than that is kept.
                    if( kyori > (200 * 200) ) {
                        pt.X = mTobiiPoint.X;
                        pt.Y = mTobiiPoint.Y;
                    }
                }
                else {
                    if( kyori > (MoveFarKyori * MoveFarKyori) ) {
                        // A valid jump of over 400 px fills entries 10 to 29 with the new point.
                        // After the shift below, 21 of the 30 entries hold it, carrying 610 of the
                        // 871 total weight, so the average moves about 70% of the way at once.
                        for( int i = 10; i < range; i++ ) {
                            Pt[i].X = pt.X;
                            Pt[i].Y = pt.Y;
                        }
                    }
                }

                int gokei_X = 0;
                int gokei_Y = 0;
                int num = range - 1;
                int gokei_weight = 0;
                // Shifts the history left by one and sums it; each older entry weighs num (29) and
                // the new point weighs range (30), for a total weight of 29*29+30 = 871.
                for( int i = 0; i < range - 1; i++ ) {
                    Pt[i].X = Pt[i + 1].X;
                    Pt[i].Y = Pt[i + 1].Y;
                    gokei_X += Pt[i].X * num;
                    gokei_Y += Pt[i].Y * num;
                    gokei_weight += num;
                }

                Pt[range - 1].X = pt.X;
                Pt[range - 1].Y = pt.Y;
                gokei_X += pt.X * range;
                gokei_Y += pt.Y * range;
                gokei_weight += range;
                mTobiiPoint.X = gokei_X / gokei_weight;
                mTobiiPoint.Y = gokei_Y / gokei_weight;
            }
        }
    }
}
