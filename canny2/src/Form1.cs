/*
 * Detects edges in a picture with a Canny-style pipeline behind a two-button form. The first
 * button loads lena.jpg from the current directory into the picture box; the second copies the
 * shown image to a bitmap and passes it to filter_canny. That method unpacks pixels into the
 * static array pxl and records the size in xdot and ydot (get_pxl). It then averages to gray,
 * blurs with a 5×5 Gaussian, and takes Sobel magnitude and angle. canny thins the edges and
 * applies two thresholds with hysteresis, and the 0/255 result is written back to pxl and repacked
 * into a new bitmap. Every step after get_pxl reads the size that get_pxl last stored, so get_pxl
 * has to run first on the same image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace canny2
{
    public partial class Form1 : Form
    {
        public static double[] xd = new double[10000];//x座標
        public static double[] yd = new double[10000];//y座標
        public static double[] xd2 = new double[1000];//x座標
        public static double[] yd2 = new double[1000];//y座標
        /// <summary>
        /// Width and height of the image last unpacked by get_pxl; LoadByteImage, SetByteImage,
        /// ImageProcessingForMask and canny all size their loops from these.
        /// </summary>
        public static int xdot;//画像のサイズ
        public static int ydot;
        public static int xdot1;        
        public static int ydot1;

        /// <summary>
        /// Shared pixel store indexed [x, y, channel], with channels 0–2 holding blue, green and
        /// red; get_pxl fills it and set_pxl reads it, and its 5000×5000 bounds cap the width and
        /// height an image may have here (the array takes about 100 MB).
        /// </summary>
        public static byte[,,] pxl = new byte[5000, 5000, 4];//x、y、各画素の輝度値
        public static byte[,,] pxl1 = new byte[5000, 5000, 4];//x、y、写真1の輝度値
        public static byte[,,] buf = new byte[5000, 5000, 4];//buf。写真一枚の大きさのバッファー
        public static string fname, fname_ref;//ファイル名
        public byte th;//2値化のしきい値
        public byte tl;//2値化のしきい値
        public static Bitmap buf_bitmap = new Bitmap(5000, 5000);//buf_bitmap。写真一枚の大きさのビットマップ
        public static Bitmap bit_map1 = new Bitmap(5000, 5000);//写真1のビットマップ
        public static Bitmap bit_map2 = new Bitmap(5000, 5000);//写真2のビットマップ
        public static shadowcut.Form2 frm2 = new shadowcut.Form2();//グラフ表示用のフォーム

        public Form1()
        {
            InitializeComponent();
        }
        /*------------------------------------------------------------
        ビットマップのピクセル情報を得て配列pxlに格納
        ------------------------------------------------------------*/

        public void get_pxl(Bitmap bitmap)
        {
            //指定したRectangleの領域をロックします。
            BitmapData bitmapData =
                bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format32bppRgb
            );
            //Scan0プロパティを使用して、BitmapDataによってロックされるビットマップのメモリ ブロックを配列にコピーします。
            byte[] bitmapBytes = new byte[bitmap.Width * bitmap.Height * 4];
            // LockBits with Format32bppRgb presents the pixels as four bytes each, in blue, green,
            // red, unused order, whatever the file's own format; at four bytes a pixel each row is
            // exactly Width × 4 bytes, so one copy of Width × Height × 4 bytes takes the whole
            // image.
            Marshal.Copy(
                bitmapData.Scan0, bitmapBytes, 0, bitmapBytes.Length);

            int h = bitmap.Height;//Height = ビットマップの高さ (ピクセル単位)
            int w = bitmap.Width;//Width = ビットマップの幅 (ピクセル単位)
            // Every later step sizes itself from these two values, so this call must come before
            // them.
            xdot = bitmap.Width;//写真のx方向の画素数をxdotに格納
            ydot = bitmap.Height;//写真のｙ方向の画素数をydotに格納

            // j is not reset per row: it runs on through the buffer four bytes per pixel, so pixel
            // (x, y) is read from offset (y × w + x) × 4; for w = 3, pixel (1, 2) starts at byte
            // 28.
            for (int j = 0, y = 0; y < h; y++)//各行について
            {
                for (int x = 0; x < w; x++)//各列について
                {
                    //BGRの部分(アルファは無視)をpxl配列に格納する。
                    pxl[x, y, 0] = bitmapBytes[j]; //青
                    pxl[x, y, 1] = bitmapBytes[j + 1]; //緑
                    pxl[x, y, 2] = bitmapBytes[j + 2]; //赤
                    j = j + 4;//1画素は4バイト
                }
            }
            //UnlockBits()メソッドによりロックを解除する

           bitmap.UnlockBits(bitmapData);//bitmapDataはロック済
        }

        /*------------------------------------------------------------
       配列pxlのピクセル情報をビットマップに取得して返す
       ------------------------------------------------------------*/
        public Bitmap set_pxl(int xwidth, int yheight)
        {
            // Returns a new bitmap of the requested size, filled from the top-left xwidth ×
            // yheight corner of pxl in the same byte layout get_pxl reads.
            Bitmap bitmap = new Bitmap(xwidth, yheight);
            BitmapData bitmapData =
                bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format32bppRgb
            );

            byte[] bitmapBytes = new byte[bitmap.Width * bitmap.Height * 4];
            // The locked bytes are copied out first so that the fourth byte of each pixel, which
            // the loop leaves alone, goes back unchanged.
            Marshal.Copy(
                bitmapData.Scan0, bitmapBytes, 0, bitmapBytes.Length );

            int h = bitmap.Height;//Height = ビットマップの高さ (ピクセル単位)
            int w = bitmap.Width;//Width = ビットマップの幅 (ピクセル単位)

            for (int j = 0, y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    bitmapBytes[j] = pxl[x, y, 0];
                    bitmapBytes[j + 1] = pxl[x, y, 1];
                    bitmapBytes[j + 2] = pxl[x, y, 2];
                    j = j + 4;
                }
            }
            // bitmapBytes is a managed copy, so only copying it back before UnlockBits puts the
            // new values into the bitmap.
            Marshal.Copy(bitmapBytes, 0, bitmapData.Scan0, bitmapBytes.Length);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }


        //マスク演算を行う関数
        private byte[,] ImageProcessingForMask(byte[,] inputdata, double[,] mask)
        {
            try
            {
                int xsize, ysize;//ビットマップ画像のx、ｙ方向の画素数

                // The output takes its size from xdot and ydot, so inputdata must be at least that
                // large.
                xsize = xdot;
                ysize = ydot;

                // Only the first dimension is read, so the mask is taken as square with an odd
                // side; for the 5×5 mask masksize / 2 = 2 and the offsets run from -2 to 2.
                int masksize = mask.GetLength(0);//マスクのサイズ
                byte[,] outputdata = new byte[xsize, ysize];

                for (int hdot = 0; hdot < ysize; hdot++)
                {//ｙ方向の第hdot番目の画素で
                    for (int wdot = 0; wdot < xsize; wdot++)
                    {//x方向の第wdot番目の画素で
                        double temp = 0;

                        for (int y = -masksize / 2; y <= masksize / 2; y++)
                        {
                            //マスクの縦方向
                            for (int x = -masksize / 2; x <= masksize / 2; x++)
                            { //マスクの横方向
                                //画像の範囲内の画素だけを足す
                                if ((wdot + x >= 0) && (wdot + x < xsize) && (hdot + y >= 0) && (hdot + y < ysize))
                                {
                                    // Near the border only the weights over pixels inside the
                                    // image are summed; with the sgm = 0.5 mask a corner pixel
                                    // gets about 0.798 of the total weight, so a flat area of 100
                                    // comes out as 79 there.
                                    temp += inputdata[wdot + x, hdot + y] * mask[x + masksize / 2, y + masksize / 2];
                                }
                            }
                        }
                        // Math.Abs turns a negative sum, which a mask with negative weights can
                        // give, positive before ConvertByte clamps it to 255.
                        outputdata[wdot, hdot] = ConvertByte(Math.Abs(temp));
                    }
                }
                return outputdata;
            }
            catch
            {
                // On any exception the message goes to the console and the caller receives null
                // instead of an image.
                Console.WriteLine("フィルタ処理が実行できません。");
                return null;
            }
        }

        //浮動小数の値が0~255の値になるよう変換を行う関数
        private byte ConvertByte(double num)
        {
            // Clamps only from above; the cast truncates toward zero, so 300.7 gives 255 and 12.9
            // gives 12.
            if (num > 255)
            {
                return 255;
            }
            else
            {
                return (byte)num;
            }
        }

        //pxlの画像をグレースケールにしてbyte型の配列へ読み込む
        private byte[,] LoadByteImage()
        {
            try
            {
                // Sized from xdot and ydot, so get_pxl must already have run on the image.
                byte[,] data = new byte[xdot, ydot]; //画像の大きさの配列を作る
                for (int y = 0; y < ydot; y++)
                {
                    for (int x = 0; x < xdot; x++)
                    {//青と緑と赤の平均をとる
                        // The three channels are added as int, so sums up to 765 fit, and integer
                        // division truncates: (10, 20, 31) gives 61 / 3 = 20.
                        data[x, y] = (byte)((pxl[x, y, 0] + pxl[x, y, 1] + pxl[x, y, 2]) / 3);
                    }
                }
                return data;
            }
            catch
            {
                Console.WriteLine("ファイルが読めません。");
                return null;
            }
        }

        //imagebyte（byte型）をpxlへ書き戻す
        private void SetByteImage(byte[,] Data)
        {
            try
            {
                // Data must be at least xdot × ydot; the catch only reports a failure, leaving pxl
                // written up to the point where it stopped.
                for (int Y = 0; Y < ydot; Y++)
                {
                    for (int X = 0; X < xdot; X++)
                    {
                        // Putting the same value in blue, green and red makes set_pxl produce a
                        // gray picture.
                        pxl[X, Y, 0] = Data[X, Y];//輝度値を書く
                        pxl[X, Y, 1] = Data[X, Y];
                        pxl[X, Y, 2] = Data[X, Y];
                    }
                }
            }
            catch
            {
                Console.WriteLine("ファイルが読めません。");
            }
        }

        //ソーベル演算を行う関数
        private byte[,,] sobel(byte[,] data)
        {
            double hx;//xの微分値
            double hy;//ｙの微分値
            // The loop reads these as [dx + 1, dy + 1], so the first index is the x offset: ksuzix
            // weights by dy and measures change along y, and ksuziy measures change along x, so hx
            // holds the vertical and hy the horizontal difference.
            double[,] ksuzix = new double[3, 3] { { -1, 0, 1 }, { -2, 0, 2 }, { -1, 0, 1 } };//ソーベルフィルタの係数
            double[,] ksuziy = new double[3, 3] { { -1, -2, -1 }, { 0, 0, 0 }, { 1, 2, 1 } };//ソーベルフィルタの係数

            int max_n = 0;

            // These locals take the size from data itself and hide the static xdot and ydot inside
            // this method.
            int xdot = data.GetLength(0);//横サイズ
            int ydot = data.GetLength(1);//縦サイズ
            int th = 0;

            // Pixels on the one-pixel border are never written and stay 0 in both planes.
            byte[,,] sdata = new Byte[xdot, ydot, 2];//[x,y,0]=濃淡差分、[x,y,1]=角度
            int offset = 1;//画像の端の画素は処理しない

            for (int y = offset; y < ydot - offset; y++)
            {
                for (int x = offset; x < xdot - offset; x++)
                {
                    hx = 0;
                    hy = 0;
                    for (int dy = -1; dy < 2; dy++)
                    {
                        for (int dx = -1; dx < 2; dx++)
                        {
                            hx += data[x + dx, y + dy] * ksuzix[dx + 1, dy + 1];
                            hy += data[x + dx, y + dy] * ksuziy[dx + 1, dy + 1];
                        }
                    }
                    // Magnitude is clamped here, before normalisation: a step from 0 to 255 across
                    // the mask gives 255 × 4 = 1020, so strong edges all saturate at 255.
                    sdata[x, y, 0] = ConvertByte(Math.Sqrt(hx * hx + hy * hy));//濃淡差分画像の作成

                    if (sdata[x, y, 0] > max_n)
                    { //濃淡差分のMAXをとる
                        max_n = sdata[x, y, 0];
                    }

                    // Since hy is the x difference and hx the y difference, brightness rising to
                    // the right gives atan2(+, 0) = 90, then 180, folded to 0. Rising downward
                    // gives 0, then 90. Rising toward the lower right gives 45, then 135.
                    th = (int)(Math.Atan2(hy, hx) / Math.PI * 180 + 90);//勾配の角度を度に変換
                    // Atan2 returns -180 to 180, so th starts in -90 to 270; adding or subtracting
                    // 180 folds it into 0–179, e.g. -45 becomes 135 and 225 becomes 45, so
                    // opposite gradients share one direction.
                    if (th < 0)
                    {
                        th += 180;
                    }

                    if (th >= 180)
                    { //角度を0~179にする
                        th -= 180;
                    }

                    sdata[x, y, 1] = ConvertByte(th);
                }
            }

            //最大値で正規化
            for (int y = offset; y < ydot - offset; y++)
            {
                for (int x = offset; x < xdot - offset; x++)
                {
                    // Scales so the strongest edge becomes 255: with max_n = 200, a magnitude of
                    // 100 gives 127.5, stored as 127.
                    sdata[x, y, 0] = ConvertByte(255.0 * sdata[x, y, 0] / max_n);
                }
            }
            return sdata;
        }

        // sdata[x, y, 0] = 濃淡差分、sdata[x, y, 1] = 角度

        //canny（ソーベルフィルタから送られてきたデータ処理）を行う関数
        private byte[,] canny(byte[,,] sdata, byte thin, byte tlin)
        {
            int xsize, ysize;
            // The size comes from the static xdot and ydot, so sdata must belong to the image last
            // passed to get_pxl.
            xsize = xdot;
            ysize = ydot;
            int xmax = xsize - 2;
            int ymax = ysize - 2;
            int hdot = 0, numBefore = 0;
            byte XNow, XBefore;
            byte XAfter = 0;
            // The working arrays are flat, with pixel (x, y) at y × xsize + x, so ±1 steps along a
            // row and ±xsize moves to the row above or below.
            byte[] Dtheta = new byte[xdot * ydot];
            byte[] Daa = new byte[xdot * ydot];
            byte[] max_value = new byte[xdot * ydot];
            byte[] bin_out_th_tl = new byte[xdot * ydot];
            byte[] bin_out_th = new byte[xdot * ydot];
            byte[,] imageBytes = new byte[xdot, ydot];
            byte th_2 = 0;
            int th1 = 0;

            // Daa is filled before the scan, so the neighbours ahead of each pixel hold their
            // magnitudes when compared.
            for (int y = 0; y < ysize; y++)
                for (int x = 0; x < xsize; x++)
                    Daa[y * xsize + x] = sdata[x, y, 0];

            // Non-maximum suppression covers x and y from 2 to size − 3, leaving room for the
            // two-pixel reach of the hysteresis step; a pixel survives only if its magnitude beats
            // the neighbour behind and matches or beats the one ahead along its gradient
            // direction.
            for (int y = 2; y < ymax; y++)
            {
                for (int x = 2; x < xmax; x++)
                {
                    hdot = y * xsize + x;
                    Daa[hdot] = sdata[x, y, 0];
                    Dtheta[hdot] = sdata[x, y, 1];
                    th1 = Dtheta[hdot];
                    XNow = Daa[hdot];

                    // The angle picks the neighbour pair: 0–22 and 157–179 compare left and right,
                    // 23–67 up-right and down-left, 68–113 up and down, 114–156 up-left and
                    // down-right; 113 lands in the vertical sector because that test comes first.
                    if (th1 >= 0 && th1 <= 22 || th1 >= 157 && th1 <= 180)
                    {
                        XBefore = Daa[hdot - 1];
                        XAfter = Daa[hdot + 1];
                        // The comparison is strict only against the neighbour behind, so of a run
                        // of equal magnitudes the first pixel is kept.
                        if (XNow > XBefore && XNow >= XAfter)
                        {
                            max_value[hdot] = XNow;
                            // The neighbour behind has already been visited; clearing it removes
                            // it even if its own direction test kept it, so where both pass the
                            // current, strictly larger one wins.
                            max_value[hdot - 1] = 0;
                        }
                        else
                        {
                            max_value[hdot] = 0;
                        }
                    }
                    else if (th1 > 22 && th1 <= 67)
                    {
                        XBefore = Daa[hdot + 1 - xsize];
                        XAfter = Daa[hdot - 1 + xsize];
                        if (XNow > XBefore && XNow >= XAfter)
                        {
                            max_value[hdot] = XNow;
                            max_value[hdot + 1 - xsize] = 0;
                        }
                        else
                        {
                            max_value[hdot] = 0;
                        }
                    }
                    else if (th1 > 67 && th1 <= 113)
                    {
                        XBefore = Daa[hdot - xsize];
                        XAfter = Daa[hdot + xsize];
                        if (XNow > XBefore && XNow >= XAfter)
                        {
                            max_value[hdot] = XNow;
                            max_value[hdot - xsize] = 0;
                        }
                        else
                        {
                            max_value[hdot] = 0;
                        }
                    }
                    else if (th1 >= 113 && th1 < 157)
                    {
                        XBefore = Daa[hdot - 1 - xsize];
                        XAfter = Daa[hdot + 1 + xsize];
                        if (XNow > XBefore && XNow >= XAfter)
                        {
                            max_value[hdot] = XNow;
                            max_value[hdot - 1 - xsize] = 0;
                        }
                        else
                        {
                            max_value[hdot] = 0;
                        }
                    }
                }
            }

            //binarization
            for (int y = 2; y < ysize - 2; y++)
            {
                for (int x = 2; x < xsize - 2; x++)
                {

                    hdot = y * xsize + x;
                    // A value of at least thin (60 from filter_canny) marks a strong pixel in
                    // bin_out_th_tl; at least tlin (30) marks it in bin_out_th, which therefore
                    // holds weak and strong pixels alike. A suppressed pixel is 0 in both.
                    th_2 = max_value[hdot];
                    if (th_2 >= thin)
                    {
                        bin_out_th_tl[hdot] = 255;
                    }
                    else
                    {
                        bin_out_th_tl[hdot] = 0;
                    }

                    if (th_2 >= tlin)
                    {
                        bin_out_th[hdot] = 255;
                    }
                    else
                    {
                        bin_out_th[hdot] = 0;
                    }
                }
            }

            //hysteresis
            for (int y = 2; y < ymax; y++)
            {
                for (int x = 2; x < xmax; x++)
                {
                    hdot = y * xsize + x;
                    // numBefore turns the gradient angle by 90 degrees into the direction along
                    // the edge: sector 0 becomes 90, so the candidates for a strong partner are
                    // the pixels above and below, on the same vertical edge.
                    numBefore = sdata[x, y, 1] - 90;
                    if (numBefore < 0)
                    {
                        numBefore += 180;
                    }
                    if (numBefore >= 180)
                    { //角度
                        numBefore -= 180;
                    }
                    // Only a weak pixel can be promoted: next to a strong pixel along the edge
                    // direction, or two steps from one with a weak pixel between, which is
                    // promoted too. Branches are tried in order and only the first match applies.
                    if (bin_out_th_tl[hdot] == 0 && bin_out_th[hdot] == 255)
                    {
                        // bin_out_th_tl changes in place during a single raster pass, so a
                        // promotion can support pixels checked later in the scan, but pixels
                        // already passed are not revisited.
                        if (bin_out_th_tl[hdot - 1] == 255 && (numBefore >= 0 && numBefore <= 22 || numBefore >= 157 && numBefore <= 180))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot - 1 - xsize] == 255 && (numBefore >= 113 && numBefore < 157))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot - xsize] == 255 && (numBefore > 67 && numBefore <= 113))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 1 - xsize] == 255 && (numBefore > 22 && numBefore <= 67))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 1] == 255 && (numBefore >= 0 && numBefore <= 22 || numBefore >= 157 && numBefore <= 180))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 1 + xsize] == 255 && (numBefore >= 113 && numBefore < 157))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot + xsize] == 255 && (numBefore > 67 && numBefore <= 113))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot - 1 + xsize] == 255 && (numBefore > 22 && numBefore <= 67))
                        {
                            bin_out_th_tl[hdot] = 255;
                        }
                        else if (bin_out_th_tl[hdot - 2] == 255 && bin_out_th[hdot - 1] == 255 && (numBefore >= 0 && numBefore <= 22 || numBefore >= 157 && numBefore <= 180))
                        {
                            bin_out_th_tl[hdot] = 255;
                            // Pixels behind the current one were already copied to imageBytes, so
                            // their promotions are written there too.
                            bin_out_th_tl[hdot - 1] = 255;
                            imageBytes[x - 1, y] = 255;
                        }
                        else if (bin_out_th_tl[hdot - 2 - xsize * 2] == 255 && bin_out_th[hdot - 1 - xsize] == 255 && (numBefore >= 113 && numBefore < 157))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot - 1 - xsize] = 255;
                            imageBytes[x - 1, y - 1] = 255;
                        }
                        else if (bin_out_th_tl[hdot - xsize * 2] == 255 && bin_out_th[hdot - xsize] == 255 && (numBefore > 67 && numBefore <= 113))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot - xsize] = 255;
                            imageBytes[x, y - 1] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 2 - xsize * 2] == 255 && bin_out_th[hdot + 1 - xsize] == 255 && (numBefore > 22 && numBefore <= 67))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot + 1 - xsize] = 255;
                            imageBytes[x + 1, y - 1] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 2] == 255 && bin_out_th[hdot + 1] == 255 && (numBefore >= 0 && numBefore <= 22 || numBefore >= 157 && numBefore <= 180))
                        {
                            bin_out_th_tl[hdot] = 255;
                            // The middle pixel lies ahead in the scan, so only bin_out_th_tl is
                            // marked; the copy at its own position carries it into imageBytes.
                            bin_out_th_tl[hdot + 1] = 255;
                        }
                        else if (bin_out_th_tl[hdot + 2 + xsize * 2] == 255 && bin_out_th[hdot + 1 + xsize] == 255 && (numBefore >= 113 && numBefore < 157))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot + 1 + xsize] = 255;
                        }
                        else if (bin_out_th_tl[hdot + xsize * 2] == 255 && bin_out_th[hdot + xsize] == 255 && (numBefore > 67 && numBefore <= 113))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot + xsize] = 255;
                        }
                        else if (bin_out_th_tl[hdot - 2 + xsize * 2] == 255 && bin_out_th[hdot - 1 + xsize] == 255 && (numBefore > 22 && numBefore <= 67))
                        {
                            bin_out_th_tl[hdot] = 255;
                            bin_out_th_tl[hdot - 1 + xsize] = 255;
                        }
                    }
                    // Copied right after its check; a promotion of this pixel from a later
                    // position is written to imageBytes where it happens.
                    imageBytes[x, y] = bin_out_th_tl[hdot];
                }
            }
            // The outer two rows and columns are never set, so the result always has a black
            // two-pixel frame.
            return imageBytes;
        }

        //ガウスマスクを作る関数
        private double[,] gsmask(double sgm)
        {
            //MakeGaussian
            double[,] gsMask = new double[5, 5];
            double[,] fnlMask = new double[5, 5];
            double gs_sum = 0;

            for (int y = -2; y < 3; y++)
            {
                for (int x = -2; x < 3; x++)
                {
                    // 2.0 makes the exponent a floating division, since x * x + y * y is an int;
                    // with sgm = 0.5 the raw weights are e^(-2r²), 1 at the centre and about 0.135
                    // beside it.
                    gsMask[x + 2, y + 2] = 1 / (2 * Math.PI * sgm * sgm) * Math.Exp(-(x * x + y * y) / (2.0 * sgm * sgm));
                    gs_sum += gsMask[x + 2, y + 2];
                }
            }

            for (int y = -2; y < 3; y++)
            {
                for (int x = -2; x < 3; x++)
                {//合計が1になるよう正規化
                    // Dividing by the sum (about 1.616 for sgm = 0.5) makes the weights total 1
                    // and cancels the 1/(2πσ²) factor, leaving about 0.619 at the centre and 0.084
                    // for each direct neighbour.
                    fnlMask[x + 2, y + 2] = gsMask[x + 2, y + 2] / gs_sum;
                }
            }
            return fnlMask;
        }

        /// <summary>
        /// Returns a new bitmap of the same size with edge pixels at 255 and all others at 0; the
        /// parameter bit_map1 hides the static field of that name.
        /// </summary>
        public Bitmap filter_canny(Bitmap bit_map1, int bold)
        {
            //5×5のマスクを作成
            double[,] mask;//MakeGaussianの値が代入される
            double sgm = 0.5;//ガウスフィルタのsigma値
            // Both thresholds apply to magnitudes after sobel has scaled the strongest edge to
            // 255.
            const byte thin = 60;//上側のしきい値
            const byte tlin = 30;//下側のしきい値

            mask = gsmask(sgm);
            // Must come before LoadByteImage, which reads pxl, xdot and ydot as this call leaves
            // them.
            get_pxl(bit_map1);//土台作り

            byte[,] outputdata;
            byte[,] grayImage = LoadByteImage();
            byte[,] smoothedImage = ImageProcessingForMask(grayImage, mask);//この値がガウスされている
            byte[,,] sdata = sobel(smoothedImage);

            outputdata = canny(sdata, thin, tlin);

            SetByteImage(outputdata);

            // set_pxl reads back the gray values SetByteImage has just written into pxl.
            return set_pxl(bit_map1.Width, bit_map1.Height);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string str1 = Directory.GetCurrentDirectory();//カレントディレクトリ
            // The image is looked up by this fixed name in the current working directory.
            fname = Path.Combine(str1, "lena.jpg");
            Image old = pictureBox1.Image;
            pictureBox1.Image = Image.FromFile(fname);
            // Image.FromFile keeps its file open for the life of the image, so the previous image
            // is disposed, releasing its file, only once the box shows the new one.
            if (old != null) old.Dispose();//前の画像とファイルを解放
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Image old = pictureBox1.Image;
            // new Bitmap copies the shown image before filtering; an image must already have been
            // loaded with button1.
            pictureBox1.Image = filter_canny(new Bitmap(pictureBox1.Image), 0);
            // The old image is disposed only after the result has replaced it in the box.
            old.Dispose();
        }
    }
}
