/* --- プログラム の概要 ----
	・画像縮小
	  .bmp .png .jpg .tiff 対応
	  入力   args　inputFile=読込画像フルパス   OutputFile=出力画像フルパス  ScaleRate=拡大縮小率 
	  出力   
*/
using System;
using System.Runtime;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

//struct 拡大,縮小範囲を受け渡す用
struct PosInf
{
    /// <summary>
    /// Bounds are half-open and in output-pixel coordinates. A worker handles columns from MinX up
    /// to but not including MaxX, and rows from MinY up to but not including MaxY. Because this is
    /// a struct, boxing it for Thread.Start copies it, so ActChgSize can reuse one variable for
    /// every band.
    /// </summary>
    public int MinX;
    public int MaxX;
    public int MinY;
    public int MaxY;
}
namespace MainActCls
{
    /// <summary>
    /// Runs one resize job through instance fields. ChgSize loads the source into ImagCol, starts
    /// worker threads that each fill a band of NewBitmap through WriteImageInf, and then saves.
    /// Every ChgSize call overwrites these fields, and the workers read them while they run.
    /// </summary>
    class Program
    {
        //SYSTEM_INFO 構造体
        public struct SYSTEM_INFO{
            /// <summary>
            /// GetSystemInfo fills this struct by position, so the field order and the
            /// pointer-sized members must stay as declared for dwNumberOfProcessors to be read at
            /// the right offset.
            /// </summary>
            public uint dwOemId;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
        }
        //CPU情報取得dll
        [DllImport("kernel32")]
        private static extern void GetSystemInfo(ref SYSTEM_INFO ptmpsi);

        /// <summary>
        /// Lanczos window size, counted in destination pixels on each side of the center. It is 3
        /// by default, and ChgSize sets it to 2 when fmt is 5. It must be set before the workers
        /// start, because SetBitInfLanczos reads it for every pixel.
        /// </summary>
        private int LanIdx = 3;
        /// <summary>
        /// Guards NewBitmap, because a GDI+ Bitmap cannot be used from several threads at once.
        /// </summary>
        private readonly object syncObject = new object();
        //変数
        private Bitmap NewBitmap;
		/// <summary>
		/// Source image. It stays open from LoadImageFile until CreateImage reads its RawFormat and
		/// disposes it.
		/// </summary>
		private Bitmap bitmap;
        /// <summary>
        /// Output width and height in pixels, fixed in ChgSize before NewBitmap is created.
        /// </summary>
        private int newx;
        private int newy;
        /// <summary>
        /// Source width and height; every ImagCol index must stay below these.
        /// </summary>
        private int orgx;
        private int orgy;
        /// <summary>
        /// Set to 1 when the source pixel format carries alpha. The workers then also weight alpha
        /// and treat fully transparent pixels specially.
        /// </summary>
        private int AlphaFlg;
        /// <summary>
        /// Copy of every source pixel, indexed [x, y]. It is filled once before the threads start
        /// and only read afterwards, so the workers never touch the source Bitmap. When g_light is
        /// 1 it holds linearized values.
        /// </summary>
        private Color [,] ImagCol;
        /// <summary>
        /// Output size divided by source size; the workers map output x back to source x / scalex.
        /// For example, 500 wide from 1000 gives 0.5, so output column 10 samples source column 20.
        /// </summary>
        private double scalex;
        private double scaley;
        private System.Drawing.Imaging.PixelFormat PicFormat;
        /// <summary>
        /// Number of worker threads. SetCoreNum replaces the initial 2 with twice the processor
        /// count.
        /// </summary>
        private int CoreNum=2;
        /// <summary>
        /// Resampling method code. SetBitInfAreaAverage checks it for 6 to switch to snapped
        /// weights.
        /// </summary>
        private int g_fmt;
        /// <summary>
        /// When 1, LoadImageFile decodes sRGB to linear and WriteImageInf encodes back, so the
        /// filtering runs on linear light.
        /// </summary>
        private int g_light;

