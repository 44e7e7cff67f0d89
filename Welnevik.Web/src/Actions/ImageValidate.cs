using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Welnevik.Web.Services;

namespace Welnevik.Web.Actions
{
    /// <summary>
    /// 验证码. Requested as an action ("/ImageValidate.xml") it draws a random code as a PNG image and keeps the code
    /// in the session; bound as an action's property it takes the typed Code, and Check() compares the two.
    /// </summary>
    [ActionMapper]
    public class ImageValidate : Action
    {
        const string SESSION_KEY = "__WELNEVIK_IMAGEVALIDATE";

        string mCode;

        /// <summary>
        /// 输入的验证码
        /// </summary>
        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        /// <summary>
        /// Throws when the typed code is not the one of the image last drawn for this session.
        /// </summary>
        public void Check()
        {
            string code = (string)MVCContext.Current.Http.Session[SESSION_KEY];
            if (code == null || code != Code)
                throw new WelnevikWebException("验证码不正确!");
        }

        protected override void OnExecute()
        {
            string code = new Random().Next(10000).ToString("0000");
            MVCContext.Current.Http.Session[SESSION_KEY] = code;
            using (Bitmap image = new Bitmap(code.Length * 16, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericMonospace, 14))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.White);
                // One digit a cell of 16 pixels.
                for (int i = 0; i < code.Length; i++)
                    g.DrawString(code[i].ToString(), font, Brushes.Black, i * 16, 2);
                image.Save(stream, ImageFormat.Png);
                HttpResponse response = MVCContext.Current.Http.Response;
                response.Clear();
                response.ContentType = "image/png";
                response.BinaryWrite(stream.ToArray());
                response.End();
            }
        }
    }
}
