/*
 * Checks that ColorAdd saturates and how much light a Round adds, starting from opaque black
 * images.
 */
using System.Drawing;
using Xunit;

namespace BitMap.NF.Tests
{
    public class DrawTests
    {
        /// <summary>
        /// Fills every pixel, so each test starts from known zeroes.
        /// </summary>
        static Bitmap Black(int w, int h)
        {
            Bitmap img = new Bitmap(w, h);
            for (int x = 0; x < w; x++)
                for (int y = 0; y < h; y++)
                    img.SetPixel(x, y, Color.FromArgb(255, 0, 0, 0));
            return img;
        }

        [Fact]
        public void ColorAddAddsOntoPixelAndStopsAt255()
        {
            Bitmap img = Black(1, 1);
            Geo.ColorAdd(img, 0, 0, 100, 50, 0);
            // The second call brings R to 120, while G and B stop at 255.
            Geo.ColorAdd(img, 0, 0, 20, 800, 675000);
            Color c = img.GetPixel(0, 0);
            Assert.Equal(new[] { 255, 120, 255, 255 }, new int[] { c.A, c.R, c.G, c.B });
        }

        [Fact]
        public void RoundIsFullInsideRadiusAndFallsOffAsROverDistance()
        {
            Bitmap img = Black(1024, 1024);
            // The expected values equal the colour times 2 times min(1, 100/distance). Inside, at
            // distance 50, that is 400,200,80 with R capped. At distance 400, a quarter of it
            // gives 100,50,20.
            new Round(0, 0, 100, 200, 100, 40, 2).Add(img);
            Color inside = img.GetPixel(30, 40);
            Color far = img.GetPixel(400, 0);
            Assert.Equal(new[] { 255, 200, 80 }, new int[] { inside.R, inside.G, inside.B });
            Assert.Equal(new[] { 100, 50, 20 }, new int[] { far.R, far.G, far.B });
            //亮度系数大时不溢出
            new Round(0, 0, 100, 0, 0, 255, 200).Add(img);
            // Blue at distance 400 would reach 255*200/4 without the cap.
            Assert.Equal(255, img.GetPixel(400, 0).B);
        }
    }
}
