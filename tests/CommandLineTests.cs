/*
 * Each test runs the program through its real entry point with command-line arguments and captures
 * what it prints, working on bitmaps drawn pixel by pixel into a temporary folder. The constructor
 * creates that folder and Dispose deletes it; xUnit builds a new instance for each test, so every
 * test gets a fresh folder. MakeImage writes the inputs, Run executes the program and Load reads
 * the results back without holding the file open. The tests check output sizes, kept formats, how
 * the resampling modes differ, averaging in linear light, output naming, usage text, error
 * reporting and alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace syukusyonano.Tests
{
    // Runs the program as its users do: through its entry point, on images made in a temporary folder.
    public class CommandLineTests : IDisposable
    {
        public static readonly Color White = Color.FromArgb(255, 255, 255);
        public static readonly Color Black = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// The random name is fixed once per instance, so MakeImage, Convert and Dispose all work
        /// in the same folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public CommandLineTests()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            // Deleting recursively also removes every output the program wrote beside the inputs.
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// The encoder comes from format, not from the name's extension, so "in.img" can hold a
        /// PNG. It defaults to a 24-bit BMP, and the full path is returned for use as /PATH.
        /// </summary>
        public string MakeImage(string name, int width, int height, Func<int, int, Color> colour,
                                PixelFormat pixelFormat = PixelFormat.Format24bppRgb, ImageFormat format = null)
        {
            string path = Path.Combine(Dir, name);
            using (Bitmap bitmap = new Bitmap(width, height, pixelFormat))
            {
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        bitmap.SetPixel(x, y, colour(x, y));
                bitmap.Save(path, format ?? ImageFormat.Bmp);
            }
            return path;
        }

        /// <summary>
        /// GDI+ keeps a file locked while a Bitmap loaded from it is alive, so the pixels are
        /// copied and the file released before Dispose deletes the folder.
        /// </summary>
        public static Bitmap Load(string path)
        {
            using (Bitmap file = new Bitmap(path))
                return new Bitmap(file);
        }

        /// <summary>
        /// Console.Out is swapped for a StringWriter so the program's messages can be returned, and
        /// it is restored in finally even when the entry point throws.
        /// </summary>
        public static string Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The args array is wrapped in an object[] because Main takes it as its single
                // parameter.
                typeof(InitDlg.Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // Converts a flat 33x20 image with the given options and returns the result.
        private Bitmap Convert(Func<int, int, Color> colour, params string[] options)
        {
            // The fixed 33x20 size makes 50% come out as 17x10, since 16.5 rounds up to 17.
            string input = MakeImage("in.bmp", 33, 20, colour);
            string output = Path.Combine(Dir, "out.bmp");
            Run(new[] { "/PATH", input, "/TO", output }.Concat(options).ToArray());
            return Load(output);
        }

        /// <summary>
        /// Expected sizes are traced from 33x20: 50% gives 16.5, rounded to 17, by 10; 200% gives
        /// 66 by 40. The ±2 tolerance on the centre colour leaves room for JPEG loss.
        /// </summary>
        [Theory]
        [InlineData("Bmp", 50, 17, 10)]
        [InlineData("Png", 200, 66, 40)]
        [InlineData("Jpeg", 50, 17, 10)]
        [InlineData("Tiff", 200, 66, 40)]
        public void ScaleRoundsTheSizeAndKeepsAFlatColourInTheInputsFormat(string formatName, int scale, int width, int height)
        {
            // Looks up the static ImageFormat property by name; for example "Png" gives
            // ImageFormat.Png.
            ImageFormat format = (ImageFormat)typeof(ImageFormat).GetProperty(formatName).GetValue(null);
            string input = MakeImage("in.img", 33, 20, (x, y) => Color.FromArgb(40, 160, 220), format: format);
            string output = Path.Combine(Dir, "out.img");

            Run("/PATH", input, "/TO", output, "/SCALE", scale.ToString());

            // The GUIDs are compared because the ".img" name says nothing about the format, so a
            // match shows the output used the input's encoding.
            using (Image saved = Image.FromFile(output))
                Assert.Equal(format.Guid, saved.RawFormat.Guid);
            using (Bitmap result = Load(output))
            {
                Assert.Equal(new Size(width, height), result.Size);
                Color centre = result.GetPixel(width / 2, height / 2);
                Assert.InRange(centre.R, 38, 42);
                Assert.InRange(centre.G, 158, 162);
                Assert.InRange(centre.B, 218, 222);
            }
        }

        [Fact]
        public void SizeTakesTheHeightFirst()
        {
            // "/SIZE 15 20" yields 20 wide by 15 high, so the first number is the height.
            using (Bitmap result = Convert((x, y) => White, "/SIZE", "15", "20"))
                Assert.Equal(new Size(20, 15), result.Size);
        }

        [Fact]
        public void Mode2IsBicubicWithItsBlackBorderAndMode3IsBilinearWithItsLastRowUntouched()
        {
            // Height 20 and width 33 keep the input's size, so any difference from the all-white
            // input comes from each mode's handling of the edges: bicubic leaves a black corner,
            // and bilinear leaves its bottom row (y=19) with zero red.
            using (Bitmap bicubic = Convert((x, y) => White, "/SIZE", "20", "33", "/MODE", "2"))
            {
                Assert.Equal(Black.ToArgb(), bicubic.GetPixel(0, 0).ToArgb());
                Assert.Equal(White.ToArgb(), bicubic.GetPixel(16, 10).ToArgb());
            }
            using (Bitmap bilinear = Convert((x, y) => White, "/SIZE", "20", "33", "/MODE", "3"))
            {
                Assert.Equal(White.ToArgb(), bilinear.GetPixel(0, 0).ToArgb());
                Assert.Equal(0, bilinear.GetPixel(16, 19).R);
            }
        }

        [Fact]
        public void Mode1Lanczos3ReachesAnEdgeThatMode5Lanczos2DoesNot()
        {
            // At 50% the output pixel 8 samples source x=16; the white edge starts at x=20, 4 source
            // pixels (a weight distance of 2) away: inside Lanczos3's window, outside Lanczos2's.
            Func<int, int, Color> edge = (x, y) => x < 20 ? Black : White;
            using (Bitmap lanczos3 = Convert(edge, "/SCALE", "50", "/MODE", "1"))
                Assert.True(lanczos3.GetPixel(8, 5).R > 0);
            using (Bitmap lanczos2 = Convert(edge, "/SCALE", "50", "/MODE", "5"))
                Assert.Equal(0, lanczos2.GetPixel(8, 5).R);

            // A 2x2 image is narrower than the window, so the mirrored taps are held inside it.
            string tiny = MakeImage("tiny.bmp", 2, 2, (x, y) => White);
            string output = Path.Combine(Dir, "tiny_out.bmp");
            Run("/PATH", tiny, "/TO", output, "/SCALE", "50", "/MODE", "1");
            using (Bitmap result = Load(output))
                Assert.InRange(result.GetPixel(0, 0).R, 254, 255);
        }

        [Fact]
        public void Mode6DropsTheThinSliverThatMode4AveragesAndBothStayOpaqueWithoutAlpha()
        {
            // 9 px to 4 px: output pixel 0 covers x=0..2.25, so the white line at x=2 weighs 0.25.
            string input = MakeImage("line.png", 9, 9, (x, y) => x == 2 ? White : Black, format: ImageFormat.Png);
            string area = Path.Combine(Dir, "area.png");
            string sharp = Path.Combine(Dir, "sharp.png");

            Run("/PATH", input, "/TO", area, "/SIZE", "9", "4", "/MODE", "4");
            Run("/PATH", input, "/TO", sharp, "/SIZE", "9", "4", "/MODE", "6");

            using (Bitmap result = Load(area))
            {
                // Output pixel 0 spans 2.25 source pixels and the white column covers 0.25 of
                // them, so 255 × 0.25 / 2.25 ≈ 28.3, hence 27..29. The height stays 9, so rows are
                // not mixed.
                Assert.InRange(result.GetPixel(0, 4).R, 27, 29);
                Assert.Equal(255, result.GetPixel(0, 4).A);
            }
            using (Bitmap result = Load(sharp))
            {
                // Mode 6 drops the 0.25 sliver entirely, and both modes must still write full
                // opacity for an input with no alpha.
                Assert.Equal(0, result.GetPixel(0, 4).R);
                Assert.Equal(255, result.GetPixel(0, 4).A);
            }
        }

        [Fact]
        public void LightAveragesInLinearLightSoACheckerboardComesOutBrighter()
        {
            // At 50% each output pixel mixes about equal black and white, so a plain average lands
            // near 127. An average taken in linear light lands well above that, which the 40-level
            // margin tests.
            Func<int, int, Color> checkerboard = (x, y) => (x + y) % 2 == 0 ? White : Black;
            int plain, light;
            using (Bitmap result = Convert(checkerboard, "/SCALE", "50", "/MODE", "4"))
                plain = result.GetPixel(8, 5).R;
            using (Bitmap result = Convert(checkerboard, "/SCALE", "50", "/MODE", "4", "/LIGHT"))
                light = result.GetPixel(8, 5).R;

            Assert.InRange(plain, 120, 135);
            Assert.True(light > plain + 40);
        }

        [Fact]
        public void WithoutToTheOutputIsNumberedBesideTheInput()
        {
            string input = MakeImage("test.bmp", 10, 10, (x, y) => White);
            // The current directory belongs to the whole process, so it is restored in finally.
            // Meanwhile the relative "test.bmp" resolves against Dir.
            string current = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = Dir;
                Run("/PATH", "test.bmp", "/SIZE", "5", "5");
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
            // This second run uses a full path to the same input, and the asserts expect it to
            // take the next free number: 1_test.bmp from the first run, then 2_test.bmp.
            Run("/PATH", input, "/SIZE", "5", "5");

            Assert.True(File.Exists(Path.Combine(Dir, "1_test.bmp")));
            Assert.True(File.Exists(Path.Combine(Dir, "2_test.bmp")));
        }

        [Fact]
        public void OneArgumentPrintsTheUsage()
        {
            // /PATH with no value is the single argument that should print the usage lines,
            // including the list of modes.
            string output = Run("/PATH");

            Assert.Contains("/PATH  変換元画像パスを指定してください", output);
            Assert.Contains("=1:Lanczos3,=2:バイキュービック,=3:バイリニア", output);
        }

        [Fact]
        public void AnUnparsableNumberIsReportedAndNothingIsWritten()
        {
            string input = MakeImage("in.bmp", 10, 10, (x, y) => White);
            string output = Path.Combine(Dir, "out.bmp");

            // Equality with the whole output shows that the message is all that gets printed, and
            // the next assert shows the conversion stops before writing.
            Assert.Equal("入力引数が不正です", Run("/PATH", input, "/TO", output, "/SCALE", "abc"));
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void APngKeepsItsAlpha()
        {
            // The left half is fully transparent and the right half is red at alpha 128. At 50%
            // the result is 10x10: x=0 samples the clear half and x=9 the half-opaque one.
            string input = MakeImage("alpha.png", 20, 20, (x, y) => x < 10 ? Color.FromArgb(0, 0, 0, 0) : Color.FromArgb(128, 200, 0, 0),
                                     PixelFormat.Format32bppArgb, ImageFormat.Png);
            string output = Path.Combine(Dir, "out.png");

            Run("/PATH", input, "/TO", output, "/SCALE", "50");

            using (Bitmap result = Load(output))
            {
                Assert.Equal(0, result.GetPixel(0, 5).A);
                Assert.InRange(result.GetPixel(9, 5).A, 127, 129);
            }
        }
    }
}
