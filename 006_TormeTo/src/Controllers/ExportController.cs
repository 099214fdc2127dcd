/*
 * Maps a System.Drawing image's raw format to a file extension, a MIME content type and the
 * matching ImageFormat. It sits beside a Web API controller that keeps an account service and a
 * composite service received through its constructor.
 */
using System;
using System.Web;
using System.Web.Http;
using TormeTo.Models;

using TormeTo.Services.CompositeService;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Concurrent;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Both services are injected once in the constructor and held in read-only fields for the
    /// controller's lifetime.
    /// </summary>
    public class ExportController : ApiController
    {
        private readonly IAccountService accountService;
        private readonly IFFCompositeService ffCompositeService;

        public ExportController(IAccountService accountService, IFFCompositeService ffCompositeService)
        {
            this.accountService = accountService;
            this.ffCompositeService = ffCompositeService;
        }



    }

    public class ImageClass
    {
        public string extension = "";
        public ImageFormat imageFormat;
        public string contentType = "";

        /// <summary>
        /// Each check compares RawFormat by Equals against one known format, and since the formats
        /// differ, at most one branch sets the fields. An unlisted format, such as an icon, leaves
        /// extension and contentType empty and imageFormat null.
        /// </summary>
        public ImageClass(Image image)
        {
            if (image.RawFormat.Equals(ImageFormat.Jpeg))
            {
                extension = ".jpg";
                contentType = @"image/jpeg";
                imageFormat = ImageFormat.Jpeg;
            }
            if (image.RawFormat.Equals(ImageFormat.Bmp))
            {
                extension = ".bmp";
                contentType = @"image/bmp";
                imageFormat = ImageFormat.Bmp;
            }
            if (image.RawFormat.Equals(ImageFormat.Png))
            {
                extension = ".png";
                contentType = @"image/png";
                imageFormat = ImageFormat.Png;
            }
            if (image.RawFormat.Equals(ImageFormat.Gif))
            {
                extension = ".gif";
                contentType = @"image/gif";
                imageFormat = ImageFormat.Gif;
            }
            // An in-memory bitmap gets the .bmp extension and bmp content type, but imageFormat
            // stays MemoryBmp rather than Bmp.
            if (image.RawFormat.Equals(ImageFormat.MemoryBmp))
            {
                extension = ".bmp";
                contentType = @"image/bmp";
                imageFormat = ImageFormat.MemoryBmp;
            }
            if (image.RawFormat.Equals(ImageFormat.Tiff))
            {
                extension = ".tif";
                contentType = @"image/tiff";
                imageFormat = ImageFormat.Tiff;
            }
        }
    }
}
