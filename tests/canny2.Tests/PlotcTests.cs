using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using shadowcut;
using Xunit;

namespace canny2.Tests
{
    public class PlotcTests
    {
        // Form1.frm2 を左上に表示し、パネルを描き直して何も描かれていない状態にする
        static void ShowClean()
        {
            Form1.frm2.StartPosition = FormStartPosition.Manual;
            Form1.frm2.Location = new Point(0, 0);
            Form1.frm2.Show();
            Form1.frm2.panel1.Refresh();
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        // 画面からパネルの領域を写す
        static Bitmap PanelShot()
        {
            Panel p = Form1.frm2.panel1;
            Bitmap shot = new Bitmap(p.Width, p.Height);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(p.PointToScreen(Point.Empty), Point.Empty, p.Size);
            return shot;
        }

        [Fact]
        public void Plotmark_draws_xd_yd_as_a_red_line_in_the_frame()
        {
            for (int i = 0; i <= 500; i++)
            {
                Form1.xd[i] = i;
                Form1.yd[i] = i / 20.0;
            }
            ShowClean();
            Plotc.plotmark();
            Bitmap shot = PanelShot();
            Color back = Form1.frm2.panel1.BackColor;

            // x = 250, y = 12.5 は x0 = 110 + 1.18 * 250 = 405, y0 = 450 - 16.4 * 12.5 = 245 に描かれる
            Assert.True(Form1Tests.AnyColor(shot, Color.Red, 405, 244, 405, 246));
            Assert.Equal(back.ToArgb(), shot.GetPixel(405, 238).ToArgb());
            Assert.Equal(back.ToArgb(), shot.GetPixel(405, 252).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(300, 470).ToArgb()); // 枠の下辺
        }

        // (100, 5) と (400, 20) は 0..500 × 0..25 で (228, 368) と (582, 122) に写り、中点は (405, 245)
        [Fact]
        public void Plotxy_draws_markers_for_mkF_1_and_a_line_only_for_CL_1_or_2()
        {
            double[] xp = { 100, 400 };
            double[] yp = { 5, 20 };
            Color back = Form1.frm2.panel1.BackColor;

            ShowClean();
            Plotc.plotxy(0, 500, 0, 25, xp, yp, 1, 1, 0, 1);
            Bitmap shot = PanelShot();
            Assert.True(Form1Tests.AnyColor(shot, Color.Black, 228, 364, 228, 366) || Form1Tests.AnyColor(shot, Color.Black, 231, 367, 231, 369));
            Assert.Equal(back.ToArgb(), shot.GetPixel(228, 368).ToArgb());
            Assert.False(Form1Tests.AnyColor(shot, Color.Black, 405, 240, 405, 250));

            ShowClean();
            Plotc.plotxy(0, 500, 0, 25, xp, yp, 1, 0, 1, 1);
            shot = PanelShot();
            Assert.True(Form1Tests.AnyColor(shot, Color.Black, 405, 244, 405, 246));
            Assert.False(Form1Tests.AnyColor(shot, Color.Black, 231, 367, 231, 369));

            ShowClean();
            Plotc.plotxy(0, 500, 0, 25, xp, yp, 1, 0, 1, 3);
            shot = PanelShot();
            Assert.False(Form1Tests.AnyColor(shot, Color.Black, 405, 240, 405, 250));
            Assert.False(Form1Tests.AnyColor(shot, Color.Red, 405, 240, 405, 250));
        }
    }
}
