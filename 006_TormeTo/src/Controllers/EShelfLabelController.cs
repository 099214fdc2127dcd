/*
 * Serves the electronic shelf label screens. Tag listing, editing and deletion go through the
 * injected services and are returned as JSON, and a tag can be rendered into a label image from
 * its product and template. UpdateEslTagImage loads the tag, product and template, creates the
 * working folders, then calls DrawTagBMP. DrawTagBMP has processTemplateItems build text and QR
 * layers through EslDrawOnBmp and generateQrCodeBitmap, merges the layers with drawOnBG, writes a
 * 1-bit BMP and returns it as Base64. The image is then queued to RabbitMQ through AddToRMQ, an
 * action log is created and the tag is updated. All drawing methods read and write files under the
 * shared static ESL folder paths.
 */
using CsvHelper;
using iTextSharp.text.pdf;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using QRCoder;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;
using System.Text;
using Z.EntityFramework.Extensions;
using RabbitMQ.Client;

namespace TormeTo.Controllers
{
    public class EShelfLabelController : Controller
    {
        private readonly IEslTagService tagService;
        private readonly IEslTemplateService eslTemplateService;
        private readonly ICompanyService companyService;
        private readonly IUnitOfWork unitOfWork;
        private readonly IFFBranchService ffBranchService;
        private readonly IProductService productService;
        private readonly IEslActionLogService EslActionLogService;
        private readonly IUserService UserService;
        /// <summary>
        /// Every image file this controller reads or writes lives under Utility.Root() + "ESL\\".
        /// The static fields are evaluated once, when the type is initialised, and
        /// InitESLDrawingDir creates these folders before any drawing happens.
        /// </summary>
        private static string BASE_PATH = Utility.Root() + "ESL\\";
        private static string BASE_IMAGE_PATH = BASE_PATH + "BaseImage\\";
        private static string LABELS_PATH = BASE_PATH + "Labels\\";
        private static string TEMP_PATH = BASE_PATH + "temp\\";


        public EShelfLabelController(IEslTagService tagService, IEslTemplateService eslTemplateService, ICompanyService companyService, IUnitOfWork unitOfWork, IFFBranchService ffBranchService, IProductService productService, IEslActionLogService EslActionLogService, IUserService UserService)
        {
            this.tagService = tagService;
            this.eslTemplateService = eslTemplateService;
            this.companyService = companyService;
            this.unitOfWork = unitOfWork;
            this.ffBranchService = ffBranchService;
            this.productService = productService;
            this.EslActionLogService = EslActionLogService;
            this.UserService = UserService;
        }

        public ActionResult Index(bool rdf = false, string rdpid = "")
        {
            // The view's filter builder gets one extra "syncStatus" field, and its selector
            // options are the service's option strings joined by commas; rdf and rdpid are only
            // passed through so the view can apply a filter it was redirected with.
            ViewBag.FilterableFieldList = Utility.GetFilterableFieldList(new EslTagAdvanceFilterViewModel(), new List<FilterableField>()
            {
                new FilterableField { strField="syncStatus", strDisplayField="Sync Status", Priority=0, SelectorOptions = string.Join(",", tagService.GetSelectorOptionListInJsonString("syncStatus"))}
            });

            ViewBag.redirectFilter = rdf;
            ViewBag.redirectProductId = rdpid;
            return View();
        }

        [HttpPost]
        [ActionName("GetLabelList")]
        public JsonResult GetLabelList(GetLabelListFilter filter, long BranchId = 0)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                MethodResponse resp_ = tagService.GetLabelList(filter, BranchId);
                // A failed service call sets status 500 and the error, but resp.Data is still
                // copied from the service result, so the client may receive partial data alongside
                // the error.
                if (!resp_.IsSuccess)
                {
                    resp.Status = 500;
                    resp.Error = resp_.Error;
                }
                resp.Data = resp_.Data;
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }

        [HttpPost]
        public JsonResult UpdateEslTag(EslTagLabelViewModel tagToUpdate)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                MethodResponse resp_ = new MethodResponse();

                // The product must have a value for every column key of the chosen template before
                // the tag is saved; only an explicit true lets the update through.
                dynamic check_template_result = checkTemplateRequiredField(tagToUpdate);

