// Replacement for the outside imaging library (Atalasoft.Imaging.Codec.Pdf), which cannot be had here.
using System;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Atalasoft.Imaging.Codec.Pdf
{
    public enum PdfCompressionType
    {
        Jpeg
    }

    public enum PdfPageSizeMode
    {
        UsePageSize
    }

    /// <summary>A page of an image file, or every page when frame is -1.</summary>
    public class PdfImage
    {
        internal readonly string FileName;
        internal readonly int Frame;

        /// <summary>
        /// The compression argument is ignored in this stub: Save writes every page
        /// JPEG-compressed, whereas Atalasoft's PdfImage compresses its image as asked.
        /// </summary>
        public PdfImage(string fileName, int frame, PdfCompressionType compression)
        {
            FileName = fileName;
            Frame = frame;
        }
    }

    public class PdfImageCollection : Collection<PdfImage> { }

    public class PdfMetadata
    {
        private readonly string title, author, subject, keywords, creator, producer;
        private readonly DateTime created, modified;

        public PdfMetadata(string title, string author, string subject, string keywords, string creator, string producer, DateTime created, DateTime modified)
        {
            this.title = title;
            this.author = author;
            this.subject = subject;
            this.keywords = keywords;
            this.creator = creator;
            this.producer = producer;
            this.created = created;
            this.modified = modified;
        }

        internal void Apply(PdfDocumentInformation info)
        {
            info.Title = title;
            info.Author = author;
            info.Subject = subject;
            info.Keywords = keywords;
            info.Creator = creator;
            info.Elements.SetString("/Producer", producer);
            info.CreationDate = created;
            info.ModificationDate = modified;
        }
    }

    /// <summary>Writes one PDF page per image page, JPEG-compressed, each page the size of its image.</summary>
    public class PdfEncoder
    {
        public PdfEncoder()
        {
            JpegQuality = 80;
        }

        public int JpegQuality { get; set; }

        public PdfMetadata Metadata { get; set; }

        public PdfPageSizeMode SizeMode { get; set; }

        /// <summary>
        /// The progress argument is ignored here and no progress is reported, unlike Atalasoft's
        /// encoder, which reports progress to the handler it is given.
        /// </summary>
        public void Save(Stream stream, PdfImageCollection images, object progress)
        {
            ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)JpegQuality);
            using (PdfDocument document = new PdfDocument())
            {
                if (Metadata != null)
                    Metadata.Apply(document.Info);
                foreach (PdfImage image in images)
                {
                    int count = image.Frame < 0 ? new FileSystemImageSource(new[] { image.FileName }, true).TotalImages : 1;
                    for (int i = 0; i < count; i++)
                    {
                        using (AtalaImage page = new AtalaImage(image.FileName, image.Frame < 0 ? i : image.Frame))
                        using (MemoryStream data = new MemoryStream())
                        {
                            page.Bitmap.Save(data, jpeg, parameters);
                            data.Position = 0;
                            PdfPage pdfPage = document.AddPage();
                            pdfPage.Width = XUnit.FromPoint(page.Width * 72.0 / page.DpiX);
                            pdfPage.Height = XUnit.FromPoint(page.Height * 72.0 / page.DpiY);
                            using (XImage picture = XImage.FromStream(data))
                            using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                                graphics.DrawImage(picture, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                        }
                    }
                }
                document.Save(stream, false);
            }
        }
    }
}
