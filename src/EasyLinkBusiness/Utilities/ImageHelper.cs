using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using System.Drawing.Drawing2D;

namespace EasyLinkBusiness.Utilities
{
    public class ImageHelper
    {

        public ImageHelper()
        { }

        public byte[] ResizeImage(byte[] imgByteArray, int maxHeight, int maxWidth)
        {

            using (MemoryStream ms = new MemoryStream(imgByteArray))
            {

                using System.Drawing.Bitmap sourceImg = new System.Drawing.Bitmap(ms);
                ms.Close();

                decimal width = new decimal(sourceImg.Width);
                decimal height = new decimal(sourceImg.Height);
                decimal imgRatio = decimal.Divide(height, width);
                decimal ratio;

                decimal HResizeRatio;
                if (decimal.Compare(height, new decimal(maxHeight + 1)) < 0)
                    HResizeRatio = decimal.One;
                else
                    HResizeRatio = decimal.Divide(new decimal(maxHeight), height);

                decimal VResizeRatio;
                if (decimal.Compare(width, new decimal(maxWidth + 1)) < 0)
                    VResizeRatio = decimal.One;
                else
                    VResizeRatio = decimal.Divide(new decimal(maxWidth), width);


                if (decimal.Compare(VResizeRatio, HResizeRatio) < 0)
                    ratio = VResizeRatio;
                else
                    ratio = HResizeRatio;

                sourceImg.RotateFlip(RotateFlipType.Rotate180FlipX);
                sourceImg.RotateFlip(RotateFlipType.Rotate180FlipX);

                System.Drawing.Imaging.PixelFormat oldPixelFormat = (sourceImg.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format24bppRgb : sourceImg.PixelFormat;
                using Bitmap newImage = new Bitmap(Convert.ToInt32(decimal.Multiply(new decimal(sourceImg.Width), ratio)), Convert.ToInt32(decimal.Multiply(new decimal(sourceImg.Height), ratio)), oldPixelFormat);
                using (Graphics grPhoto = Graphics.FromImage(newImage))
                {
                    grPhoto.SmoothingMode = SmoothingMode.AntiAlias;
                    grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    grPhoto.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    grPhoto.DrawImage(sourceImg, 0, 0, newImage.Width, newImage.Height);

                    using (MemoryStream outms = new MemoryStream())
                    {
                        newImage.Save(outms, ImageFormat.Jpeg);

                        imgByteArray = outms.ToArray();
                        outms.Close();

                        return imgByteArray;
                    }

                }

            }


        }

        protected internal static byte[] ConvertImageBinaryToJPG(byte[] imageBinary)
        {
            //create stream object from bytes
            if (ReferenceEquals(imageBinary, null) || imageBinary.Length == 0)
                return imageBinary;

            using (MemoryStream ms = new MemoryStream(imageBinary))
            {
                using (Image image = Image.FromStream(ms))
                {

                    if (ImageFormat.Jpeg.Equals(image.RawFormat))
                        return imageBinary;

                    using (MemoryStream jpginms = new MemoryStream())
                    {
                        image.Save(jpginms, ImageFormat.Jpeg);

                        return jpginms.ToArray();
                    }


                }
            }
        }






    }

}