        //リサイズ メイン
        //引数　FileName = 入力ファイル
        //      NewFileName = 出力ファイル
        //      newscalex　= x方向倍率
        //      newscaley  = y方向倍率
        //      newsizex   = x方向サイズ
        //      newsizey   = y方向サイズ
        //      mode       = 拡大縮小モード
        //      light      = 明るさ判定
        public int ChgSize(string FileName,string NewFileName,double newscalex,double newscaley,int newsizex,int newsizey,
                           int mode, int fmt,int light)
        {
            int retcode=0;
            // Must be set before LoadImageFile, which applies the linearization while copying the
            // pixels.
            g_light = light;
            // A failed load reports -1 and goes no further.
            if(LoadImageFile(FileName) != 0 ){
                retcode=-1;
                return retcode;
            }

            // Mode 1 takes percentages and mode 2 takes pixel sizes. InitCls passes 1 for /SCALE
            // and 2 for /SIZE.
            switch(mode){
                case 1:     //倍率変換
                     scalex = newscalex;
                     scaley = newscaley;
                     // Converts percent to pixels with rounding: 1000 wide at 33.3 gives
                     // (int)(333.0 + 0.5) = 333.
                     newx = (int)(orgx * newscalex / 100 + 0.5);
                     newy = (int)(orgy * newscaley / 100 + 0.5);
                     break;
                case 2:      //縦横サイズ指定
                     newx = newsizex;
                     newy = newsizey;
                     break;
                default:
                     // LoadImageFile succeeded, so the opened source must be released before this
                     // early return.
                     bitmap.Dispose();
                     retcode =-1;
                     return retcode;
            }
            // Overwrites the percentages stored in case 1 with ratios computed from the rounded
            // sizes. The workers' mapping therefore matches the real output size: 333 / 1000 gives
            // 0.333.
            scalex = (double)newx/orgx;
            scaley = (double)newy/orgy;
            //出力画像
            NewBitmap = new System.Drawing.Bitmap(newx,newy);

            this.g_fmt = fmt;
            // fmt 5 selects Lanczos2; every other code leaves the window at 3.
            if(this.g_fmt==5){
                this.LanIdx = 2;
            }else{
                this.LanIdx = 3;
            }
             //cpu情報取得
            this.SetCoreNum();
            //拡大縮小実施
            this.ActChgSize(fmt);
		
			//画像の保存
			retcode = this.CreateImage(NewFileName);

            return retcode;
        }

