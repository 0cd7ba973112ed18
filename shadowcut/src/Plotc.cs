/*
 * Plots data arrays onto panel1 of the shared Form1.frm2 form by turning data values into pixel
 * positions. The static range fields and the frame size lx and ly are shared state. axis() draws
 * the frame and the range labels and sets lx and ly, and plotxy() calls it first so that its
 * scaling uses those sizes. plotmark() sets the ranges and then plots Form1.xd against Form1.yd.
 */
using System.Drawing;
using canny2;

namespace shadowcut
{
    class Plotc : Form2
    {
        public static double xmin = 0.0;
        public static double xmax = 1000.0;
        public static double ymin = 0.0;
        public static double ymax = 250.0;

        public static int lx;
        public static int ly;

        public Plotc()
        {

        }

        public Graphics setg()
        {
            Graphics g = Form1.frm2.CreateGraphics();

            return (g);
        }
        public static void setmark(int x, int y)
        {
            // Shifts by (80, 20), the frame's top-left corner, so mark coordinates are relative to
            // the frame.
            x = x + 80;
            y = y + 20;
            Graphics g = Form1.frm2.panel1.CreateGraphics();
            g.DrawEllipse(Pens.Black, x - 2, y - 2, 4, 4);
            g.Dispose();
        }
        private static void DrawFrame()
        {
            Graphics g = Form1.frm2.panel1.CreateGraphics();

            g.DrawRectangle(Pens.Black, 80, 20, 470, 320);
            g.Dispose();
        }
        public static void axis()
        {
            string s1 = xmin.ToString();
            string s2 = xmax.ToString();
            string s3 = ymin.ToString();
            string s4 = ymax.ToString();

            Font f1 = new Font("Ms ゴッシク", 12);
            SolidBrush sb = new SolidBrush(Color.Black);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;

            Graphics g = Form1.frm2.panel1.CreateGraphics();

            // plotxy reads lx and ly only after this call has set them. With ly = 450, the frame
            // spans pixels 20 to 470 vertically.
            lx = 660;
            ly = 350 + 100;

            g.DrawString(s1, f1, sb, 110, ly + 20, sf);
            g.DrawString(s2, f1, sb, lx + 40, ly + 20, sf);
            sf.Alignment = StringAlignment.Far;
            g.DrawString(s3, f1, sb, 70, ly - 10, sf);
            g.DrawString(s4, f1, sb, 70, 30, sf);

            // The two bottom ticks sit at x = 110 and x = 700, and the two left ticks at y = 40
            // and y = 450. These are the pixels that plotxy maps the range ends to.
            g.DrawRectangle(Pens.Black, 80, 20, lx, ly);
            g.DrawLine(Pens.Black, 110, 20 + ly, 110, ly + 10);
            g.DrawLine(Pens.Black, 80 + lx - 40, 20 + ly, 80 + lx - 40, ly + 10);
            g.DrawLine(Pens.Black, 80, 40, 90, 40);
            g.DrawLine(Pens.Black, 80, ly, 90, ly);
            g.Dispose();
            f1.Dispose();
            sb.Dispose();
            sf.Dispose();
        }
        public static void plotxy(double xmin, double xmax, double ymin, double ymax,
            double[] xp, double[] yp, int ndata, int mkF, int lineF, int CL)
        {
            axis();

            double xrate, yrate, x, y;
            int x0, y0;
            int F = 0;
            int rx = 0;
            int ry = 0;

            // Example: (660 - 70) / (1000 - 0) gives 0.59, so x = 500 maps to 295 + 110 = 405. The
            // labels come from the static fields, while the scaling uses these parameters.
            xrate = (lx - 70) / (xmax - xmin);
            yrate = (ly - 40) / (ymax - ymin);

            // The bound is inclusive, so each array needs ndata + 1 entries.
            for(int i = 0; i <= ndata; i++)
            {
                x = xp[i];
                y = yp[i];
                x0 = (int)(xrate * (x - xmin)) + 110;
                y0 = (int)(ly - 40 - yrate * (y - ymin)) + 40;

                Graphics g = Form1.frm2.panel1.CreateGraphics();

                if (mkF == 1)
                {
                    g.DrawEllipse(Pens.Black, x0 - 3, y0 - 3, 6, 6);
                }

                if (i == 0)
                {
                    F = 0;
                }

                // F is 0 only for the first point, so no segment is drawn there. CL 1 draws black
                // and CL 2 draws red.
                if (F == 1 & lineF == 1)
                {
                    if (CL == 1)
                        g.DrawLine(Pens.Black, rx, ry, x0, y0);
                    if (CL == 2)
                        g.DrawLine(Pens.Red, rx, ry, x0, y0);
                }
                g.Dispose();

                rx = x0;
                ry = y0;
                F = 1;
            }
        }
        public static void plotmark()
        {
            xmin = 0;
            ymin = 0;
            xmax = 500;
            ymax = 25;
            // The flags turn off circle marks and draw the lines in red across 501 points.
            plotxy(xmin, xmax, ymin, ymax, Form1.xd, Form1.yd, 500, 0, 1, 2);
        }
    }
}
