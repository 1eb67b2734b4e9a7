/*
 * Issues and revokes login sessions for web and app clients, keeping them in Redis. Each login
 * checks the user against the database and builds a TokenResponse with company, connection and
 * permission data. It stores that object under a "Web:Token:" or "App:Token:" key, plus a per-user
 * relation key that points back to the current token so an older session can be found and deleted.
 * Logout, refresh, clear and personal-info calls all find the cached object through those same key
 * prefixes. The file also reads and writes app version records and maps a request's user agent to
 * an operating system name.
 */
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using System;
using QUASATOR.Model;
using QUASATOR.Business.Request;
using System.Collections.Generic;
using System.Linq;
using QUASATOR.Model.App;
using QUASATOR.Model.Enum.App;
using System.Web;

namespace QUASATOR.Business
{
    /// <summary>
    /// Uses redisHelper and MainDBConn, which are not declared here, so they must come from
    /// BaseBussiness.
    /// </summary>
    public class AuthBussiness: BaseBussiness
    {
        /// <summary>
        /// One user data-access object per instance, built from the decrypted main connection
        /// string and shared by Login, AppLogin and RefreshUserToken.
        /// </summary>
        BaseBLL<SystemUser> userdal = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false);

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public BaseResponse Login(LoginReq req)
        {
            // Stays null unless every step succeeds, so callers get null for a wrong password, an
            // inactive user or an empty token.
            BaseResponse response = null;
            // The identifier may match UserID, Tel or Email, and the typed password is
            // DES-encrypted with the "ScretKey" setting before comparison, so stored passwords
            // must be in that encrypted form.
            var sysuser = userdal.GetObject(u => (u.UserID == req.UserID || u.Tel == req.UserID || u.Email == req.UserID) && u.Password == DefaultFunction.DESEncrypt(req.PassWord, SettingConfigHelper.GetSettingConfig("ScretKey")));
            // IsValid is a string flag; only the exact value "1" counts as an active user.
            if (sysuser != null && sysuser.IsValid == "1")
            {
                //检查Redis是否已有该用户token
                string userRelationKey = "Web:Token:UserRelationToken:" + sysuser.UserID;
                // The relation key holds the user's last web token, which is how one user is
                // limited to one live web session.
                string token = redisHelper.StringGet<string>(userRelationKey);
                if (!string.IsNullOrEmpty(token))
                {
                    // Only the old session entry is removed here; the relation key itself is
                    // overwritten with the new token further down.
                    redisHelper.KeyDelete("Web:Token:" + token);
                }

                // The token is derived from the identifier the caller typed (UserID, Tel or
                // Email), not from sysuser.UserID.
                token = req.UserID.ToAesEncryptCodeKey();

                if (!string.IsNullOrEmpty(token))
                {
                    TokenResponse tokenResponse = new TokenResponse()
                    {
                        CompanyID = sysuser.CompanyID,
                        IsRegister = sysuser.IsRegister,
                        IsValid = sysuser.IsValid,
                        RecordID=sysuser.RecordID,
                        UserID=sysuser.UserID,
                        UserName=sysuser.UserName
                    };
                    // Unlike AppLogin, a missing or inactive company does not stop the web login;
                    // the token is still issued, just without connection strings, company status
                    // or start time.
                    var companyinfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.CompanyID == sysuser.CompanyID);
                    if (companyinfo != null && companyinfo.Isvalid == "1")
                    {
                        // Only the exact setting value "true" selects the network connection
                        // string; any other value uses DBconnstr.
                        if (StringHelper.NullToString(SettingConfigHelper.GetSettingConfig("IsUsedNetworkIP")) == "true")
                        {
                            tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                        }
                        else
                        {
                            tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.DBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                        }
                        // NetWorkDBconnstr is always filled in, whichever string went into
                        // DBconnstr, and both are stored DES-encrypted with the same key.
                        tokenResponse.NetWorkDBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                        // The token field of the cached object holds the company's RecordID, not
                        // the session token returned to the caller.
                        tokenResponse.token = companyinfo.RecordID; 
                        tokenResponse.CStatus = companyinfo.Status;
                        tokenResponse.StartTime = companyinfo.StartTime;
                    }
                    // A registered user is given the whole company menu list; any other user gets
                    // the list filtered by UserID.
                    if (tokenResponse.IsRegister)
                    {
                        tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID).Select(u => u.ModuleID.Trim()).ToList();
                    }
                    else
                    {
                        tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID, tokenResponse.UserID).Select(u => u.ModuleID.Trim()).ToList();
                    }

