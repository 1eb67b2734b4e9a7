/*
 * Saves one section of an Amazon listing edit, chosen by the request's DataType: info, price,
 * images, description, moreDetail or keywords. It first resolves the caller from the token and
 * checks SellerID, SKU and, for most sections, Title. It then fills a listing model with the
 * common fields plus only that section's fields, validating them in place. A valid section is
 * passed, with the caller's host address, to the matching ListingBussiness save method, and the
 * AjaxResult that method returns becomes the outcome. A failed check sets a failing result and
 * jumps by goto to the SaveEidt label, where Status picks message code 2000 with a fixed text, or
 * 4002 with the result's Msg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.SessionState;
using QUASATOR.Business;
using QUASATOR.Business.Listing;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;

namespace QUASATOR.WebApi.Controllers {
    /// <summary>
    ///listingAmazong
    /// </summary>
    public partial class ListingController : BaseController
    {
        #region 保存上传修改的数据


        /// <summary>
        /// Carries ModulePrivilegeAuthorize with this module ID and accepts only POST. The body
        /// binds to Amazon_Add_New_ProductRequest, whose DataType selects which part of the listing
        /// is saved below.
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]//Amazon Listing上传
        [HttpPost]
        public IHttpActionResult SaveAmazonListingEidt(Amazon_Add_New_ProductRequest request)
        {
            // re is the envelope that is returned at the end. Only its MessageCode and
            // MessageContent are set, and both are set after the SaveEidt label.
            QUASATOR.WebApi.Models.ReturnResponse<BaseResponse> re = new WebApi.Models.ReturnResponse<BaseResponse>();
            // The caller is resolved from the request token, and a null response ends the action
            // with TokenException before any validation runs. u supplies AddUser, the CompanyID
            // used in image upload paths, and the argument for every ListingBussiness constructed
            // below.
            TokenResponse u = this.authBussiness.GetTokenResponse(Token());
            if (u == null) {
                throw new TokenException("");
            }

            // result holds the outcome of whichever branch runs. Failed checks set Status false
            // and a Msg on this instance, while a successful trip to the business layer replaces
            // the whole object with the one that layer returns.
            AjaxResult result = new AjaxResult();


            string SellerID = request.SellerID;
            string SKU = request.SKU;
            string Title = request.Title;
            string DataType = request.DataType;
            // DetailID is copied to model.ID, so every section is saved against the same row of
            // the request.
            int DetailID = request.ID;

            // SellerID and SKU are required for every section. If either is empty, the switch is
            // skipped and control falls through to the response mapping with Status false.
            if (string.IsNullOrEmpty(SellerID) || string.IsNullOrEmpty(SKU))
            {
                result.Status = false;
                result.Msg = "缺少 店铺,Site 或 SKU";
            }
            else if (string.IsNullOrEmpty(Title)&&DataType!= "images" && DataType != "price"){
                result.Status = false;
                result.Msg = "缺少 Title";
            }
            else
            {
                // Every section gets the seller, SKU, user, Submit status, row ID and Title. Each
                // case adds only its own fields and sets DataType to its section name before
                // saving.
                QUASATOR.Model.Listing.Amazon_Add_New_Product model = new Model.Listing.Amazon_Add_New_Product();
                model.SellerID = SellerID;
                model.SKU = SKU;
                model.AddUser = u.UserID;
                model.Status = "Submit";
                model.ID = DetailID;
                model.Title = Title;

                // hava records whether at least one optional field was supplied. The images and
                // moreDetail sections refuse to call the business layer while it is still false.
                bool hava = false;
                // DataType is matched against exact, case-sensitive strings. Any other value,
                // including null, reaches the default branch.
                switch (DataType) {
                    
                    // info saves Title and Brand with the common fields. It has no checks beyond
                    // the Title check made before the switch.
                    case "info":
                        string Brand = request.Brand;

                        model.Title = Title;
                        model.Brand = Brand;
                        model.Status = "Submit";
                        model.DataType = "info";

                        // Each save method receives the model and the caller's host address, taken
                        // from the current HttpContext request.
                        result = new ListingBussiness(u).SaveInfo(model, System.Web.HttpContext.Current.Request.UserHostAddress);

                        break;
                    case "price":
                        decimal ItemPrice = 0;//价格
                        // The price is converted through its string form, and a value that does
                        // not parse leaves ItemPrice at 0. Only a positive price is copied, so 0
                        // or a negative value leaves model.ItemPrice unset.
                        decimal.TryParse(request.ItemPrice.ToString(), out ItemPrice);
                        if (ItemPrice > 0)
                        {
                            model.ItemPrice = ItemPrice;
                        }

                        decimal SalePrice = 0;//促销价格
                        // SalePrice follows the same parse-to-zero rule, but it is copied to the
                        // model only inside the date check below.
                        decimal.TryParse(request.SalePrice.ToString(), out SalePrice);

                        // These starting values never reach the model. The dates are copied only
                        // after both TryParse calls succeed, and a successful parse overwrites
                        // them.
                        DateTime SaleStartDate = DateTime.Parse("1900-1-1");//促销开始时间
                        DateTime SaleEndDate = DateTime.Parse("1900-1-1");//促销结束时间
                        // At least one of the two prices must be positive. For example, ItemPrice
                        // 0 with SalePrice 0 is rejected here, while ItemPrice 0 with SalePrice
                        // 9.99 continues and then needs both sale dates.
                        if (ItemPrice <= 0 && SalePrice <= 0)
                        {
                            result.Status = false;
                            result.Msg = "Standard Price 和 Sale Price最少填一项";
                            goto SaveEidt;
                        }
                        else
                        { 
                            // A positive SalePrice needs both dates to parse. If either one fails,
                            // the request is rejected and no sale price, start date or end date is
                            // saved. A SalePrice of 0 skips this block, so only ItemPrice reaches
                            // SavePrice.
                            if (SalePrice > 0)
                            {
                                //判断 开始时间 和 结束时间
                                if (!DateTime.TryParse(request.SaleStartDate.ToString(), out SaleStartDate) || !DateTime.TryParse(request.SaleEndDate.ToString(), out SaleEndDate))
                                {
                                    result.Status = false;
                                    result.Msg = "促销开始时间、结束时间格式不正确";
                                    goto SaveEidt;
                                }
                                else
                                {
                                    model.SalePrice = SalePrice;
                                    model.SaleStartDate = SaleStartDate;
                                    model.SaleEndDate = SaleEndDate;
                                }
                            }
                        }

                        // DataType is set only after the price checks pass, immediately before
                        // SavePrice.
                        model.DataType = "price";
                        result = new ListingBussiness(u).SavePrice(model, System.Web.HttpContext.Current.Request.UserHostAddress);
                        break;

                    case "images":

                        // A value that contains "http" anywhere is kept as it is. A non-empty
                        // value without it is handled as a comma-separated header and base64
                        // payload, and an empty value is skipped. The swatch image and the eight
                        // other images repeat these exact steps.
                        string MainImageURL = StringHelper.NullToStringTrim(request.MainImageURL);//主图 URL
                       
                        if (!String.IsNullOrEmpty(MainImageURL) && MainImageURL.IndexOf("http") < 0) {
                            // After splitting on commas, photo[0] is the header (for example
                            // data:image/png;base64) and photo[1] is the base64 payload.
                            var photo = MainImageURL.Split(',');
                            // A null extension means the header did not name an image type. That
                            // rejects the whole request, and none of the later images are
                            // processed.
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            // The decoded bytes are passed to ImageUpLoadHelper.CutImage with 800
                            // and 800. CutImage returns another base64 string, which is decoded
                            // again before upload.
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            // The MemoryStream wraps the bytes produced by CutImage, which are the
                            // bytes handed to Upload.
                            Stream stream = new MemoryStream(base64Res);
                            // The file name is the current time to the second in yyMMddHHmmss
                            // form, a unique suffix, plus the extension from the header.
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            // The file goes under listingupload/<yyyy-MM-dd>/<CompanyID>, using
                            // today's date and the caller's company. The string that Upload
                            // returns replaces the local value, so the model stores that value
                            // instead of the encoded data.
                            MainImageURL = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // For the swatch image: same test, extension check, CutImage step and
                        // upload as the main image, with the result written back to
                        // SwatchImageURL.
                        string SwatchImageURL = StringHelper.NullToStringTrim(request.SwatchImageURL);//色彩图 block color 
                        if (!String.IsNullOrEmpty(SwatchImageURL) && SwatchImageURL.IndexOf("http") < 0)
                        {
                            var photo = SwatchImageURL.Split(',');
                            // The extension check runs before any decoding, so a bad header is
                            // reported with the image-format message rather than failing during
                            // conversion.
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            // Each uploaded image gets its own time-plus-GUID name, so images
                            // uploaded in the same second do not share a file name.
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            SwatchImageURL = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 1 uses the same sequence. Images are handled in the order
                        // main, swatch, then 1 to 8, so when a later header fails, the earlier
                        // images have already been uploaded.
                        string OtherImageURL1 = StringHelper.NullToStringTrim(request.OtherImageURL1);//其他图1
                        if (!String.IsNullOrEmpty(OtherImageURL1) && OtherImageURL1.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL1.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL1 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 2: same sequence as the blocks above.
                        string OtherImageURL2 = StringHelper.NullToStringTrim(request.OtherImageURL2);//其他图2
                        if (!String.IsNullOrEmpty(OtherImageURL2) && OtherImageURL2.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL2.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL2 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 3: same sequence as the blocks above.
                        string OtherImageURL3 = StringHelper.NullToStringTrim(request.OtherImageURL3);//其他图3
                        if (!String.IsNullOrEmpty(OtherImageURL3) && OtherImageURL3.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL3.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL3 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 4: same sequence as the blocks above.
                        string OtherImageURL4 = StringHelper.NullToStringTrim(request.OtherImageURL4);//其他图4
                        if (!String.IsNullOrEmpty(OtherImageURL4) && OtherImageURL4.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL4.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL4 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 5: same sequence as the blocks above.
                        string OtherImageURL5 = StringHelper.NullToStringTrim(request.OtherImageURL5);//其他图5
                        if (!String.IsNullOrEmpty(OtherImageURL5) && OtherImageURL5.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL5.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL5 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 6: same sequence as the blocks above.
                        string OtherImageURL6 = StringHelper.NullToStringTrim(request.OtherImageURL6);//其他图6
                        if (!String.IsNullOrEmpty(OtherImageURL6) && OtherImageURL6.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL6.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL6 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 7: same sequence as the blocks above.
                        string OtherImageURL7 = StringHelper.NullToStringTrim(request.OtherImageURL7);//其他图7
                        if (!String.IsNullOrEmpty(OtherImageURL7) && OtherImageURL7.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL7.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL7 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Other image 8 is the last image processed, with the same steps as the
                        // others.
                        string OtherImageURL8 = StringHelper.NullToStringTrim(request.OtherImageURL8);//其他图8
                        if (!String.IsNullOrEmpty(OtherImageURL8) && OtherImageURL8.IndexOf("http") < 0)
                        {
                            var photo = OtherImageURL8.Split(',');
                            string ext = GetImageExtension(photo[0]);
                            if (ext == null)
                            {
                                result.Status = false;
                                result.Msg = "图片格式不正确";
                                goto SaveEidt;
                            }
                            var base64 = Convert.FromBase64String(photo[1]);
                            string imagestr = QUASATOR.Common.ImageUpLoadHelper.CutImage(base64, 800, 800);

                            var base64Res = Convert.FromBase64String(imagestr);
                            Stream stream = new MemoryStream(base64Res);
                            string stfName = DateTime.Now.ToString("yyMMddHHmmss") + Guid.NewGuid().ToString("N") + "." + ext;
                            OtherImageURL8 = QUASATOR.Common.ImageUpLoadHelper.Upload(string.Format("listingupload/{0}/{1}", DateTime.Now.ToString("yyyy-MM-dd"), u.CompanyID), stfName, stream);
                        }

                        // Only non-empty values are copied, so an omitted image leaves its model
                        // field unset. Any one of the ten images is enough to set hava.
                        if (!string.IsNullOrEmpty(MainImageURL))
                        {
                            model.MainImageURL = MainImageURL;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(SwatchImageURL))
                        {
                            model.SwatchImageURL = SwatchImageURL;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL1))
                        {
                            model.OtherImageURL1 = OtherImageURL1;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL2))
                        {
                            model.OtherImageURL2 = OtherImageURL2;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL3))
                        {
                            model.OtherImageURL3 = OtherImageURL3;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL4))
                        {
                            model.OtherImageURL4 = OtherImageURL4;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL5))
                        {
                            model.OtherImageURL5 = OtherImageURL5;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL6))
                        {
                            model.OtherImageURL6 = OtherImageURL6;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL7))
                        {
                            model.OtherImageURL7 = OtherImageURL7;
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(OtherImageURL8))
                        {
                            model.OtherImageURL8 = OtherImageURL8;
                            hava = true;
                        }


                        // SaveImages runs only when at least one image was supplied. Otherwise
                        // this branch sets just Msg, and Status keeps the value the AjaxResult
                        // started with, which then decides the response code.
                        if (hava)
                        {
                            model.DataType = "images";
                            result = new ListingBussiness(u).SaveImages(model, System.Web.HttpContext.Current.Request.UserHostAddress);
                        }
                        else {
                            result.Msg = "最少填写一项才能保存";
                        }
                        break;

                    // Every description field passes through StringHelper.NullToStringTrim before
                    // the emptiness checks and before it is copied to the model.
                    case "description":
                        model.DataType = "description";
                        model.Description = StringHelper.NullToStringTrim(request.Description);
                        model.BulletPoint1 = StringHelper.NullToStringTrim(request.BulletPoint1);
                        model.BulletPoint2 = StringHelper.NullToStringTrim(request.BulletPoint2);
                        model.BulletPoint3 = StringHelper.NullToStringTrim(request.BulletPoint3);
                        model.BulletPoint4 = StringHelper.NullToStringTrim(request.BulletPoint4);
                        model.BulletPoint5 = StringHelper.NullToStringTrim(request.BulletPoint5);
                        model.CPSIAWarning = StringHelper.NullToStringTrim(request.CPSIAWarning);

                        if (!string.IsNullOrEmpty(model.Description))
                        {
                            hava = true;
                        }
                        if (!string.IsNullOrEmpty(model.CPSIAWarning))
                        {
                            hava = true;
                        }
                        // Sbullet collects the non-empty bullet points so that they can be
                        // counted.
                        List<string> Sbullet = new List<string>();
                        if (!string.IsNullOrEmpty(model.BulletPoint1))
                        {
                            Sbullet.Add(model.BulletPoint1);
                        }
                        if (!string.IsNullOrEmpty(model.BulletPoint2))
                        {
                            Sbullet.Add(model.BulletPoint2);
                        }
                        if (!string.IsNullOrEmpty(model.BulletPoint3))
                        {
                            Sbullet.Add(model.BulletPoint3);
                        }
                        if (!string.IsNullOrEmpty(model.BulletPoint4))
                        {
                            Sbullet.Add(model.BulletPoint4);
                        }
                        if (!string.IsNullOrEmpty(model.BulletPoint5))
                        {
                            Sbullet.Add(model.BulletPoint5);
                        }
                        // Bullet points are all-or-nothing: zero or five pass, and one to four are
                        // rejected. The message states the reason: saving any bullet replaces the
                        // stored set. For example, three filled bullets stop the request here.
                        if (Sbullet.Count > 0 && Sbullet.Count < 5) {
                            result.Status = false;
                            result.Msg = "Bullet Point 要么5项都填，要么都不填，因为只要填了其中一项，就会覆盖之前的";
                            goto SaveEidt;
                        }
                        // Opening and closing script, span and font tags are removed
                        // case-insensitively, and the text between them is kept. For example,
                        // <SPAN class="a">Blue</span> becomes Blue. Other tags pass through
                        // unchanged.
                        if (!string.IsNullOrEmpty(model.Description)) {
                            model.Description = Regex.Replace(model.Description, @"<script[^>]*?>", "", RegexOptions.IgnoreCase);
                            model.Description = Regex.Replace(model.Description, @"</script>", "", RegexOptions.IgnoreCase); 
                            model.Description = Regex.Replace(model.Description, @"<span[^>]*?>", "", RegexOptions.IgnoreCase);
                            model.Description = Regex.Replace(model.Description, @"</span>", "", RegexOptions.IgnoreCase);
                            model.Description = Regex.Replace(model.Description, @"<font[^>]*?>", "", RegexOptions.IgnoreCase);
                            model.Description = Regex.Replace(model.Description, @"</font>", "", RegexOptions.IgnoreCase);
                        }
                        // SavDescription runs without a hava check, once the bullet rule has
                        // passed.
                        result = new ListingBussiness(u).SaveDescription(model, System.Web.HttpContext.Current.Request.UserHostAddress);
                        break;

                    // moreDetail copies every weight, dimension and unit first, then checks and
                    // normalises them in place before deciding whether to save.
                    case "moreDetail":
                        model.DataType = "moreDetail";
                        model.ShippingWeight = request.ShippingWeight;
                        model.ShippingWeightUnit = request.ShippingWeightUnit;
                        model.ItemLength = request.ItemLength;
                        model.ItemLengthUnit = request.ItemLengthUnit;
                        model.ItemWidth = request.ItemWidth;
                        model.ItemHeight = request.ItemHeight;
                        model.ItemWeight = request.ItemWeight;
                        model.ItemWeightUnit = request.ItemWeightUnit;

                        model.PackageLength = request.PackageLength;
                        model.PackageLengthUnit = request.PackageLengthUnit;
                        model.PackageWidth = request.PackageWidth;
                        model.PackageHeight = request.PackageHeight;
                        model.PackageWeight = request.PackageWeight;
                        model.PackageWeightUnit = request.PackageWeightUnit;

                        //Shipping Weight:
                        if (model.ShippingWeight>0)
                        {
                            // A positive shipping weight needs a unit. A null weight compares
                            // false in the test above, so a null or non-positive weight goes to
                            // the else branch and is set to null.
                            if (string.IsNullOrEmpty(model.ShippingWeightUnit))
                            {
                                result.Status = false;
                                result.Msg = "请选择Shipping Weight的单位！";
                                goto SaveEidt;
                            }
                            hava = true;
                        }
                        else
                        {
                            model.ShippingWeight = null;
                        }


                        //商品
                        if (model.ItemWeight > 0 && model.ItemWeight!=null)
                        {
                            // Item and package weights follow the same rule: a positive weight
                            // needs its unit, and any other value becomes null.
                            if (string.IsNullOrEmpty(model.ItemWeightUnit))
                            {
                                result.Status = false;
                                result.Msg = "请选择产品重量单位！";
                                goto SaveEidt;
                            }
                            hava = true;
                        }
                        else
                        {
                            model.ItemWeight = null;
                        }

                        //包装
                        if (model.PackageWeight > 0 && model.PackageWeight!=null)
                        {
                            // A missing package weight unit rejects the request before any
                            // dimension is checked.
                            if (string.IsNullOrEmpty(model.PackageWeightUnit))
                            {
                                result.Status = false;
                                result.Msg = "请选择包装重量单位！";
                                goto SaveEidt;
                            }
                            hava = true;
                        }
                        else
                        {
                            model.PackageWeight = null;
                        }

                        // A positive item length, width or height needs ItemLengthUnit, the single
                        // unit shared by all three item dimensions. Null dimensions compare false
                        // and do not trigger this check.
                        if (model.ItemLength > 0 || model.ItemWidth > 0 || model.ItemHeight > 0)
                        {
                            //尺寸
                            if (string.IsNullOrEmpty(model.ItemLengthUnit))
                            {
                                result.Status = false;
                                result.Msg = "请选择产品尺寸计量单位！";
                                goto SaveEidt;
                            }
                            hava = true;
                        }


                        // Package length, width and height share PackageLengthUnit in the same
                        // way.
                        if (model.PackageLength > 0 || model.PackageWidth > 0 || model.PackageHeight > 0)
                        {
                            //尺寸
                            if (string.IsNullOrEmpty(model.PackageLengthUnit))
                            {
                                result.Status = false;
                                result.Msg = "请选择包装尺寸计量单位！";
                                goto SaveEidt;
                            }
                            hava = true;
                        }

                        //前端传回来的 不可能为 -1 只可能为 0，为负数或者0的都不保存，转成null
                        if (model.PackageLength != null && model.PackageLength <= 0)
                        {
                            // Remaining non-positive dimensions become null so they are not
                            // stored. For example, PackageLength 0 with PackageWidth 12 keeps the
                            // width at 12 and sets the length to null.
                            model.PackageLength = null;
                        }
                        if (model.PackageWidth != null && model.PackageWidth <= 0)
                        {
                            model.PackageWidth = null;
                        }
                        if (model.PackageHeight != null && model.PackageHeight <= 0)
                        {
                            model.PackageHeight = null;
                        }
                        if (model.PackageWeight != null && model.PackageWeight <= 0)
                        {
                            model.PackageWeight = null;
                            // Clearing a weight also empties its unit text.
                            model.PackageWeightUnit = "";
                        }

                        if (model.ItemLength != null && model.ItemLength <= 0)
                        {
                            model.ItemLength = null;
                        }
                        if (model.ItemWidth != null && model.ItemWidth <= 0)
                        {
                            model.ItemWidth = null;
                        }
                        if (model.ItemHeight != null && model.ItemHeight <= 0)
                        {
                            model.ItemHeight = null;
                        }
                        if (model.ItemWeight != null && model.ItemWeight <= 0)
                        {
                            model.ItemWeight = null;
                            model.ItemWeightUnit = "";
                        }

                        // SaveMoreDetail runs only if a positive weight or dimension group set
                        // hava. Otherwise only Msg is set, as in the images section.
                        if (hava)
                        {
                            result = new ListingBussiness(u).SaveMoreDetail(model, System.Web.HttpContext.Current.Request.UserHostAddress);
                        }
                        else {
                            result.Msg = "最少填写一项才能保存";
                        }
                        break;

                    case "keywords":

                        // For this section, only SearchTerms1 is read from the request, and it
                        // must be non-empty.
                        string SearchTerms1 = request.SearchTerms1;
                        if (string.IsNullOrEmpty(SearchTerms1))
                        {
                            result.Status = false;
                            result.Msg = "请输入 Search Terms";
                            goto SaveEidt;
                        }
                        else {
                            model.SearchTerms1 = SearchTerms1;
                        }
                       

                        model.DataType = "keywords";
                        // Beyond the common fields, SaveSearchTerms receives only SearchTerms1 and
                        // DataType.
                        result = new ListingBussiness(u).SaveSearchTerms(model, System.Web.HttpContext.Current.Request.UserHostAddress);
                        break;
                    // An unrecognised DataType is rejected without constructing ListingBussiness.
                    default: {
                            result.Status = false;
                            result.Msg = "数据类型错误";
                            break;
                        }
                }
            }
         // Every path ends at this label, either by goto from a failed check or after the if/else
         // and switch. Only result.Status decides which response is built.
         SaveEidt:

            if (result.Status)
            {
                // Success returns code 2000 with a fixed message. Failure returns 4002 with
                // result.Msg, so the text from a check or from the business layer reaches the
                // caller.
                re.MessageCode = 2000;
                re.MessageContent = "保存成功";
            }
            else {
                re.MessageCode = 4002;
                re.MessageContent = result.Msg;
            }

            // The envelope's GetResponse supplies the IHttpActionResult returned by the action.
            return re.GetResponse();
        }

        /// <summary>
        /// Reads the extension from a data-URL style header so it can be used in the upload file
        /// name. It returns null to reject the header.
        /// </summary>
        private static string GetImageExtension(string header)
        {
            // For data:image/png;base64, the part before the first ';' is data:image/png.
            // Splitting that on '/' gives data:image and png, so ext is png.
            string[] parts = header.Split(';')[0].Split('/');
            // A header with no '/' before its first ';' has no subtype, so it is rejected.
            if (parts.Length < 2) return null;
            string ext = parts[1];
            // An empty subtype, or one containing characters that GetInvalidFileNameChars lists,
            // is rejected, because ext becomes part of the stored file name.
            if (ext.Length == 0 || ext.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return null;
            // The extension must map through MimeMapping to an image/ MIME type. png maps to
            // image/png and passes, while the plain from data:text/plain maps to a non-image type,
            // so null is returned.
            if (!MimeMapping.GetMimeMapping("image." + ext).StartsWith("image/", StringComparison.OrdinalIgnoreCase)) return null;
            return ext;
        }
        #endregion

    }
}