                // If checkTemplateRequiredField failed internally it returns an object with no
                // members, so reading allKeyHasValue throws and the outer catch reports status
                // 500.
                if (check_template_result != null && check_template_result.allKeyHasValue == true)
                {
                    resp_ = tagService.UpdateEslTag(tagToUpdate);
                }
                else if (check_template_result != null && check_template_result.allKeyHasValue == false)
                {
                    resp_.IsSuccess = false;
                    resp_.Error = "Selected product cannot use selected template";
                }
                else
                {
                    resp_.IsSuccess = false;
                    resp_.Error = "Failed to check selected template required fields";
                }

                if (!resp_.IsSuccess)
                {
                    resp.Status = 500;
                    resp.Error = resp_.Error;
                }
                else
                {
                    resp.Data = resp_.Data;
                }
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }

        [HttpGet]
        public JsonResult GetTags(long branchId)
        {
            object jsonReturnResult = null;
            List<EslTagViewModel> listOfTag;
            try
            {
                // Returns all tags of the branch, and AllowGet below lets this JSON be fetched by
                // a plain GET request.
                listOfTag = tagService.GetMany(w => w.BranchId == branchId);
                jsonReturnResult = new { IsSuccess = true, Data = listOfTag };
            }
            catch (Exception e)
            {
                jsonReturnResult = new { IsSuccess = false, Error = Utility.ProcessExceptionDetails(e) };
                Utility.WriteExceptionLog(e);
            }

            var jsonResult = new JsonResult
            {
                Data = jsonReturnResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        public ActionResult Details(string id)
        {
            var objEmp = new EslTag();
            // Compares the tag id as an upper-cased string so that the incoming id matches
            // regardless of letter case.
            objEmp = tagService.GetOne(w => w.Id.ToString().ToUpper() == id.ToUpper());
            return View(objEmp);
        }

        [HttpPost]
        public ActionResult Create(EslTag eslTag)
        {
            object jsonReturnResult = null;
            try
            {
                tagService.Create(eslTag);
                jsonReturnResult = new { IsSuccess = true };
            }
            catch (Exception e)
            {
                jsonReturnResult = new { IsSuccess = false, Error = Utility.ProcessExceptionDetails(e) };
                Utility.WriteExceptionLog(e);
            }
            return new JsonResult
            {
                Data = jsonReturnResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
        }

        [HttpPost]
        public ActionResult Edit(EslTag eslTag)
        {
            object jsonReturnResult = null;
            try
            {
                tagService.Update(eslTag);
                jsonReturnResult = new { IsSuccess = true };
            }
            catch (Exception e)
            {
                jsonReturnResult = new { IsSuccess = false, Error = Utility.ProcessExceptionDetails(e) };
                Utility.WriteExceptionLog(e);
            }
            return new JsonResult
            {
                Data = jsonReturnResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
        }

        [HttpPost]
        [ActionName("DeleteEslTag")]
        public JsonResult DeleteEslTag(string eslTagId)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                MethodResponse resp_ = new MethodResponse();
                // Errors from the service are reported as status 500, and Data is returned only on
                // success.
                resp_ = tagService.DeleteEslTag(eslTagId);
                if (!resp_.IsSuccess)
                {
                    resp.Status = 500;
                    resp.Error = resp_.Error;
                }
                else
                {
                    resp.Data = resp_.Data;
                }
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }


        [HttpPost]
        public ActionResult Delete(EslTag tag)
        {
            object jsonReturnResult = null;
            try
            {
                tagService.Update(tag);
                jsonReturnResult = new { IsSuccess = true };
            }
            catch (Exception e)
            {
                jsonReturnResult = new { IsSuccess = false, Error = Utility.ProcessExceptionDetails(e) };
                Utility.WriteExceptionLog(e);
            }
            return new JsonResult
            {
                Data = jsonReturnResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
        }

        [HttpPost]
        [ActionName("GetTemplateList")]
        public JsonResult GetTemplateList()
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                MethodResponse resp_ = eslTemplateService.GetAllMyTemplates();
                if (!resp_.IsSuccess)
                {
                    resp.Status = 500;
                    resp.Error = resp_.Error;
                }
                resp.Data = resp_.Data;
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }

        /// <summary>
        /// Reports whether the product has a value for every column item of the template, and which
        /// keys are missing. Any failure in the lookups or in the JSON parse is swallowed, and the
        /// ExpandoObject is returned without allKeyHasValue or missingFieldKey set.
        /// </summary>
        public dynamic checkTemplateRequiredField(EslTagLabelViewModel tagToCheck)
        {
            dynamic jsonReturnResult = new System.Dynamic.ExpandoObject();

            try
            {
                EslTag tag = tagService.GetOne(w => w.Serial == tagToCheck.Serial);

                Product product = productService.GetOne(w => w.Id == tagToCheck.ProductId);
                ESLTemplate template = eslTemplateService.GetOne(w => w.Id == tagToCheck.TemplateId);
                // TemplateJsonObject holds the layout as JSON; only its column list is checked
                // here, and misc items are not required.
                ESLTemplateObject templateObject = JsonConvert.DeserializeObject<ESLTemplateObject>(template.TemplateJsonObject);

                bool allKeyHasValue = true;
                List<string> missingFieldKey = new List<string>();
                List<ESLTemplateItem> columnItems = templateObject.column;
                foreach (ESLTemplateItem header in columnItems)
                {
                    // checkKeyValue returning null counts as missing. Every missing key is
                    // collected rather than stopping at the first, so the UI can list them all.
                    if (product.checkKeyValue(header.name) == null)
                    {
                        allKeyHasValue = false;
                        missingFieldKey.Add(header.name);
                    }
                }
                jsonReturnResult.allKeyHasValue = allKeyHasValue;
                jsonReturnResult.missingFieldKey = missingFieldKey;
            }
            catch (Exception)
            {
            }

            return jsonReturnResult;
        }

        [HttpPost]
        public JsonResult PreviewEslTagImage(EslTagLabelViewModel tagToPreview)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                // Preview uses the TemplateId from the request, not the one stored on the tag, so
                // a template can be tried before it is saved.
                dynamic check_tempplate_result = checkTemplateRequiredField(tagToPreview);

                if (check_tempplate_result != null)
                {
                    if (check_tempplate_result.allKeyHasValue == true)
                    {
                        EslTag tag = tagService.GetOne(w => w.Id == tagToPreview.Id);
                        Product product = productService.GetOne(w => w.Id == tagToPreview.ProductId);
                        ESLTemplate template = eslTemplateService.GetOne(w => w.Id == tagToPreview.TemplateId);
                        ESLTemplateObject templateObject = JsonConvert.DeserializeObject<ESLTemplateObject>(template.TemplateJsonObject);

                        // Drawing writes into LABELS_PATH and TEMP_PATH, so the folders must exist
                        // first. A preview still overwrites the tag's serial-named BMP in
                        // LABELS_PATH, although nothing is queued.
                        InitESLDrawingDir();

                        var imgString = DrawTagBMP(tag, product, templateObject);


                        resp.Data = new { allKeyHasValue = check_tempplate_result.allKeyHasValue, imag_64str = imgString };
                    } else
                    {
                        // When the product lacks template fields, no image is drawn and the
                        // missing key names are returned instead. If the check result is null,
                        // resp.Data stays unset.
                        resp.Data = new { allKeyHasValue = check_tempplate_result.allKeyHasValue, missingFieldKey = check_tempplate_result.missingFieldKey };

                    }
                }




            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();


        }
        [HttpPost]
        public JsonResult BulkSyncTag(List<string> jsonString)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                List<EslTagLabelViewModel> listOfTagToUpdate = new List<EslTagLabelViewModel>();
                // All strings are parsed before any tag is rendered, so one malformed entry aborts
                // the whole batch before any tag is touched. Null or empty entries are skipped.
                jsonString.ForEach(f =>
                {
                    if (!f.IsNullOrEmpty())
                    {
                        listOfTagToUpdate.Add(JsonConvert.DeserializeObject<EslTagLabelViewModel>(f));
                    }
                });

                // Each tag runs the full render-queue-log sequence. The JsonResult returned per
                // tag is discarded, so a failure on one tag does not change this response and does
                // not stop the others.
                listOfTagToUpdate.ForEach(f =>
                {
                    UpdateEslTagImage(f);

                });
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }
        [HttpPost]
        public JsonResult UpdateEslTagImage(EslTagLabelViewModel tagToUpdate)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                EslTag tag = tagService.GetOne(w => w.Id == tagToUpdate.Id);
                Product product = productService.GetOne(w => w.Id == tagToUpdate.ProductId);
                // Unlike preview, the template comes from the tag's stored ESLTemplateId, and the
                // request's TemplateId is ignored.
                ESLTemplate template = eslTemplateService.GetOne(w => w.Id == tag.ESLTemplateId);
                ESLTemplateObject templateObject = JsonConvert.DeserializeObject<ESLTemplateObject>(template.TemplateJsonObject);

                InitESLDrawingDir();

                var imgString = DrawTagBMP(tag, product, templateObject);
                List<object> elements = new List<object>();
                // The message addresses the device by the tag's Serial under the key Mac, paired
                // with the Base64 BMP from DrawTagBMP.
                elements.Add(new { Mac = tag.Serial, Image = imgString });

                // The image is published before anything is saved, so if a later step throws, the
                // message has already been sent while ToUpdate and the log link stay unchanged.
                this.AddToRMQ(JsonConvert.SerializeObject(new { Topic = "esl", Element = new { Type = "Image", Data = elements } }));

                // Clearing ToUpdate marks the tag as synced once the image has been sent.
                tag.ToUpdate = false;


                var user = UserService.GetUser(MyHelper.UserName);
                // Logs an Edit action on a LabelList item with the tag id upper-cased and a UTC
                // timestamp, attributed to the current user looked up by name.
                var eslActionLog = new ESLActionLog()
                {
                    EslItemType = (byte)Enums.EslItemType.LabelList,
                    ItemID = tag.Id.ToString().ToUpper(),
                    ActionID = (byte)Enums.EslActionID.Edit,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow
                };
                EslActionLogService.Create(eslActionLog);
                // The log is created first so that its generated ID exists and can be stored on
                // the tag in the same update.
                tag.ESLActionLogID = eslActionLog.ID;
                tagService.Update(tag);
            }
            catch (Exception ex)
            {
                resp.Status = 500;
                resp.Error = ex.GetExceptionDetails();
            }
            return resp.ToJsonResult();
        }
        /// <summary>
        /// Directory.CreateDirectory does nothing for folders that already exist, so this can run
        /// before every drawing.
        /// </summary>
        private void InitESLDrawingDir()
        {
            Directory.CreateDirectory(BASE_IMAGE_PATH);
            Directory.CreateDirectory(LABELS_PATH);
            Directory.CreateDirectory(TEMP_PATH);
        }
        /// <summary>
        /// Produces the final label image: a base bitmap with two 212x104 halves, a left half at x
        /// 0 and a right half at x 212 via drawOnBG. Template layers are drawn onto it, the result
        /// is saved as a 1-bit BMP named after the tag serial, and that file's bytes are returned
        /// as Base64. The passed product is changed in memory, because of the price override and
        /// the name truncation.
        /// </summary>
        private string DrawTagBMP(EslTag tag, Product p, ESLTemplateObject template)
        {
            // use price from selected esl tag serial when exist
            if (tag.Price > 0)
            {
                p.Price = tag.Price;
            }
            Bitmap bmp = null; ;

            // open base image
            if (System.IO.File.Exists(BASE_IMAGE_PATH + template.baseImagePath))
            {
                Image image = Image.FromFile(BASE_IMAGE_PATH + template.baseImagePath);
                bmp = new Bitmap(image);
            }
            else
            {
                // Without a base image file, a 424x104 canvas is built. drawOnBG with false shifts
                // the white layer to x 212 and with true keeps the black layer at x 0, so the left
                // half is black and the right half is white.
                bmp = new Bitmap(424, 104); // 212 212
                Bitmap white_bmp = new Bitmap(212, 104);
                Bitmap black_bmp = new Bitmap(212, 104);
                Graphics whitebg = Graphics.FromImage(white_bmp);
                Graphics blackbg = Graphics.FromImage(black_bmp);
                whitebg.Clear(Color.White);
                blackbg.Clear(Color.Black);

                drawOnBG(bmp, white_bmp, new Point(0, 0), false);
                drawOnBG(bmp, black_bmp, new Point(0, 0), true);

            }
            // Each tag has one output file named by its serial, so a later render of the same tag
            // overwrites it.
            string output_path = LABELS_PATH + tag.Serial + ".bmp";

            // Each layer is a transparent 212x104 bitmap, one half of the label, and is placed
            // onto the base afterwards.
            Bitmap colored = new Bitmap(212, 104);
            colored.MakeTransparent();
            Bitmap bw = new Bitmap(212, 104);
            bw.MakeTransparent();

            // draw on bitmap
            Graphics bgBase = Graphics.FromImage(bmp);
            Graphics bgColored = Graphics.FromImage(colored);
            Graphics bgBW = Graphics.FromImage(bw);
            bgColored.Clear(Color.Transparent);
            bgBW.Clear(Color.Transparent);

            //trim string to max 50 characters 
            p.Name = p.Name.Length > 50 ? p.Name.Substring(0, 50) : p.Name;


            List<ESLBitmapPositionCombo> bmps_Colored = new List<ESLBitmapPositionCombo>();
            List<ESLBitmapPositionCombo> bmps_Black = new List<ESLBitmapPositionCombo>();

            // Arguments are matched by position, and processTemplateItems names its third
            // parameter bmps_Black. So the colours.left bitmaps land in this method's bmps_Black
            // and the colours.right bitmaps in bmps_Colored.
            processTemplateItems(p, template, bmps_Colored, bmps_Black);



            // Items are drawn in the order processTemplateItems produced them, so a later item
            // overlaps an earlier one at the same position.
            foreach (ESLBitmapPositionCombo combo in bmps_Colored)
            {
                bgColored.DrawImage(combo.bmp, combo.position);
            }
            bgColored.Save();

            foreach (ESLBitmapPositionCombo combo in bmps_Black)
            {
                bgBW.DrawImage(combo.bmp, combo.position);
            }
            bgBW.Save();


            // color & bw
            drawOnBG(bmp, colored, new Point(0, 0), false);
            // With the mapping above, the bw layer holding colours.left items goes to x 0 and the
            // colored layer holding colours.right items goes to x 212, so each side's items end up
            // on the matching half.
            drawOnBG(bmp, bw, new Point(0, 0), true);

            // This first save is replaced below by the 1-bit version at the same path.
            bmp.Save(output_path, System.Drawing.Imaging.ImageFormat.Bmp);

            var objBitmap = new Bitmap(bmp);
            // LockBits with Format1bppIndexed converts the pixel data to one bit per pixel. For a
            // 424-pixel-wide image that is 53 bytes per row, padded to a 56-byte stride.
            System.Drawing.Imaging.BitmapData objBitmapData = objBitmap.LockBits(new Rectangle(0, 0, objBitmap.Width, objBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            // A new Bitmap is wrapped around the locked 1-bit buffer so it can be saved; the rows
            // are read through Scan0 with the stride GDI+ reported.
            Bitmap objBitmap1bpp = new Bitmap(objBitmap.Width, objBitmap.Height, objBitmapData.Stride, System.Drawing.Imaging.PixelFormat.Format1bppIndexed, objBitmapData.Scan0);
            objBitmap1bpp.Save(output_path, System.Drawing.Imaging.ImageFormat.Bmp);

            // The Base64 result is taken from the file re-read from disk, so the caller receives
            // exactly the 1-bit BMP that was saved.
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(output_path))
            {
                using (MemoryStream m = new MemoryStream())
                {
                    image.Save(m, System.Drawing.Imaging.ImageFormat.Bmp);
                    byte[] imageBytes = m.ToArray();

                    // Convert byte[] to Base64 String
                    string base64String = Convert.ToBase64String(imageBytes);

                    return base64String;
                }
            }
        }



        /// <summary>
        /// Draws fg onto bg at p, moving it 212 pixels right when isColored is false. For example,
        /// p (0,0) with false draws at (212,0), the right half, and with true it draws at (0,0),
        /// the left half.
        /// </summary>
        private void drawOnBG(Image bg, Image fg, Point p, bool isColored)
        {
            Graphics whitebg = Graphics.FromImage(bg);
            p.X = isColored ? p.X : p.X + 212;

            whitebg.DrawImage(fg, p);
            whitebg.Save();
        }

        /// <summary>
        /// Turns the template's column and misc items into positioned bitmaps. Column texts come
        /// from the product; misc texts come from the product's ESLMiscJson. A misc item with a
        /// relativePosition is not drawn itself: its text is glued onto the named item. Text items
        /// become rendered strings and QR items become QR codes, each drawn once per side whose ink
        /// colour is not NONE.
        /// </summary>
        public void processTemplateItems(Product p, ESLTemplateObject template, List<ESLBitmapPositionCombo> bmps_Black, List<ESLBitmapPositionCombo> bmps_Colored)
        {
            List<ESLTemplateItem> columnItems = template.column;
            List<ESLTemplateItem> miscItems = template.misc;

            List<Dictionary<string, object>> generalItems = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> relativeItems = new List<Dictionary<string, object>>();

            if (columnItems != null)
            {
                foreach (ESLTemplateItem header in columnItems)
                {
                    Dictionary<string, object> json = new Dictionary<string, object>();
                    json["name"] = header.name;
                    // Column items always go to generalItems, even when getKeyValue returns
                    // nothing for the name.
                    json["text"] = p.getKeyValue(header.name);
                    json["templateItem"] = header;
                    generalItems.Add(json);
                }
            }

            if (miscItems != null && p.ESLMiscJson != null)
            {
                foreach (ESLTemplateItem header in miscItems)
                {
                    Dictionary<string, object> json = new Dictionary<string, object>();
                    // The misc JSON must be a flat string-to-string map. Indexing it throws
                    // KeyNotFoundException when a template misc name is absent, and the exception
                    // reaches the calling action's catch.
                    var dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(p.ESLMiscJson);
                    string stringValue = dict[header.name];
                    // A null value stops the loop, so every remaining misc item is skipped as
                    // well, not just this one.
                    if (stringValue == null)
                    {
                        break;
                    }

                    json["name"] = header.name;
                    json["text"] = stringValue;
                    json["templateItem"] = header;
                    // Items with a relativePosition are held back and merged into other items'
                    // text in the next step.
                    if (((ESLTemplateItem)json["templateItem"]).relativePosition != null)
                    {
                        relativeItems.Add(json);
                    }
                    else
                    {
                        generalItems.Add(json);
                    }
                }
            }



            // A relative item is searched for only among general items, so it cannot attach to
            // another relative item. If several general items share the target name, each gets the
            // text.
            foreach (var releativeJson in relativeItems)
            {
                foreach (var generalJson in generalItems)
                {
                    if ((string)generalJson["name"] == ((ESLTemplateItem)releativeJson["templateItem"]).relativePosition.templateItemName)
                    {
                        switch (((ESLTemplateItem)releativeJson["templateItem"]).relativePosition.side)
                        {
                            case ESLTemplateItem.Relativity.Side.Left:
                                // Left prefixes and Right suffixes the relative text. For example,
                                // relative "$" on the Left of a price "9.99" gives "$9.99", and "
                                // /kg" on the Right gives "9.99 /kg".
                                generalJson["text"] = (string)releativeJson["text"] + (string)generalJson["text"];
                                break;
                            case ESLTemplateItem.Relativity.Side.Right:
                                generalJson["text"] += (string)releativeJson["text"];
                                break;
                        }
                    }
                }
            }


            foreach (Dictionary<string, Object> item in generalItems)
            {
                string text = (string)item["text"];
                ESLTemplateItem templateItem = (ESLTemplateItem)item["templateItem"];

                // Item types other than Text and QR produce no bitmap.
                if (templateItem.type == ESLTemplateItem.Type.Text)
                {
                    ESLDrawingSide colors = templateItem.color.getDrawingSideColors();


                    // colours.left bitmaps go to the list this method calls bmps_Colored, and
                    // colours.right bitmaps to bmps_Black. Both use the same position, because
                    // each lands on its own half.
                    if (colors.left != ESLInkColor.colors_enum.NONE)
                    {
                        var bmpLeft = EslDrawOnBmp(templateItem.size, templateItem.font, templateItem.align, text, 0, colors.left);

                        bmps_Colored.Add(new ESLBitmapPositionCombo(bmpLeft, templateItem.position));

                    }

                    if (colors.right != ESLInkColor.colors_enum.NONE)
                    {
                        var bmpRight = EslDrawOnBmp(templateItem.size, templateItem.font, templateItem.align, text, 0, colors.right);

                        bmps_Black.Add(new ESLBitmapPositionCombo(bmpRight, templateItem.position));

                    }

                }
                else if (templateItem.type == ESLTemplateItem.Type.QR)
                {
                    ESLDrawingSide colors = templateItem.color.getDrawingSideColors();


                    // One QR matrix is built per item at error-correction level Q and reused for
                    // both sides; only the ink colour differs.
                    QRCodeGenerator _qrCode = new QRCodeGenerator();
                    QRCodeData _qrCodeData = _qrCode.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);

                    QRCode qrCode__ = new QRCode(_qrCodeData);


                    if (colors.left != ESLInkColor.colors_enum.NONE)
                    {
                        var bmpLeft = generateQrCodeBitmap(qrCode__, templateItem.size, templateItem.align, colors.left);

                        bmps_Colored.Add(new ESLBitmapPositionCombo(bmpLeft, templateItem.position));
                    }

                    if (colors.right != ESLInkColor.colors_enum.NONE)
                    {
                        var bmpRight = generateQrCodeBitmap(qrCode__, templateItem.size, templateItem.align, colors.right);

                        bmps_Black.Add(new ESLBitmapPositionCombo(bmpRight, templateItem.position));
                    }


                }
            }
        }





        /// <summary>
        /// Draw on transparent bitmap, crop and return draw content. 
        /// </summary>
        /// <param name="baseSize">base size. final size will be at max size of baseSize and actual draw size</param>
        /// <param name="font"></param>
        /// <param name="alignment">enumerator of StringAlignment</param>
        /// <param name="label">draw content string</param>
        /// <param name="max_width">leave at 0 for “No Fit” which equals to never wrapping the text</param>
        /// <returns>logically cropped bitmap</returns>
        private Bitmap EslDrawOnBmp(SizeF baseSize, Font font, StringAlignment alignment, string label, int max_width, ESLInkColor.colors_enum color = ESLInkColor.colors_enum.black)
        {
            // The scratch 212x104 image exists only to provide a Graphics object for
            // MeasureString; nothing is drawn on it.
            Image image = new Bitmap(212, 104);
            Graphics graphics = Graphics.FromImage(image);
            SizeF drawSize = graphics.MeasureString(label, font);

            //handle same line but exceeded size
            int spaceRequired = (int)(drawSize.Width * drawSize.Height);

            // The output width is always the template's width. The height is the larger of the
            // template height and the measured single-line height.
            drawSize.Width = baseSize.Width;
            drawSize.Height = baseSize.Height > drawSize.Height ? baseSize.Height : drawSize.Height;

            //if width is not enough, expand height
            if (spaceRequired / drawSize.Width > drawSize.Height)
            {
                // The height grows by whole multiples of itself until it can hold the measured
                // area. For example, measured 300x20 gives an area of 6000, and with a base of
                // 100x15 the box is 100x20; 6000/100 = 60 > 20, the multiplier is
                // (int)(6000/100/20) = 3, and the height becomes 20 + 60 = 80.
                int height_mult = (int)(spaceRequired / drawSize.Width / drawSize.Height);
                drawSize.Height += drawSize.Height * height_mult;
            }

            // dont pile up a lot of texts on the same draw, this will cause weird rendering behavior
            if (drawSize.Width > 212)
            {
                drawSize.Width = 212;
            }
            RectangleF rectf = new RectangleF(0, 0, drawSize.Width, drawSize.Height);

            var bitmap = default(Bitmap);

            var stringFormat = new StringFormat();
            // The same alignment is used horizontally and vertically, so Center also centres the
            // text vertically in the box.
            stringFormat.LineAlignment = alignment;
            stringFormat.Alignment = alignment;
            using (Bitmap newBitmap = new Bitmap((int)drawSize.Width, (int)drawSize.Height))
            {
                newBitmap.MakeTransparent();
                using (Graphics graphicBuffer = Graphics.FromImage(newBitmap))
                {
                    // Single-bit rendering without anti-aliasing keeps glyph edges pure on or off,
                    // which survives the later 1-bit conversion.
                    graphicBuffer.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

                    // Any colour other than black is drawn in white.
                    using (var b = new SolidBrush(color == ESLInkColor.colors_enum.black ? Color.Black : Color.White))
                    {
                        graphicBuffer.DrawString(label, font, b, rectf, stringFormat);
                        graphicBuffer.Save();
                    }
                }
                bitmap = new Bitmap(newBitmap);
            }

            label = removeSpecialChars(label);
            // A copy is written to TEMP_PATH named from the stripped label and the box size, such
            // as "Milk 1L" in a 100x80 box giving "Milk1L_100_80.bmp". Identical labels and sizes
            // overwrite the same file.
            var output_path = TEMP_PATH + label + "_" + ((int)drawSize.Width).ToString() + "_" + ((int)drawSize.Height).ToString() + ".bmp";
            bitmap.Save(output_path);

            return bitmap;
        }


        private string removeSpecialChars(string label)
        {
            // Removes every run of characters that are not Unicode letters or digits, including
            // spaces and path separators.
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^\\p{L}\\p{N}]+");
            label = rgx.Replace(label, "");
            return label;
        }

        public Bitmap generateQrCodeBitmap(QRCode qrCode, SizeF size, StringAlignment align, ESLInkColor.colors_enum color)
        {
            // One pixel per module, dark modules in the ink colour, a fully transparent light
            // colour, and the quiet zone border included.
            var qrCodeImage = qrCode.GetGraphic(1, color == ESLInkColor.colors_enum.black ? "#000000" : "#FFFFFF", "#00000000", true);

            var drawSize = new SizeF();
            // The canvas is the larger of the template size and the QR image in each dimension, so
            // the code is never cropped.
            drawSize.Width = size.Width > qrCodeImage.Width ? size.Width : qrCodeImage.Width;
            drawSize.Height = size.Height > qrCodeImage.Height ? size.Height : qrCodeImage.Height;

            var bitmap = new Bitmap((int)drawSize.Width, (int)drawSize.Height);

            var bgBuffer = Graphics.FromImage(bitmap);
            Point imagePos = new Point();

            // Only the horizontal position follows the alignment; the code always sits at the top.
            // For a 60-pixel canvas and a 33-pixel code, Center gives x = 13 and Far gives x = 27,
            // and Near leaves x at 0.
            switch (align)
            {
                case StringAlignment.Center:
                    imagePos.X = (int)((drawSize.Width - qrCodeImage.Width) / 2);
                    break;
                case StringAlignment.Far:
                    imagePos.X = (int)(drawSize.Width - qrCodeImage.Width);
                    break;
            }

            bgBuffer.DrawImage(qrCodeImage, imagePos);
            bgBuffer.Save();

            return bitmap;
        }

        public void AddToRMQ(string serializedJson)
        {
            // A new connection and channel to a broker on localhost are opened for every message
            // and closed by the using blocks.
            var factory = new ConnectionFactory()
            {
                HostName = "localhost"
            };
            using (var connection = factory.CreateConnection())
            using (var channel = connection.CreateModel())
            {
                string queueName = "publicQueue";
                // Declaring the queue each time creates it if absent; the declaration must match
                // an existing queue's settings, or the broker refuses it.
                channel.QueueDeclare(queue: queueName,
                                     durable: true,
                                     exclusive: false,
                                     autoDelete: false,
                                     arguments: null);

                byte[] messageBodyBytes = System.Text.Encoding.UTF8.GetBytes(serializedJson);
                // The empty exchange name is RabbitMQ's default exchange, which routes the message
                // straight to the queue whose name equals the routing key.
                channel.BasicPublish(exchange: "",
                                     routingKey: queueName,
                                     basicProperties: null,
                                     body: messageBodyBytes);
                Console.WriteLine(" [x] Sent {0}", serializedJson);
            }
        }

    }

}
