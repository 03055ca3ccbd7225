/*
 * Renders glowing shapes into a 1024 by 1024 bitmap and saves it. Main reads either up to ten
 * circles typed at the console or one random circle, and fills the image with opaque black. It
 * then calls each Round.Add and one fixed Line.Add in turn, so every shape draws onto the same
 * image after the ones before it. Both shape classes work out a brightness factor for each pixel
 * and pass scaled colour values to Geo.ColorAdd. The image is saved twice, and the time spent
 * drawing and saving is printed.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace BitMap.NF
{
    public class Program
    {
        private static void Main(string[] args)
        {
            int loop = 0;
            int x, y, r;
            int light; //亮度系数
            int count = 1; //计数器
            //光源三原色
            int R, G, B;

            Round[] rounds = new Round[10];

            Console.WriteLine("1.手动设定\n2.随机生成一个圆");
            // Any answer other than 1 or 2 leaves loop at 0, so only the line is drawn.
            short select = Convert.ToInt16(Console.ReadLine());
            if (select == 2)
            {
                Random rand = new Random();
                // Random.Next excludes its upper bound, so the centre falls in 0 to 1023, the
                // radius in 6 to 511, each channel in 0 to 255 and the brightness factor in 1 to
                // 4.
                x = rand.Next(0, 1024);
                y = rand.Next(0, 1024);
                r = rand.Next(6, 512);
                R = rand.Next(0, 256);
                G = rand.Next(0, 256);
                B = rand.Next(0, 256);
                light = rand.Next(1, 5);
                loop = 1;
                rounds[0] = new Round(x, y, r, R, G, B, light);
            }
            if (select == 1)
            {
                Console.WriteLine("圆的总数（1~10）");
                // The count is kept between 1 and 10: the array has ten slots, and one circle is
                // always read because the break is checked after storing.
                loop = Math.Max(1, Math.Min(rounds.Length, Convert.ToInt16(Console.ReadLine())));
                // count starts at 1 and fills rounds[count - 1], so with loop = 3 the slots 0, 1
                // and 2 are written and the break fires when count reaches 3. Convert.ToInt16
                // throws on any input that is not a number, which ends the program.
                while (true)
                {
                    Console.WriteLine("第" + count + "个圆心x坐标：（0~1023）");
                    x = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个圆心y坐标：（0~1023）");
                    y = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个半径：");
                    r = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个亮度系数：");
                    light = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个光源 R：（0~255）");
                    R = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个光源 G：（0~255）");
                    G = Convert.ToInt16(Console.ReadLine());
                    Console.WriteLine("第" + count + "个光源 B：（0~255）");
                    B = Convert.ToInt16(Console.ReadLine());
                    rounds[count - 1] = new Round(x, y, r, R, G, B, light);
                    if (count >= loop) break;
                    count++;
                }
            }
            Bitmap img = new Bitmap(1024, 1024);

            // Every pixel is set to opaque black before any shape is drawn. This fill runs before
            // the stopwatch starts, so its time is not in the printed figure.
            for (int h = 0; h < 1024; h++)
            {
                for (int v = 0; v < 1024; v++)
                {
                    img.SetPixel(h, v, Color.FromArgb(255, 0, 0, 0));
                }
            }
            Console.WriteLine("正在生成\n");
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // Only the first loop entries of rounds were filled, and loop stays between 0 and 10.
            for (int i = 0; i < loop; i++)
                rounds[i].Add(img);
            // A white segment from (256, 256) to (256, 900) with factor 2, drawn after all
            // circles.
            Line line = new Line(256, 256, 256, 900, 255, 255, 255, 2);
            line.Add(img);

            //桌面不存在时仍保存到工作目录
            try
            {
                img.Save(@"C:\Users\demo-user\Desktop\lux.bmp");
            }
            catch (Exception e)
            {
                Console.WriteLine("无法保存到桌面：" + e.Message);
            }
            // This second save runs whether or not the desktop save failed.
            img.Save("lux.bmp");

            stopWatch.Stop();
            Console.WriteLine("生成耗时：" + stopWatch.ElapsedMilliseconds + "ms");
            Console.ReadKey();
        }

        
    }
    //圆
    public class Round
    {
        /// <summary>
        /// Centre and radius of the circle; R, G, B and k hold the light colour and the brightness
        /// factor that scale each pixel's share.
        /// </summary>
        public int x;
        public int y;
        public int r;
        readonly int R;
        readonly int G;
        readonly int B;
        readonly int k;
        public Round(int x, int y, int r, int R, int G, int B, int k)
        {
            this.x = x;
            this.y = y;
            this.r = r;
            this.R = R;
            this.G = G;
            this.B = B;
            this.k = k;
        }
        public void Add(Bitmap img)
        {
            // The loop variables shadow the x and y fields, so the centre is read through this.x
            // and this.y.
            for (int x = 0; x < 1024; x++)
            {
                for (int y = 0; y < 1024; y++)
                {
                    double distance = Geo.D(x, y, this.x, this.y);
                    double L;
                    // Inside the radius L is 1; outside it falls as r / distance. With r = 100, a
                    // pixel 200 away gets 0.5, and with k = 2 and R = 200 it adds 200 to red.
                    // Convert.ToInt32 rounds each product to the nearest integer.
                    if (distance < this.r)
                        L = 1;
                    else
                        L = 1.0 * this.r / distance;
                    Geo.ColorAdd(img, x, y,
                        Convert.ToInt32(k * L * R),
                        Convert.ToInt32(k * L * G),
                        Convert.ToInt32(k * L * B));
                }
            }
        }
    }
    //线段
    public class Line
    {
        /// <summary>
        /// End points, brightness factor and colour of the segment; Add reads only the end points'
        /// separation, not where they sit.
        /// </summary>
        int x1;
        int y1;
        int x2;
        int y2;
        int k;
        int R; int G; int B;
        public Line(int x1, int y1, int x2, int y2, int r,int g,int b, int k)
        {
            this.x1 = x1; this.y1 = y1; this.x2 = x2; this.y2 = y2; R = r; G = g; B = b; this.k = k;
        }
        public void Add(Bitmap img)
        {
            for (int x = 0; x < 1024; x++)
            {
                for (int y = 0; y < 1024; y++)
                {
                    // length comes only from the end points, so every pixel gets the same value.
                    double length = Geo.D(x1, y1, x2, y2);
                    double L;
                    // With s the root of (x + length)² + y², L is the absolute value of log10(s +
                    // x + length) divided by log10(s + x − length), so it depends only on the
                    // pixel's x and y and on the length.
                    L = Math.Abs(Math.Log10(Math.Sqrt(Math.Pow((x + length), 2) + Math.Pow(y, 2)) + x + length)/Math.Log10(Math.Sqrt(Math.Pow((x + length), 2) + Math.Pow(y, 2)) + x - length));
                    Geo.ColorAdd(img, x, y,
                        Convert.ToInt32(k * L * R),
                        Convert.ToInt32(k * L * G),
                        Convert.ToInt32(k * L * B));
                }
            }
        }
    }
}