                    // Only privileges with IsAuth set are kept, with their IDs trimmed so later
                    // string comparisons are not thrown off by padding.
                    tokenResponse.authPrivilege = new SystemBussiness().GetAuthUserPrivilegeList(tokenResponse.CompanyID, tokenResponse.IsRegister, tokenResponse.UserID).Where(u => u.IsAuth).Select(u => u.PrivilegeID.Trim()).ToList();

                    response = new BaseResponse();
                    response.Token = token;
                    // The client is told 86400 seconds (one day), while the Redis entries below
                    // are written with a 30-day lifetime.
                    response.ExpireSeconds = 60 * 60 * 24;
                    response.OpenNewVersion = 1; //先全部开启新版
                    response.OpenNewVersionModuleList = new List<string>();
                    // Each hash field is a module ID whose value is a list of company IDs. A list
                    // containing -1 means "every company except those listed": [-1, 5] adds the
                    // module for company 7 but not for company 5. Without -1, the list names the
                    // only companies that get it: [5] adds it just for company 5.
                    var moduleIDs = redisHelper.HashKeys<string>("Web:HashOpenNewVersionModuleList");
                    foreach(string moduleID in moduleIDs)
                    {
                        var companyIDs = redisHelper.HashGet<List<int>>("Web:HashOpenNewVersionModuleList", moduleID);
                        if(companyIDs != null && (companyIDs.Contains(-1)))
                        {
                            if(!companyIDs.Contains(tokenResponse.CompanyID))
                            {
                                //响应新版模块
                                response.OpenNewVersionModuleList.Add(moduleID);
                            }
                           
                            continue;
                        }

                        if (companyIDs != null && (companyIDs.Contains(tokenResponse.CompanyID)))
                        {
                            //响应新版模块
                            response.OpenNewVersionModuleList.Add(moduleID);
                            continue;
                        }
                    }

