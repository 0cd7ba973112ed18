// Plotc の呼び出し側の例: Form1.xd, yd を埋め、Form1.frm2 を表示して描いた後に Plotc で描く
using System;
using System.Windows.Forms;
using canny2;
using shadowcut;

namespace plot
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            for (int i = 0; i <= 500; i++)
            {
                Form1.xd[i] = i;
                Form1.yd[i] = 12.5 + 10 * Math.Sin(i / 50.0);
            }
            double[] xp = { 50, 150, 250, 350, 450 };
            double[] yp = { 4, 20, 8, 18, 6 };

            // CreateGraphics で描いた線はウィンドウ自身の描画で消えるので、表示の後に描く
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Plotc.plotmark();
                Plotc.plotxy(0, 500, 0, 25, xp, yp, 4, 1, 1, 1);
                Plotc.setmark(300, 200);
            };
            Form1.frm2.Shown += (s, e) => timer.Start();
            Application.Run(Form1.frm2);
        }
    }
}
