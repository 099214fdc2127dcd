/*
 * Stages an uploaded product CSV and image zip into a per-company folder tree under magicMirror,
 * checks them against each other, streams selected files back as a zip, and emails a stored
 * health-check report. CheckProductImage places the CSV at the fixed CSV\Products.csv path and
 * moves PNGs into Images, which are the locations CheckProductCsvImage later reads. Results reach
 * the view only through ViewBag.ProductErrorMessage and ViewBag.Match, which are appended to with
 * += rather than replaced. Every path is built by joining magicMirror, MyHelper.CompanyName and
 * backslash-separated subfolder names.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using System.Collections.Generic;
using CsvHelper;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;
using System.IO.Compression;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Net.Http;
using Ionic.Zip;
using ZipFile = Ionic.Zip.ZipFile;
using System.Text.RegularExpressions;
using WinSCP;

namespace TormeTo.Controllers
{
    public partial class MagicMirrorController : Controller
    {
        /// <summary>
        /// Treats the first line as a header and returns the number of data rows. For example, a
        /// header plus 3 rows gives count 4 and returns 3. If Products.csv is absent, count stays 0
        /// and the result is -1.
        /// </summary>
        private int CheckProductCsvImage()
        {
            int count = 0;
            try
            {
                if (System.IO.File.Exists(magicMirror + MyHelper.CompanyName + "\\CSV\\Products.csv"))
                {
                    using (StreamReader r = new StreamReader(magicMirror + MyHelper.CompanyName + "\\CSV\\Products.csv"))
                    {
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            count++;
                            if (count > 1)
                            {
                                // Fields are split on every comma, with column 0 as the item code
                                // and column 2 as the image file name, so each data row needs at
                                // least three fields.
                                string[] list = line.Split(',');
                                string productsItemCode = list[0];
                                string productsImageFileName = list[2];
                                string productImagePath = magicMirror + MyHelper.CompanyName + "\\Images\\" + list[2];

                                // Each missing image adds its name plus " not exist." to the
                                // message, with no separator between entries.
                                if (!System.IO.File.Exists(productImagePath))
                                {
                                    //ERROR
                                    ViewBag.ProductErrorMessage += productsImageFileName + " not exist.";
                                }
                            }
                        }
                    }

                    // The check compares counts only: countImages counts every file in Images, of
                    // any extension. So 3 rows and 3 unrelated files still report a match.
                    int countCsv = count - 1;
                    DirectoryInfo dirInfo = new DirectoryInfo(magicMirror + MyHelper.CompanyName + "\\Images\\");
                    int countImages = dirInfo.GetFiles().Length;
                    MMBranch getCountry = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();
                    ProductInfoViewModel productInfo = new ProductInfoViewModel();
                    productInfo.countCSV = countCsv;
                    productInfo.countImage = countImages;
                    if (countCsv == countImages)
                    {
                        //MATCH
                        ViewBag.Match += "*The number of products (" + countCsv + ") in Product.csv and the number of images ("
                            + countImages + ") in Images.zip are match!";
                    }
                    else
                    {
                        //UNMATCH
                        ViewBag.Match += "*The number of products (" + countCsv + ") in Product.csv and the number of images ("
                            + countImages + ") in Images.zip are mismatch!";
                    }
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            // Reached on success, on a missing CSV and after a caught exception, so the value is
            // the number of lines read minus one in every case.
            int count1 = count - 1;
            return count1;
        }
        /// <summary>
        /// Replaces Products.csv with the uploaded file, then moves the zip's PNGs into Images,
        /// overwriting files with the same name.
        /// </summary>
        private void CheckProductImage(string productFileLocation, string imageZipFileLocation, string zipFileName)
        {
            if (!string.IsNullOrEmpty(productFileLocation))
            {
                // The old CSV is removed first because File.Move throws when the destination
                // exists. If productFileLocation names a file that does not exist, the old CSV is
                // still deleted and nothing replaces it.
                if (System.IO.File.Exists(magicMirror + MyHelper.CompanyName + "\\CSV\\Products.csv"))
                    System.IO.File.Delete(magicMirror + MyHelper.CompanyName + "\\CSV\\Products.csv");
                if (System.IO.File.Exists(productFileLocation))
                {
                    System.IO.Directory.CreateDirectory(magicMirror + MyHelper.CompanyName + "\\CSV");
                    System.IO.File.Move(productFileLocation, magicMirror + MyHelper.CompanyName + "\\CSV\\Products.csv");
                }
            }
            if (!System.IO.Directory.Exists(magicMirror + MyHelper.CompanyName + "\\ImagesTemp"))
            {
                System.IO.Directory.CreateDirectory(magicMirror + MyHelper.CompanyName + "\\ImagesTemp");
            }

            if (!string.IsNullOrEmpty(imageZipFileLocation))
            {
                // The branches below look for the unzipped images under ImagesTemp, either in a
                // subfolder named zipFileName or at its root.
                Utility.UnzipAndReplace(imageZipFileLocation, magicMirror + MyHelper.CompanyName + "\\ImagesTemp", "");
            }

            if (!System.IO.Directory.Exists(magicMirror + MyHelper.CompanyName + "\\Images"))
                System.IO.Directory.CreateDirectory(magicMirror + MyHelper.CompanyName + "\\Images");

            List<string> imageFileList = new List<string>();

            if (System.IO.Directory.Exists(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\" + zipFileName + "\\"))
            {
                DirectoryInfo imageDirInfo = new DirectoryInfo(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\" + zipFileName + "\\");
                // Only .png files in the top level of this folder are taken, and subfolders are
                // not searched.
                FileInfo[] fileInfo = imageDirInfo.GetFiles("*.png");
                foreach (FileInfo fInfo in fileInfo)
                {
                    imageFileList.Add(fInfo.Name);
                }
                foreach (string image in imageFileList)
                {
                    // FileInfo.Name holds no directory part, so this split yields one element and
                    // the last part equals image. For example, "A1.png" becomes ["A1.png"].
                    string[] nameParts = Regex.Split(image, @"\\");
                    DirectoryInfo existingImage = new DirectoryInfo(magicMirror + MyHelper.CompanyName + "\\Images\\");
                    // The Images listing is re-read for every image, and any same-named file is
                    // deleted so the Move below does not fail on an existing target.
                    FileInfo[] existingFileInfo = existingImage.GetFiles();
                    foreach (FileInfo em in existingFileInfo)
                    {
                        if (em.Name == image)
                        {
                            em.Delete();
                        }
                    }
                    // Moving rather than copying empties the subfolder of its PNGs, while other
                    // file types stay behind in ImagesTemp.
                    System.IO.File.Move(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\" + zipFileName + "\\" + image, magicMirror + MyHelper.CompanyName + "\\Images\\" + nameParts[nameParts.Length - 1]);
                }
            }
            else if (System.IO.Directory.Exists(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\"))
            {
                // Fallback used when the zip has no zipFileName subfolder: the same
                // replace-and-move steps run on PNGs at the ImagesTemp root.
                DirectoryInfo imageDirInfo = new DirectoryInfo(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\");
                FileInfo[] fileInfo = imageDirInfo.GetFiles("*.png");
                foreach (FileInfo fInfo in fileInfo)
                {
                    imageFileList.Add(fInfo.Name);
                }
                foreach (string image in imageFileList)
                {
                    string[] nameParts = Regex.Split(image, @"\\");
                    DirectoryInfo existingImage = new DirectoryInfo(magicMirror + MyHelper.CompanyName + "\\Images\\");
                    FileInfo[] existingFileInfo = existingImage.GetFiles();
                    foreach (FileInfo em in existingFileInfo)
                    {
                        if (em.Name == image)
                        {
                            em.Delete();
                        }
                    }
                    System.IO.File.Move(magicMirror + MyHelper.CompanyName + "\\ImagesTemp\\" + image, magicMirror + MyHelper.CompanyName + "\\Images\\" + nameParts[nameParts.Length - 1]);
                }
            }
        }

        /// <summary>
        /// A fresh GUID folder under ZipCopy keeps each request's copied files apart. Everything
        /// Utility.getFile lists in that folder is added to the archive under \Folder\ and written
        /// straight to the response.
        /// </summary>
        [HttpPost]
        public void DownloadZipfiles(List<string> downloadpath)
        {
            string newFileName = Convert.ToString(Guid.NewGuid());
            if (!Directory.Exists(magicMirror + MyHelper.CompanyName + "\\ZipCopy"))
            {
                Directory.CreateDirectory(magicMirror + MyHelper.CompanyName + "\\ZipCopy");
            }
            Directory.CreateDirectory(magicMirror + MyHelper.CompanyName + "\\ZipCopy\\" + newFileName);
            using (ZipFile zip = new ZipFile())
            {
                // Entry names are written with the alternate encoding only when plain encoding
                // cannot represent them.
                zip.AlternateEncodingUsage = ZipOption.AsNecessary;

                Utility.DownloadImageCopy(downloadpath, newFileName);

                List<FileInfo> filesToZip = Utility.getFile(magicMirror + MyHelper.CompanyName + "\\ZipCopy\\" + newFileName);
                foreach (FileInfo fileToZip in filesToZip)
                {
                    zip.AddFile(magicMirror + MyHelper.CompanyName + "\\ZipCopy\\" + newFileName + "\\\\" + fileToZip.Name, @"\Folder\");
                }
                Response.Clear();
                // With buffering off, the archive is sent to the client while zip.Save writes it,
                // rather than being held in memory first.
                Response.BufferOutput = false;
                // The timestamp in the download name makes each file name differ by the second it
                // was built.
                string zipName = String.Format("Zip_{0}.zip", DateTime.Now.ToString("yyyy-MMM-dd-HHmmss"));
                Response.ContentType = "application/zip";
                Response.AddHeader("content-disposition", "attachment; filename=" + zipName);
                zip.Save(Response.OutputStream);
                // Response.End stops the request here, and the using block still disposes the zip
                // as control leaves.
                Response.End();
            }
        }

        //SEND EMAIL
        public bool sendEmail(string toEmail,string dateTime)
        {
            bool isSuccess = false;
            string body;
            // dateTime is appended to the name exactly as given, so it must match the suffix used
            // when the report file was written. For example, "X" gives
            // MagicMirrorHealthCheckHtmlX.html.
            string path = magicMirror + MyHelper.CompanyName + "\\MagicMirrorHealthCheckHtml" + dateTime + ".html";
            body = Utility.getEmailContent(path);
            string Subject = "Magic Mirror Health Check Report";
            string fromMailAddress = MyHelper.Email;
            // The result is whatever Utility.sendEmail returns, with the sender taken from
            // MyHelper.Email.
            isSuccess = Utility.sendEmail(fromMailAddress, toEmail, Subject, body);
            return isSuccess;
        }
    }
}