        /// <summary>
        /// Splits the output rows into CoreNum full-width horizontal bands and runs the chosen
        /// resampler on each band in its own thread. It returns only after all threads finish, and
        /// its return value is always 0.
        /// </summary>
        private int ActChgSize(int fmt){
            Thread[] thIFO;
            int i,j;
            PosInf   PosInfo;
            int retcode=0;
            thIFO = new Thread[this.CoreNum];
            PosInfo.MinX=0;
            PosInfo.MaxX=this.newx;
            PosInfo.MinY=0;
            PosInfo.MaxY=this.newy;

            // Rows per band, rounded down; the last band takes the remainder. With newy = 100 and
            // CoreNum = 8, j is 12 and the bands are 0-12, 12-24, up to 72-84, then 84-100. If
            // newy is smaller than CoreNum, j is 0, the first bands are empty and the last band
            // gets every row.
            j = this.newy/this.CoreNum;
            for(i=0;i<this.CoreNum;i++){
				// Codes 1 and 5 run Lanczos, with LanIdx choosing 3 or 2. Code 2 runs bicubic, 3
				// bilinear, and 4 and 6 area average. Any other code, including the default 0,
				// falls back to Lanczos.
				switch (fmt) {
				case 1:
				case 5:
					thIFO[i] = new Thread(new ParameterizedThreadStart(this.SetBitInfLanczos));
					break;
				case 2:
					thIFO[i] = new Thread(new ParameterizedThreadStart(this.SetBitInfBiCubic));
					break;
				case 3:
					thIFO[i] = new Thread(new ParameterizedThreadStart(this.SetBitInfBiLinear));
					break;
				case 4:
				case 6:
					thIFO[i] = new Thread(new ParameterizedThreadStart(this.SetBitInfAreaAverage));
					break;
				default:
					thIFO[i] = new Thread(new ParameterizedThreadStart(this.SetBitInfLanczos));
					break;
				}
				if(i == this.CoreNum-1){
                    PosInfo.MaxY=this.newy;
                }else{
                    PosInfo.MaxY = PosInfo.MinY+j;
               }
                // Start boxes a copy of PosInfo, so changing MinY right after does not affect the
                // thread already started.
                thIFO[i].Start(PosInfo);
                // The next band begins where this one ended, so bands neither overlap nor leave
                // gaps.
                PosInfo.MinY= PosInfo.MaxY;
             }
            // The threads are joined only after all have been started, so the bands run in
            // parallel.
            for(i=0;i<this.CoreNum;i++){
                thIFO[i].Join();
            }
            return retcode;
        }
        /// <summary>
        /// Saves NewBitmap and releases the images. If any step throws, it prints a message and
        /// returns -1.
        /// </summary>
        private int CreateImage(string NewFileName){
			int retcode=0;
		
			//画像ファイルの作成
			try{
				// Saves in the input's container format, so the output type follows the source
				// file and not the output extension. The source is released first, so the output
				// may overwrite the input file.
				ImageFormat RawFormat = this.bitmap.RawFormat;
				bitmap.Dispose();
				NewBitmap.Save(NewFileName, RawFormat);
				NewBitmap.Dispose();
			}catch {
				System.Console.Write("画像ファイルの作成に失敗しました");
				retcode =-1;
			}
		
			return retcode;
		}
		//画像読み込み処理
        private int LoadImageFile(String FileName)
        {
            int i, j;
            int retcode=0;

            // Any exception from opening or reading the file lands in the catch, which prints a
            // message and returns -1.
            try{
                bitmap = new System.Drawing.Bitmap(FileName);
                //フォーマット
                PicFormat = bitmap.PixelFormat;

                orgx = bitmap.Width;
                orgy = bitmap.Height;

                if(Image.IsAlphaPixelFormat(PicFormat)){
                     AlphaFlg = 1;
                }else{
                     AlphaFlg = 0;
                }
                // Copies the pixels one by one with GetPixel, with x in the outer loop.
                ImagCol = new System.Drawing.Color[orgx,orgy];
                for (i = 0; i < orgx; i++)
                {
                    for (j = 0; j < orgy; j++)
                    {
                        ImagCol[i,j] = bitmap.GetPixel(i, j);
                        // The sRGB decoding curve turns each 0-255 channel into linear light, and
                        // alpha is kept as it is. For example, 128 gives about 0.2159, and 0.2159
                        // × 255 is about 55.04.
                        if(g_light == 1){//明るさを調整する
                            double R = ImagCol[i, j].R/255.0; 
                            double G = ImagCol[i, j].G/255.0; 
                            double B = ImagCol[i, j].B/255.0; 
                            // 赤、緑、青の配列
                            if ( R <= 0.04045 ) { R = R / 12.92;}
                            else{ R = Math.Pow( ( R + 0.055 ) / 1.055, 2.4 ); }
                            if ( G <= 0.04045 ) { G = G / 12.92;}
                            else{ G = Math.Pow( ( G + 0.055 ) / 1.055, 2.4 ); }
                            if ( B <= 0.04045 ) { B = B / 12.92;}
                            else{ B = Math.Pow( ( B + 0.055 ) / 1.055, 2.4 ); }

                            if(B>1){B = 1;}else if(B<0){B=0;}
                            if(G>1){G = 1;}else if(G<0){G=0;}
                            if(R>1){R = 1;}else if(R<0){R=0;}

                            // The casts truncate, so 128 is stored as 55. WriteImageInf's inverse
                            // brings 55 back to 127.95, which is stored as 127.
                            ImagCol[i, j] = Color.FromArgb(
                                ImagCol[i,j].A,
                                (int)(R * 255.0),
                                (int)(G * 255.0),
                                (int)(B * 255.0));
                                }

                    }
                }

            }catch {
                System.Console.Write("画像ファイルの読み込みに失敗しました");
                retcode =-1;
                return retcode;
            }
            return retcode;
        }
        //面積平均法
        private void SetBitInfAreaAverage(object PosObj)
        {
            // Area averaging: each output pixel covers the source rectangle from i / scalex to (i
            // + 1) / scalex, and likewise vertically. Its color is the average of the source
            // pixels, each weighted by how much of it lies inside that rectangle.
            double IdxX, IdxY, Wx, Wy, WS;
            int y, i, j;
            int k;
            double xpos, ypos;
            int MinX;
            int MinY;
            int MaxX, MaxY, ixpos, iypos;
            double[] WP;
            PosInf PosInfo;
            Color SetCol;

            PosInfo = (PosInf)PosObj;
            MinX = PosInfo.MinX;
            MaxX = PosInfo.MaxX;
            MinY = PosInfo.MinY;
            MaxY = PosInfo.MaxY;
            WP = new double[4];

            // Size of one output pixel's footprint in source pixels; halving the width gives IdxX
            // = 2.
            IdxX = 1 / scalex;
            IdxY = 1 / scaley;
            WS = IdxX * IdxY;

            Wx = Wy = 0;

            for (i = MinX; i < MaxX; i++)
            {
                for (j = MinY; j < MaxY; j++)
                {
                    // k ends the column walk, and y the row walk, once the last partly covered
                    // column or row has been added.
                    k = 0;
                    WP[0] = WP[1] = WP[2] = WP[3] = 0;

                    // Left edge of the footprint in source coordinates.
                    xpos = i * IdxX;
                    WS = 0;

                    while (k == 0)
                    {
                        y = 0;
                        ixpos = (int)xpos;
                        // Stops when the footprint runs past the last source column.
                        if (ixpos > orgx - 1)
                        {
                            break;
                        }
                        // If the footprint extends past this source column, the column is only
                        // partly covered. Its weight is the stretch from xpos to the next integer,
                        // and xpos is snapped down so that adding 1 lands on the next column
                        // start. Otherwise this is the last column, and it gets the remainder.
                        // With IdxX = 2.5 and i = 1 the footprint is 2.5 to 5, so columns 2, 3 and
                        // 4 weigh 0.5, 1 and 1.
                        if ((xpos + 1) < (i + 1) * IdxX)
                        {
                            Wx = (int)(xpos + 1) - xpos;
                            xpos = (int)xpos;
                        }
                        else
                        {
                            Wx = (i + 1) * IdxX - xpos;
                            k = 1;
                        }
                        // Mode 6 snaps each weight to 0 or 1. A column counts fully when at least
                        // half of it is covered, and not at all otherwise.
                        if (this.g_fmt == 6)
                        {
                            if (Wx >= 0.5)
                            { Wx = 1; }
                            else
                            { Wx = 0; }
                        }

                        // The row walk restarts for every column and follows the same rules as the
                        // column walk.
                        ypos = j * IdxY;

                        while (y == 0)
                        {
                            iypos = (int)ypos;
                            if (iypos > orgy - 1)
                            {
                                break;
                            }
                            if ((ypos + 1) < (j + 1) * IdxY)
                            {
                                Wy = (int)(ypos + 1) - ypos;
                                ypos = (int)ypos;
                            }
                            else
                            {
                                Wy = (j + 1) * IdxY - ypos;
                                y = 1;
                            }
                            if (this.g_fmt == 6)
                            {
                                if (Wy >= 0.5)
                                { Wy = 1; }
                                else
                                { Wy = 0; }
                            }
                            SetCol = ImagCol[ixpos, iypos];
                            double Wk;
                            Wk = 1;
                            // Without alpha, the weight is just the covered area.
                            if (AlphaFlg == 0)
                            {
                                WP[1] += (SetCol.R * Wx * Wy);
                                WP[2] += (SetCol.G * Wx * Wy);
                                WP[3] += (SetCol.B * Wx * Wy);
                            }
                            else
                            {
                                // A fully transparent pixel has its weight divided by (R + G + B)
                                // / 150, which is integer division. A sum below 150 gives 0, which
                                // swaps the pixel for gray (0, 84, 84, 84) at full weight. A sum
                                // of 450 gives 3 and cuts its weight to a third.
                                if (SetCol.A == 0)
                                {
                                    Wk = (SetCol.R + SetCol.G + SetCol.B) / 150;
                                    if (Wk < 1) { SetCol = Color.FromArgb(0, 84, 84, 84); Wk = 1; }
                                }
                                WP[0] += (SetCol.A * Wx * Wy / Wk);
                                WP[1] += (SetCol.R * Wx * Wy / Wk);
                                WP[2] += (SetCol.G * Wx * Wy / Wk);
                                WP[3] += (SetCol.B * Wx * Wy / Wk);
                            }
                            // WS adds up the same divided weights, so the division by WS still
                            // yields a weighted mean.
                            WS += (Wx * Wy / Wk);
                            ypos = ypos + 1;
                        }

                        xpos = xpos + 1;

                    }
                    // If every weight was 0, which can happen in mode 6 or when the footprint lies
                    // off the image, WP stays 0 and the pixel comes out as black.
                    if (WS != 0)
                    {
                        for (k = 0; k < 4; k++)
                        {
                            WP[k] = WP[k] / WS;
                        }
                    }
                    if (WP[0] > 255) { WP[0] = 255; }
                    if (WP[1] > 255) { WP[1] = 255; }
                    if (WP[2] > 255) { WP[2] = 255; }
                    if (WP[3] > 255) { WP[3] = 255; }

                    // Without alpha the pixel is written opaque, as the other workers do.
                    // Values are clamped only above 255 because the weights are never negative.
                    if (AlphaFlg == 0) { WP[0] = 255; }
                    // WP holds A, R, G and B in the order Color.FromArgb expects.
                    WriteImageInf(i, j, Color.FromArgb((int)WP[0], (int)WP[1], (int)WP[2], (int)WP[3]));
                }

            }
        }
        //バイキュービック法
        private void SetBitInfBiCubic(object PosObj)
        {
            // Bicubic interpolation using the cubic convolution kernel with a = -1. Each output
            // pixel is a weighted sum of the 4×4 source pixels around (x / scalex, y / scaley),
            // and the weight is the product of the x and y kernel values.
            int x, y, i, j, k;
            PosInf TmpPosInf;
            int MinX;
            int MaxX, MinY, MaxY;
            int ix, iy;
            double xpos, ypos;
            double SetValue;
            double a = -1;
            double[] sc;
            sc = new double[5];
            // Kernel coefficients for a = -1. The near part is 1 - 2w² + w³ for w up to 1, and the
            // far part is 4 - 8w + 5w² - w³ for w up to 2. For w = 0.5 the weight is 0.625; for w
            // = 1.5 it is -0.125.
            sc[0] = a + 3;
            sc[1] = a + 2;
            sc[2] = (-1) * a * 4;
            sc[3] = a * 8;
            sc[4] = a * 5;

            TmpPosInf = (PosInf)PosObj;
            MinX = TmpPosInf.MinX;
            MaxX = TmpPosInf.MaxX;
            MinY = TmpPosInf.MinY;
            MaxY = TmpPosInf.MaxY;
            double Wx, Wy;
            int xtmp, ytmp;
            double[] dPos = new double[4];

            for (y = MinY; y < MaxY; y++)
            {
                for (x = MinX; x < MaxX; x++)
                {
                    xpos = x / scalex;
                    ypos = y / scaley;
                    xtmp = (int)xpos;
                    ytmp = (int)ypos;

                    // Here dPos holds R, G, B and then A, unlike the Lanczos and area workers,
                    // where index 0 is alpha.
                    dPos[0] = dPos[1] = dPos[2] = dPos[3] = 0;


                    // Only pixels whose taps, xtmp - 1 to xtmp + 2, fit inside the source are
                    // filtered; with orgx = 10 that means xtmp from 1 to 7. Other pixels keep dPos
                    // at zero and are written black, or fully transparent when the image has
                    // alpha.
                    if (xtmp >= 1 && xtmp < orgx - 2 && ytmp >= 1 && ytmp < orgy - 2)
                    {

                        for (i = -1; i <= 2; i++)
                        {
                            for (j = -1; j <= 2; j++)
                            {
                                ix = xtmp + i;
                                iy = ytmp + j;
                                // Distance from the sample point to this tap. Since xtmp is xpos
                                // rounded down, it lies between 0 and 2.
                                Wx = System.Math.Abs(ix - xpos);
                                Wy = System.Math.Abs(iy - ypos);
                                SetValue = 0;
                                if (Wx <= 1)
                                {
                                    SetValue = 1 - sc[0] * Wx * Wx + sc[1] * Wx * Wx * Wx;
                                }
                                else if (Wx <= 2)
                                {
                                    SetValue = sc[2] + sc[3] * Wx - sc[4] * Wx * Wx + a * Wx * Wx * Wx;
                                }
                                else
                                {
                                    continue;
                                }
                                if (Wy <= 1)
                                {
                                    SetValue = SetValue * (1 - sc[0] * Wy * Wy + sc[1] * Wy * Wy * Wy);
                                }
                                else if (Wy <= 2)
                                {
                                    SetValue = SetValue * (sc[2] + sc[3] * Wy - sc[4] * Wy * Wy + a * Wy * Wy * Wy);
                                }
                                else
                                {
                                    continue;
                                }
                                Color SetCol;
                                SetCol = ImagCol[ix, iy];
                                // A transparent pixel has its RGB replaced by gray (84, 84, 84)
                                // before weighting, while its alpha stays 0.
                                if (AlphaFlg == 1)
                                {
                                    if (SetCol.A == 0)
                                    {
                                        SetCol = Color.FromArgb(0, 84, 84, 84);
                                    }
                                    dPos[3] += (SetCol.A * SetValue);
                                }

                                dPos[0] += (SetCol.R * SetValue);
                                dPos[1] += (SetCol.G * SetValue);
                                dPos[2] += (SetCol.B * SetValue);
                            }
                        }
                        // The kernel's negative lobes can push the sums outside 0 to 255, so each
                        // channel is clamped.
                        for (k = 0; k < 4; k++)
                        {
                            if (dPos[k] > 255)
                            {
                                dPos[k] = 255;
                            }
                            else if (dPos[k] < 0)
                            {
                                dPos[k] = 0;
                            }
                        }
                    }
                    if (AlphaFlg == 1)
                    {
                        WriteImageInf(x, y, Color.FromArgb((int)dPos[3], (int)dPos[0], (int)dPos[1], (int)dPos[2]));
                    }
                    else
                    {
                        // Without alpha, dPos[3] is unused and the three-argument FromArgb makes
                        // the pixel opaque.
                        WriteImageInf(x, y, Color.FromArgb((int)dPos[0], (int)dPos[1], (int)dPos[2]));
                    }
                }
            }
        }
        //bi-Linear
        private void SetBitInfBiLinear(object PosObj)
        {
            // Bilinear interpolation from the 2×2 source pixels around (x / scalex, y / scaley).
            int x, y, k;
            PosInf TmpPosInf;
            int MinX;
            int MaxX, MinY, MaxY;
            int ix, iy;
            double xpos, ypos;
            Color[] SetColor = new Color[4];
            int[] setrgb = new int[4];
            TmpPosInf = (PosInf)PosObj;
            MinX = TmpPosInf.MinX;
            MaxX = TmpPosInf.MaxX;
            MinY = TmpPosInf.MinY;
            MaxY = TmpPosInf.MaxY;
            for (y = MinY; y < MaxY; y++)
            {
                for (x = MinX; x < MaxX; x++)
                {
                    // Integer source position. For scalex = 2 and x = 3 it is 1, with xpos = 0.5
                    // below, so columns 1 and 2 are mixed equally.
                    ix = (int)(x / scalex);
                    iy = (int)(y / scaley);
                    // The taps need ix + 1 and iy + 1, so output pixels that map to the last
                    // source column or row are skipped and never written by this worker.
                    if (ix >= orgx - 1 || iy >= orgy - 1)
                    { continue; }
                    xpos = x / scalex - ix;
                    ypos = y / scaley - iy;

                    SetColor[0] = ImagCol[ix, iy];      //A
                    SetColor[1] = ImagCol[ix + 1, iy];  //D
                    SetColor[2] = ImagCol[ix, iy + 1];  //B
                    SetColor[3] = ImagCol[ix + 1, iy + 1]; //C
                    if (AlphaFlg == 1)
                    {
                        for (k = 0; k < 4; k++)
                        {
                            if (SetColor[k].A == 0)
                            {//アルファ値が０の色は背景を黒っぽい色にしておく
                                SetColor[k] = Color.FromArgb(0, 84, 84, 84);
                            }
                        }
                    }
                    //YES_COL(B点,x=0,y=1)　⇔（１＊X）＝Noコル（A点,x=0,y=0）　＋　X＊（コル（D点,x=1,y=0)-コル（A点,x=0,y=0))
                    //YES_COL(C点,x=1,y=1)　⇔（１＊X）＝Noコル（A点,x=0,y=0）　＋　X＊（コル（D点,x=1,y=0)-コル（A点,x=0,y=0))
                    //(A点)=Noコル＝（倍率）＊（ターゲットの座標＋ターゲットの座標＋１）
                    //==============>公式化する<===============
                    //Yescol = Noコルx ＋ X (Dcol - Acol)                //Ａ行についての計算式
                    //Xescol = Yescol＋Y(Yescol - Bxcol)　　//Ｂ行についての計算式

                    //bi-Liner
                    setrgb[0] = (int)System.Math.Round((1 - xpos) * (1 - ypos) * SetColor[0].R + xpos * (1 - ypos) * SetColor[1].R + (1 - xpos) * ypos * SetColor[2].R + xpos * ypos * SetColor[3].R);
                    // The four weights are non-negative and sum to 1, so every channel stays
                    // within 0 to 255 without clamping. Math.Round rounds halves to even by
                    // default.
                    setrgb[1] = (int)System.Math.Round((1 - xpos) * (1 - ypos) * SetColor[0].G + xpos * (1 - ypos) * SetColor[1].G + (1 - xpos) * ypos * SetColor[2].G + xpos * ypos * SetColor[3].G);
                    setrgb[2] = (int)System.Math.Round((1 - xpos) * (1 - ypos) * SetColor[0].B + xpos * (1 - ypos) * SetColor[1].B + (1 - xpos) * ypos * SetColor[2].B + xpos * ypos * SetColor[3].B);
                    if (AlphaFlg == 1)
                    {
                        // Alpha is interpolated only when the source has it.
                        setrgb[3] = (int)System.Math.Round((1 - xpos) * (1 - ypos) * SetColor[0].A + xpos * (1 - ypos) * SetColor[1].A + (1 - xpos) * ypos * SetColor[2].A + xpos * ypos * SetColor[3].A);
                    }
                    Color WriteCol;
                    if (AlphaFlg == 1)
                    {
                        WriteCol = Color.FromArgb(setrgb[3], setrgb[0], setrgb[1], setrgb[2]);
                    }
                    else
                    {
                        WriteCol = Color.FromArgb(setrgb[0], setrgb[1], setrgb[2]);
                    }
                    this.WriteImageInf(x, y, WriteCol);
                }
            }
        }
        //Lanzos関数
        private void SetBitInfLanczos(object PosObj)
        {
            // Lanczos resampling: for each output pixel, it sums source pixels around (i / scalex,
            // j / scaley), each weighted by sinc(d)·sinc(d / LanIdx) with d measured in output
            // pixels, and then divides by the total weight.
            double dt1, dt2;
            int i, j, k, ix, iy;
            Color SetCol;
            int ixpos, iypos;
            double[] dPos;
            double WP;
            double ItemP, ItemY;
            double Wx, Wy, ypos;
            int MinX, MinY, MaxX, MaxY;
            PosInf SetPos;
            double IdxX, IdxY, fx, fy;
            int Wt, Wty;
            double dItem = 0;

            IdxX = 1 / scalex;
            IdxY = 1 / scaley;
            SetPos = (PosInf)PosObj;
            MinX = SetPos.MinX;
            MaxX = SetPos.MaxX;
            MinY = SetPos.MinY;
            MaxY = SetPos.MaxY;
            for (i = MinX; i < MaxX; i++)
            {
                for (j = MinY; j < MaxY; j++)
                {
                    fx = (i) * IdxX;
                    fy = (j) * IdxY;
                    ixpos = (int)fx;
                    iypos = (int)fy;
                    if (ixpos >= orgx)
                    { ixpos = orgx - 1; }
                    else if (ixpos < 0)
                    { ixpos = 0; }
                    if (iypos >= orgy)
                    { iypos = orgy - 1; }
                    else if (iypos < 0)
                    { iypos = 0; }

                    // dPos holds A, R, G and B, and WP holds the total weight for this pixel.
                    dPos = new double[4];
                    dPos[0] = dPos[1] = dPos[2] = dPos[3] = 0;
                    WP = 0.0;
                    // Tap radius in source pixels: the window of LanIdx output pixels, scaled by
                    // IdxX and rounded up. For Lanczos3 at half size, IdxX = 2 gives (int)6.99 =
                    // 6, so 13 columns; at double size, IdxX = 0.5 gives (int)2.49 = 2.
                    Wt = (int)(LanIdx * IdxX + 0.99);
                    for (k = -Wt; k <= Wt; k++)
                    {
                        ItemP = 0.0;
                        ix = ixpos + k;
                        // Distance from the sample point, converted to output pixels. Taps at
                        // LanIdx or farther get no weight.
                        Wx = System.Math.Abs(ix - fx) / IdxX;

                        // Taps outside the image are mirrored to the other side of the center
                        // pixel, and held at the edge where the image is too small for that; Wx
                        // still uses the unmirrored distance, so the weight stays as computed.
                        if (ix < 0 || ix >= orgx)
                        {//画像の外周部分の処理
                            ix = System.Math.Min(System.Math.Max(ixpos - k, 0), orgx - 1);
                        }
                        // At distance 0 the sin(x)/x term would be 0/0, so the center weight is
                        // set to 1 directly.
                        if (Wx == 0)
                        {
                            ItemP = 1.0;
                        }
                        else if (Wx < LanIdx)
                        {
                            // The windowed sinc is negative for d between 1 and 2, so the weighted
                            // sums can leave the range 0 to 255.
                            dt1 = Wx * System.Math.PI;
                            ItemP = System.Math.Sin(dt1) * System.Math.Sin(dt1 / LanIdx) / (dt1 * (dt1 / LanIdx));
                        }
                        else
                        {
                            continue;
                        }
                        // Vertical radius, computed the same way from IdxY.
                        Wty = (int)(LanIdx * IdxY + 0.99);
                        // Wy is a double, but it only takes whole offsets from -Wty to Wty.
                        for (Wy = -Wty; Wy <= Wty; Wy++)
                        {
                            ItemY = ItemP;
                            iy = iypos + (int)Wy;
                            // Rows outside the image are mirrored around the center row and
                            // clamped, as the columns are.
                            if(iy<0 || iy >= orgy){
                                iy = System.Math.Min(System.Math.Max(iypos - (int)Wy, 0), orgy - 1);
                            }

                            // Unlike the columns, the vertical distance is measured from the row
                            // actually read, after any mirroring.
                            ypos = System.Math.Abs(iy - fy) / IdxY;
                            // At distance 0 the vertical weight is 1, so ItemY keeps the
                            // horizontal weight.
                            if (ypos == 0)
                            {
                            }
                            else if (ypos < LanIdx)
                            {
                                dt2 = ypos * System.Math.PI;
                                ItemY = ItemY * System.Math.Sin(dt2) * System.Math.Sin(dt2 / LanIdx) / (dt2 * (dt2 / LanIdx));
                            }
                            else
                            {
                                continue;
                            }
                            SetCol = ImagCol[ix, iy];
                            if (AlphaFlg == 1)
                            {
                                // Transparent pixels are weighted as in SetBitInfAreaAverage. If
                                // the integer (R + G + B) / 150 is below 1, the pixel turns gray
                                // at full weight; otherwise its weight is divided by that value.
                                dItem = 1;
                                if (SetCol.A == 0)
                                {
                                    dItem = (SetCol.R + SetCol.G + SetCol.B) / 150;
                                    if (dItem < 1) { SetCol = Color.FromArgb(0, 84, 84, 84); dItem = 1; }
                                }
                                ItemY = ItemY / dItem;
                                dPos[1] += (SetCol.R * ItemY);
                                dPos[2] += (SetCol.G * ItemY);
                                dPos[3] += (SetCol.B * ItemY);
                                dPos[0] += (SetCol.A * ItemY);
                            }
                            else
                            {
                                dPos[1] += (SetCol.R * ItemY);
                                dPos[2] += (SetCol.G * ItemY);
                                dPos[3] += (SetCol.B * ItemY);
                            }
                            // WP sums the weights actually used, including the divided ones, so
                            // the division below gives a weighted mean.
                            WP += ItemY;
                        }
                    }
                        // Dividing by the total weight normalizes the kernel, and the overshoot
                        // from the negative lobes is then clamped. If WP is 0, the channels stay
                        // 0.
                        if (WP != 0)
                        {
                            for (k = 0; k < 4; k++)
                            {
                                dPos[k] = dPos[k] / WP;
                                if (dPos[k] > 255)
                                { dPos[k] = 255; }
                                else if (dPos[k] < 0)
                                { dPos[k] = 0; }
                            }
                        }
                        // dPos[0] is alpha here, matching FromArgb's order. Without alpha, only R,
                        // G and B are used and the pixel is opaque.
                        if (AlphaFlg == 1)
                        {
                            WriteImageInf(i, j, Color.FromArgb((int)dPos[0], (int)dPos[1], (int)dPos[2], (int)dPos[3]));
                        }
                        else
                        {
                            WriteImageInf(i, j, Color.FromArgb((int)dPos[1], (int)dPos[2], (int)dPos[3]));

                        }
                    }
            }

        }
        //画像書き込み
        private int WriteImageInf(int xpos, int ypos, Color setcolor)
        {
            // Writes one output pixel, re-encoding it to sRGB first when g_light is 1. It returns
            // -1 if SetPixel throws; the workers do not read the result.
            int retcode = 0;
            double R, G, B;
            Color setcolor2 = setcolor;
            // This is the inverse of the decoding in LoadImageFile. 55 gives 55 / 255 ≈ 0.2157,
            // and 1.055 · 0.2157^(1/2.4) - 0.055 ≈ 0.5018, which is stored as (int)127.95 = 127.
            if(g_light == 1){//明るさを調整する
                R = setcolor.R/255.0; 
                G = setcolor.G/255.0; 
                B = setcolor.B/255.0; 
            // 赤、緑、青の配列
                if ( R <= 0.0031308 ) { R = R * 12.92;}
                else{ R = 1.055 * Math.Pow( R, 1.0/2.4 ) - 0.055; }
                if ( G <= 0.0031308 ) { G = G * 12.92;}
                else{ G = 1.055 * Math.Pow( G, 1.0/2.4 ) - 0.055; }
                if ( B <= 0.0031308 ) { B = B * 12.92;}
                else{ B = 1.055 * Math.Pow( B, 1.0/2.4 ) - 0.055; }
                if(B>1){B = 1;}else if(B<0){B=0;}
                if(G>1){G = 1;}else if(G<0){G=0;}
                if(R>1){R = 1;}else if(R<0){R=0;}
                setcolor2 = Color.FromArgb(
                    setcolor.A,
                    (int)(R * 255.0),
                    (int)(G * 255.0),
                    (int)(B * 255.0));
            }
            // Each SetPixel runs under the lock, so the workers contend here once per pixel while
            // the filtering math above runs in parallel.
            lock (this.syncObject){
                try{
                    this.NewBitmap.SetPixel(xpos, ypos, setcolor2);
                    retcode=0;
                }catch{
                    retcode=-1;
                }
            }
            return retcode;
        }
        //CPUのコア数取得
        private int SetCoreNum(){
            // Reads the logical processor count from kernel32's GetSystemInfo. A zero count, or
            // any exception from the call, such as kernel32 failing to load, falls back to 1.
            try{
                SYSTEM_INFO SysInfo = default(SYSTEM_INFO);
                GetSystemInfo(ref SysInfo);
                this.CoreNum = (int)SysInfo.dwNumberOfProcessors;
                if(this.CoreNum <= 0){
                    this.CoreNum=1;
                }
            }catch{
                this.CoreNum = 1;
            }
            // Two threads per processor: 4 processors give 8 bands in ActChgSize. The return value
            // is always 0.
            this.CoreNum = this.CoreNum * 2;
            return 0;
        }
    }
}
