/*
 * Gives the distance between two pixels and adds colour onto a Bitmap pixel, keeping it opaque and
 * capping each channel.
 */
using System;
using System.Drawing;

namespace BitMap.NF
{
    //几何与颜色
    public static class Geo
    {
        //两点距离
        public static double D(int x1, int y1, int x2, int y2)
        {
            // Euclidean distance, so D(0,0,3,4) is 5.
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
        }
        //叠加颜色，每个通道最大 255
        public static void ColorAdd(Bitmap img, int x, int y, int R, int G, int B)
        {
            Color c = img.GetPixel(x, y);
            // Min caps only overflow above 255.
            img.SetPixel(x, y, Color.FromArgb(255,
                Math.Min(255, c.R + R),
                Math.Min(255, c.G + G),
                Math.Min(255, c.B + B)));
        }
    }
}
