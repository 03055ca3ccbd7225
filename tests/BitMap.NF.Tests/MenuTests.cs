/*
 * Runs the built program under mono in a fresh temp directory, feeding it scripted stdin answers.
 * It then checks the exit code, the timing line and the saved lux.bmp.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace BitMap.NF.Tests
{
    //菜单：像用户一样运行程序
    public class MenuTests
    {
        static Bitmap Run(string answers, bool noDesktop = false)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            //桌面路径被目录占用，保存到桌面失败
            if (noDesktop)
                Directory.CreateDirectory(Path.Combine(dir, @"C:\Users\demo-user\Desktop\lux.bmp"));
            // Quotes keep a path with spaces as one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\"")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(answers);
                // Closing stdin lets the program see end of input instead of waiting past the
                // scripted answers.
                p.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full output pipe from stalling the
                // child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                Assert.Contains("生成耗时", output);
            }
            // Copies the image so the returned Bitmap does not hold the file open.
            using (Bitmap saved = new Bitmap(Path.Combine(dir, "lux.bmp")))
                return new Bitmap(saved);
        }

        [Fact]
        public void ManualCirclesAddUpInLuxBmp()
        {
            // The two circles' colours, 100,50,0 and 20,20,20, sum to 120,70,20 at the origin.
            Bitmap img = Run("1\n2\n0\n0\n10\n1\n100\n50\n0\n3\n4\n10\n1\n20\n20\n20\n\n");
            Color c = img.GetPixel(0, 0);
            Assert.Equal(new[] { 120, 70, 20 }, new int[] { c.R, c.G, c.B });
        }

        [Fact]
        public void CircleCountIsKeptBetweenOneAndTen()
        {
            // A count of 0 still yields one circle.
            Color one = Run("1\n0\n0\n0\n10\n1\n100\n50\n0\n\n").GetPixel(0, 0);
            Assert.Equal(new[] { 100, 50, 0 }, new int[] { one.R, one.G, one.B });
            // A count of 11 is kept to 10, and ten circles of 10,20,0 give 100,200,0.
            string ten = "1\n11\n";
            for (int i = 0; i < 10; i++)
                ten += "0\n0\n10\n1\n10\n20\n0\n";
            Color c = Run(ten + "\n").GetPixel(0, 0);
            Assert.Equal(new[] { 100, 200, 0 }, new int[] { c.R, c.G, c.B });
        }

        [Fact]
        public void OtherAnswerAndMissingDesktopStillWriteLuxBmp()
        {
            // Answer 3 with a blocked desktop path must still exit cleanly and save lux.bmp.
            Bitmap img = Run("3\n\n", true);
            Assert.Equal(new Size(1024, 1024), img.Size);
        }

        [Fact]
        public void RandomCircleWritesLuxBmp()
        {
            Bitmap img = Run("2\n\n");
            Assert.Equal(new Size(1024, 1024), img.Size);
        }
    }
}
