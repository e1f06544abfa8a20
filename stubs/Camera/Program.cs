// Stands in for a video stream / camera server: serves http://127.0.0.1:<port>/frame.jpg (port 8080
// unless given as the first argument), a 640x360 JPEG frame drawn on each request with the current
// time and a frame counter. Under Mono, System.Drawing needs libgdiplus.
//
// Usage: mono Camera.exe [port]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace Camera
{
    class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8080";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Camera at http://127.0.0.1:" + port + "/frame.jpg");
            Console.Out.Flush();
            int frame = 0;
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                HttpListenerResponse resp = ctx.Response;
                if (ctx.Request.Url.AbsolutePath != "/frame.jpg")
                {
                    resp.StatusCode = 404;
                    resp.Close();
                    continue;
                }
                frame++;
                byte[] jpeg = Draw(frame);
                resp.ContentType = "image/jpeg";
                resp.ContentLength64 = jpeg.Length;
                resp.Headers["Cache-Control"] = "no-cache";
                resp.OutputStream.Write(jpeg, 0, jpeg.Length);
                resp.Close();
            }
        }

        static byte[] Draw(int frame)
        {
            using (Bitmap bmp = new Bitmap(640, 360))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font big = new Font(FontFamily.GenericSansSerif, 40, FontStyle.Bold))
            using (Font small = new Font(FontFamily.GenericSansSerif, 20))
            {
                g.Clear(Color.FromArgb(20, 30, 50));
                // a bar that moves with the frame number, so successive frames differ visibly
                g.FillRectangle(Brushes.DarkOrange, (frame * 16) % 640, 300, 40, 20);
                g.DrawString(DateTime.Now.ToString("HH:mm:ss.fff"), big, Brushes.White, 40, 100);
                g.DrawString("frame " + frame, small, Brushes.LightGray, 40, 180);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
    }
}