                    // Both the session entry and the user-to-token relation get the same 30-day
                    // lifetime, so the relation does not outlive the session it points to.
                    redisHelper.StringSet("Web:Token:" + token, tokenResponse, new TimeSpan(30, 0, 0, 0));
                    redisHelper.StringSet("Web:Token:UserRelationToken:" + sysuser.UserID, token, new TimeSpan(30, 0, 0, 0));
                }
            }
            return response;
        }

        /// <summary>
        /// 用户退出
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool LogOut(string token)
        {
            // GetTokenResponse throws TokenException for an unknown or expired token, so logging
            // out with such a token raises an error rather than returning false.
            var tokenResponse = GetTokenResponse(token);

            string userRelationKey = "Web:Token:UserRelationToken:" + tokenResponse.UserID;
            redisHelper.KeyDelete("Web:Token:" + token);
            redisHelper.KeyDelete(userRelationKey);
            // Returns true whenever no exception occurred, whether or not the keys existed.
            return true;
        }

        /// <summary>
        /// 验证登录token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public TokenResponse GetTokenResponse(string token)
        {
            // Reads only the web prefix; an app token passed here is not found.
            var tokenResponse = redisHelper.StringGet<TokenResponse>("Web:Token:" + token);
            if (tokenResponse != null)
            {
                return tokenResponse;
            }
            else
            {
                // Callers rely on this exception, rather than a null return, to detect an invalid
                // session.
                throw new TokenException("");
            }
        }

        /// <summary>
        /// App用户登錄
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public BaseResponse AppLogin(LoginReq req)
        {
            BaseResponse response = null;
            SystemUser sysuser = null;


            // With IsNoSecret set, the user is matched on Tel alone and no password is checked.
            if (req.IsNoSecret)//通过手机号不加密登录
            {
                sysuser = userdal.GetObject(u => u.Tel == req.UserID);
            }
            else
            {
                sysuser = userdal.GetObject(u => (u.UserID == req.UserID || u.Tel == req.UserID || u.Email == req.UserID) && u.Password == DefaultFunction.DESEncrypt(req.PassWord, SettingConfigHelper.GetSettingConfig("ScretKey")));
            }

            if (sysuser != null && sysuser.IsValid == "1")
            {


                //检查Redis是否已有该用户token
                string userRelationKey = "App:Token:UserRelationToken:" + sysuser.UserID;
                string token = redisHelper.StringGet<string>(userRelationKey);

                if (!string.IsNullOrEmpty(token))
                {
                    // Both the old app session and its relation key are removed before the new
                    // token is made.
                    redisHelper.KeyDelete("App:Token:" + token);
                    redisHelper.KeyDelete(userRelationKey);
                }


                // The input is UserID + the current date as yyyyMMdd + "App", so two logins by the
                // same user on the same day give ToAesEncryptCodeKey the same input string.
                token = ((sysuser.UserID + DateTime.Now.ToString("yyyyMMdd")) + "App").ToAesEncryptCodeKey();

                if (!string.IsNullOrEmpty(token))
                {
                    TokenResponse tokenResponse = new TokenResponse()
                    {
                        CompanyID = sysuser.CompanyID,
                        IsRegister = sysuser.IsRegister,
                        IsValid = sysuser.IsValid,
                        RecordID = sysuser.RecordID,
                        UserID = sysuser.UserID,
                        UserName = sysuser.UserName,
                        Email = StringHelper.NullToString(sysuser.Email),
                        Tel = StringHelper.NullToString(sysuser.Tel)
                    };

                    // The push, device and platform values come from the request and are kept only
                    // in the app session object.
                    tokenResponse.PushID = StringHelper.NullToString(req.PushID);
                    tokenResponse.DeviceID = StringHelper.NullToString(req.DeviceID);
                    tokenResponse.Platform = StringHelper.NullToString(req.Platform);
                    var companyinfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.CompanyID == sysuser.CompanyID);
                    // A missing or inactive company ends the app login with null. The old session
                    // was already deleted above, so the user is left with no app session.
                    if (companyinfo != null && companyinfo.Isvalid == "1")
                    {
                        // Stored as a yyyy-MM-dd string, the same format used by RefreshUserToken
                        // and both personal-info methods.
                        tokenResponse.ExpirationTime = companyinfo.ExpirationTime.ToString("yyyy-MM-dd");


                        if (StringHelper.NullToString(SettingConfigHelper.GetSettingConfig("IsUsedNetworkIP")) == "true")
                        {
                            tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                        }
                        else
                        {
                            tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.DBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                        }
                        tokenResponse.NetWorkDBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                    }
                    else
                    {
                        return response;
                    }
                    if (tokenResponse.IsRegister)
                    {
                        tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID).Select(u => u.ModuleID.Trim()).ToList();
                    }
                    else
                    {
                        tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID, tokenResponse.UserID).Select(u => u.ModuleID.Trim()).ToList();
                    }

                    tokenResponse.authPrivilege = new SystemBussiness().GetAuthUserPrivilegeList(tokenResponse.CompanyID, tokenResponse.IsRegister, tokenResponse.UserID).Where(u => u.IsAuth).Select(u => u.PrivilegeID.Trim()).ToList();


                    response = new BaseResponse();
                    response.Token = token;
                    // ExpireSeconds of 0 goes with the two writes below, which pass no TimeSpan,
                    // unlike the 30-day web entries.
                    response.ExpireSeconds = 0;
                    redisHelper.StringSet("App:Token:" + token, tokenResponse);          //永久
                    redisHelper.StringSet("App:Token:UserRelationToken:" + sysuser.UserID, token);          //永久
                }
            }
            return response;
        }

        /// <summary>
        /// App用户退出
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool AppLogOut(string token)
        {
            // GetAppTokenResponse throws TokenException for an unknown token, so this call fails
            // with an exception rather than returning false.
            var tokenResponse = GetAppTokenResponse(token);

            string userRelationKey = "App:Token:UserRelationToken:" + tokenResponse.UserID;
            redisHelper.KeyDelete("App:Token:" + token);
            redisHelper.KeyDelete(userRelationKey);
            return true;
        }

        /// <summary>
        /// 更新用户Token,使用该方法必须保证永久Token
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool RefreshUserToken(string userId)
        {
            // Looks up the user's current token on both clients through the relation keys written
            // at login.
            string appUserRelationKey = "App:Token:UserRelationToken:" + userId;
            string webUserRelationKey = "Web:Token:UserRelationToken:" + userId;
            var appToken = redisHelper.StringGet<string>(appUserRelationKey);
            var webToken = redisHelper.StringGet<string>(webUserRelationKey);

            // Goes ahead if either client has a token; with neither, nothing changes and the
            // method returns false.
            if(StringHelper.IsNotNull(appToken) || StringHelper.IsNotNull(webToken))
            {
                TokenResponse tokenResponse = null;
                var appTokenResponse = redisHelper.StringGet<TokenResponse>("App:Token:" + appToken);
                var webTokenResponse = redisHelper.StringGet<TokenResponse>("Web:Token:" + webToken);
                // When both sessions exist, the web object is the one refreshed, and the result is
                // then written to every key that was found.
                if (webTokenResponse != null)
                {
                    tokenResponse = webTokenResponse;
                }
                else if (appTokenResponse != null)
                {
                    tokenResponse = appTokenResponse;
                }

                //用户信息重新赋值
                var sysuser = userdal.GetObject(u => u.UserID == tokenResponse.UserID);
                // If the user row is missing or inactive, the identity fields keep their cached
                // values; company and permission data are still reloaded.
                if (sysuser != null && sysuser.IsValid == "1")
                {
                    tokenResponse.CompanyID = sysuser.CompanyID;
                    tokenResponse.IsRegister = sysuser.IsRegister;
                    tokenResponse.IsValid = sysuser.IsValid;
                    tokenResponse.RecordID = sysuser.RecordID;
                    tokenResponse.UserID = sysuser.UserID;
                    tokenResponse.UserName = sysuser.UserName;
                    tokenResponse.Email = StringHelper.NullToString(sysuser.Email);
                    tokenResponse.Tel = StringHelper.NullToString(sysuser.Tel);
                    tokenResponse.IsRegister = sysuser.IsRegister;
                }

                var companyinfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.CompanyID == sysuser.CompanyID);
                // An inactive or missing company returns false before anything is written back,
                // leaving both cached sessions unchanged.
                if (companyinfo != null && companyinfo.Isvalid == "1")
                {
                    tokenResponse.ExpirationTime = companyinfo.ExpirationTime.ToString("yyyy-MM-dd");


                    if (StringHelper.NullToString(SettingConfigHelper.GetSettingConfig("IsUsedNetworkIP")) == "true")
                    {
                        tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                    }
                    else
                    {
                        tokenResponse.DBconnstr = DefaultFunction.DESEncrypt(companyinfo.DBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                    }
                    tokenResponse.NetWorkDBconnstr = DefaultFunction.DESEncrypt(companyinfo.NetWorkDBconnstr, SettingConfigHelper.GetSettingConfig("ScretKey"));
                }
                else
                {
                    return false;
                }
                // Rebuilds module and privilege lists with the same rules as the login methods, so
                // permission changes reach existing sessions.
                if (tokenResponse.IsRegister)
                {
                    tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID).Select(u => u.ModuleID.Trim()).ToList();
                }
                else
                {
                    tokenResponse.authModules = new SystemBussiness().GetAuthMenuList(tokenResponse.CompanyID, tokenResponse.UserID).Select(u => u.ModuleID.Trim()).ToList();
                }

                tokenResponse.authPrivilege = new SystemBussiness().GetAuthUserPrivilegeList(tokenResponse.CompanyID, tokenResponse.IsRegister, tokenResponse.UserID).Where(u => u.IsAuth).Select(u => u.PrivilegeID.Trim()).ToList();


                // Each entry is rewritten only if it was read successfully, using the same
                // two-argument write that AppLogin uses for its entries.
                if (appTokenResponse != null)
                {
                    redisHelper.StringSet("App:Token:" + appToken, tokenResponse);          //永久
                }
                if (webTokenResponse != null)
                {
                    redisHelper.StringSet("Web:Token:" + webToken, tokenResponse);          //永久
                }

                return true;
            }
            return false;
        }


        /// <summary>
        /// 通过用户id清除app，web端用户toke 注：一般用途是用户退出
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool ClearUserToken(string userId)
        {
            // Any Redis error is caught below, so this method reports failure with false rather
            // than throwing.
            try
            {
                string appUserRelationKey = "App:Token:UserRelationToken:" + userId;
                string webUserRelationKey = "Web:Token:UserRelationToken:" + userId;
                var appToken = redisHelper.StringGet<string>(appUserRelationKey);
                var webToken = redisHelper.StringGet<string>(webUserRelationKey);

                // Removes both session entries and both relation keys in one pass once either
                // client has a token.
                if (StringHelper.IsNotNull(appToken) || StringHelper.IsNotNull(webToken))
                {
                    redisHelper.KeyDelete("App:Token:" + appToken);
                    redisHelper.KeyDelete("Web:Token:" + webToken);
                    redisHelper.KeyDelete(appUserRelationKey);
                    redisHelper.KeyDelete(webUserRelationKey);
                }
                // Returns true even when the user had no token on either client.
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged with an empty TokenResponse, under the Auth module type,
                // with the userId as context.
                LogHelper.LogError("ClearUserToken", new TokenResponse(), ModuNameTypeEnum.Auth, "清空token", userId ?? "", ex);
            }

            return false;
        }

        /// <summary>
        /// 验证登录token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public TokenResponse GetAppTokenResponse(string token)
        {

             
            // App-prefix twin of GetTokenResponse, throwing TokenException on a miss; AppLogOut
            // depends on this.
            var tokenResponse = redisHelper.StringGet<TokenResponse>("App:Token:" + token);
            if (tokenResponse != null)
            {
                return tokenResponse;
            }
            else
            {
                throw new TokenException("");
            }
        }

        // <summary>
        // 获取APP登录用户基础信息
        // </summary>
        // <param name="token"></param>
        // <returns></returns>
        public TokenResponse GetPersonalInfo(string token)
        {
            // Unlike GetAppTokenResponse, a missing token gives null here instead of an exception.
            var tokenResponse = redisHelper.StringGet<TokenResponse>("App:Token:" + token);

            if (tokenResponse!=null)
            {
                // The company is looked up by the CompanyID cached in the session, so fresh data
                // is only added while that company is still active.
                var companyinfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.CompanyID == tokenResponse.CompanyID);
                if (companyinfo != null && companyinfo.Isvalid == "1")
                {
                    
                    //获取用户信息
                    var sysuser = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.UserID == tokenResponse.UserID);
                    if (sysuser!=null)
                    {
                        // These updates change only the returned object; the cached Redis entry is
                        // not rewritten.
                        tokenResponse.Email = sysuser.Email;
                        tokenResponse.Tel = sysuser.Tel;
                        tokenResponse.UserName = sysuser.UserName;
                        tokenResponse.IsRegister = sysuser.IsRegister;
                    }
                    // Set even when the user row is missing, as long as the company is active.
                    tokenResponse.ExpirationTime = companyinfo.ExpirationTime.ToString("yyyy-MM-dd");
                }
            }
            return tokenResponse;
        }

        /// <summary>
        /// 获取Web登录用户基础信息
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public TokenResponse GetWebPersonalInfo(string token)
        {
            // Same flow as GetPersonalInfo but reads the web prefix; it returns null for an
            // unknown token and does not update Redis.
            var tokenResponse = redisHelper.StringGet<TokenResponse>("Web:Token:" + token);
            if (tokenResponse!=null)
            {
                var companyinfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.CompanyID == tokenResponse.CompanyID);
                if (companyinfo != null && companyinfo.Isvalid == "1")
                {

                    //获取用户信息
                    var sysuser = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false).GetObject(u => u.UserID == tokenResponse.UserID);
                    if (sysuser != null)
                    {
                        tokenResponse.Email = sysuser.Email;
                        tokenResponse.Tel = sysuser.Tel;
                        tokenResponse.UserName = sysuser.UserName;
                        tokenResponse.IsRegister = sysuser.IsRegister;
                    }
                    tokenResponse.ExpirationTime = companyinfo.ExpirationTime.ToString("yyyy-MM-dd");
                }
            }
            return tokenResponse;
        }


        /// <summary>
        /// 获取APP端版本
        /// </summary>
        /// <param name="Platform"></param>
        /// <returns></returns>
        public VersionResponse GetAppVersion(PlatformTypeEnum Platform)
        {

            // The hash field is the enum member's name, so LoadAppVersion must be called with the
            // same enum for a read to find it.
            return redisHelper.HashGet<VersionResponse>("App:HashVersion", Platform.ToString());
        }

        /// <summary>
        /// 加载APP端版本
        /// </summary>
        /// <param name="Platform"></param>
        /// <param name="VersionNumber"></param>
        /// <returns></returns>
        public bool LoadAppVersion(PlatformTypeEnum Platform, string VersionNumber)
        {
            // The current and minimum versions are both set to the given value.
            return redisHelper.HashSet("App:HashVersion", Platform.ToString(), new VersionResponse() { VersionNumber = VersionNumber, MinVersionNumber = VersionNumber });
        }

        /// <summary>    
        /// 获取当前操作系统    
        /// </summary>    
        /// <returns></returns>    
        public static String GetOSName()
        {
            // Static and tied to HttpContext.Current. Outside a request, or with no user agent,
            // the exception is caught and an empty string is returned.
            try
            {
                // Used as the result when the user agent matches none of the patterns below.
                var detaile = HttpContext.Current.Request.Browser.Platform;
                string s = HttpContext.Current.Request.UserAgent;
                // Checks run in order of first match, so the more specific "NT 5.2" and "NT 5.1"
                // must come before "NT 5", which they also contain.
                if (s.Contains("NT 10.0"))
                {
                    detaile = "Windows 10";
                }
                else if (s.Contains("NT 6.4"))//win10预览版隐藏版本号 
                    detaile = "Windows 10";
                else if (s.Contains("NT 6.3"))
                    detaile = "Windows 8.1";
                else if (s.Contains("NT 6.2"))
                    detaile = "Windows8/Server 2012";
                else if (s.Contains("NT 6.1"))
                    detaile = "Windows7/Server 2008 R2";
                else if (s.Contains("NT 6.0"))
                    detaile = "Windows Vista/Server 2008";
                else if (s.Contains("NT 5.2"))
                    detaile = "Windows Server 2003";
                else if (s.Contains("NT 5.1"))
                    detaile = "WindowsXP";
                else if (s.Contains("NT 5"))
                    detaile = "Windows2000";
                else if (s.Contains("NT 4"))
                    detaile = "WindowsNT4.0";
                else if (s.Contains("Me"))
                    detaile = "WindowsMe";
                else if (s.Contains("98"))
                    detaile = "Windows98";
                else if (s.Contains("95"))
                    detaile = "Windows95";
                else if (s.Contains("Mac"))
                    detaile = "Mac";
                else if (s.Contains("Unix"))
                    detaile = "UNIX";
                else if (s.Contains("Linux"))
                    detaile = "Linux";
                else if (s.Contains("SunOS"))
                    detaile = "SunOS";
                // For example, a user agent containing "Windows NT 6.1" returns "Windows7/Server
                // 2008 R2", and an unmatched one returns the browser's Platform value.
                return detaile;
            }
            catch (Exception)
            {

                return "";
            }
        }
    }
}
