/*
 * Manages the stored flags through JalvaviaFlagRepository: listing them as FlagResponse objects,
 * adding one with a generated code and colour, updating several at once, and deleting by code.
 * Each write first loads the stored flags with GetFlagList and checks the request against that
 * snapshot before calling the repository. Both branches of AddFlag create flags with FlagType "1",
 * UpdateFlags refuses any change of type, and DeleteFlag refuses rows with FlagType "0", so this
 * class never creates or removes type "0" flags. New codes are the current maximum plus one, and
 * the same number becomes the sort position.
 */
using QUASATOR.DAL.DRAVOZASystem;
using QUASATOR.Model;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SqlSugarEntity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Business.Jalvavia
{
    public class JalvaviaFlagBussiness : BaseServices<JalvaviaFlag>
    {
        private readonly TokenResponse _tokenResponse = null;
        private readonly JalvaviaFlagRepository flagRepository = null;

        /// <summary>
        /// The lock object is per instance, so it only serialises AddFlag calls made on the same
        /// JalvaviaFlagBussiness object.
        /// </summary>
        private readonly object lockObj = new object();

        public JalvaviaFlagBussiness(TokenResponse tokenResponse) : base(tokenResponse)
        {
            _tokenResponse = tokenResponse;
            // The repository uses the connection string that the base service resolved from the
            // token.
            flagRepository = new JalvaviaFlagRepository(this.SQLConnString);
        }

        public List<FlagResponse> GetAllFlag()
        {
            int totalCount = 0;
            var flags = flagRepository.GetFlagList(ref totalCount, 1, 20, false);
            // This is a field-for-field copy of each entity; it differs from GetFlagList only in
            // the fixed page 1 of 20 and the false passed as the last repository argument.
            var flagResponses = flags.Select(t => new FlagResponse()
            {
                BgColor = t.bgColor,
                FlagCode = t.FlagCode,
                FlagName = t.FlagName,
                FlagType = t.FlagType,
                SortNo = t.SortNo,
                Updater = t.Updater,
                UpdateTime = t.UpdateTime,

            }).ToList();
            return flagResponses;
        }

        public List<FlagResponse> GetFlagList(ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            // totalCount is filled in by the repository through the ref argument, so callers read
            // the count after this returns.
            var flags = flagRepository.GetFlagList(ref totalCount, pageIndex, pageSize, true);
            var flagResponses = flags.Select(t => new FlagResponse()
            {
                BgColor = t.bgColor,
                FlagCode = t.FlagCode,
                FlagName = t.FlagName,
                FlagType = t.FlagType,
                SortNo = t.SortNo,
                Updater = t.Updater,
                UpdateTime = t.UpdateTime,

            }).ToList();
            return flagResponses;
        }

        public JsonResult<bool> AddFlag(string flagName, string UserID)
        {
            // Both checks run before the lock is taken, so invalid requests never wait on other
            // adds.
            if (string.IsNullOrEmpty(flagName))
                return JsonResult<bool>.Fail(false, 500, "请填写标记名称");

            if (string.IsNullOrEmpty(UserID))
                return JsonResult<bool>.Fail(false, 500, "请填写用户ID");

            lock (lockObj)
            {
                int totalCount = 0;
                // The read of existing flags and the insert happen under the same lock, so adds on
                // this instance see each other's codes and names.
                var flags = flagRepository.GetFlagList(ref totalCount, 1, 20, false);

                //背景颜色
                string bgColor = string.Empty;
                // A random palette colour is picked first as a fallback; it is kept only when
                // there are no existing flags or every palette colour is already in use.
                var totalColorSource = GetColorSource();
                Random rm = new Random();
                int randomIndex = rm.Next(0, totalColorSource.Count - 1);
                bgColor = totalColorSource[randomIndex];

                // The first flag ever added gets code 5 and sort number 5; later ones continue
                // from the highest existing code.
                if (flags == null || flags.Count == 0)
                {
                    flagRepository.AddReturnEntity(new JalvaviaFlag()
                    {
                        FlagCode = 5,
                        bgColor = bgColor,
                        FlagName = flagName.Trim(),
                        FlagType = "1",
                        SortNo = 5,
                        Updater = UserID,
                        UpdateTime = DateTime.Now,
                    });
                }
                else
                {
                    // Names are compared after trimming the input, and the trimmed name is what
                    // gets stored.
                    var sameFlag = flags.Where(t => t.FlagName == flagName.Trim()).FirstOrDefault();
                    if (sameFlag != null)
                        return JsonResult<bool>.Fail(false, 500, "已存在标记,请更换");

                    List<string> useBgColors = flags.Select(t => t.bgColor).ToList();
                    // This takes the first palette entry, in list order, that no existing flag
                    // uses; for example, if the first two palette colours are taken, the third one
                    // is chosen.
                    var bgColorRest = totalColorSource.Where(t => !useBgColors.Contains(t)).FirstOrDefault();
                    if (!string.IsNullOrEmpty(bgColorRest))
                        bgColor = bgColorRest;

                    // For example, existing codes 5, 6 and 9 give a new code of 10, which is also
                    // the SortNo, so codes freed by deletions are not reused.
                    int flagCode = flags.Max(t => t.FlagCode) + 1;
                    flagRepository.AddReturnEntity(new JalvaviaFlag()
                    {
                        FlagCode = flagCode,
                        bgColor = bgColor,
                        FlagName = flagName.Trim(),
                        FlagType = "1",
                        SortNo = flagCode,
                        Updater = UserID,
                        UpdateTime = DateTime.Now,
                    });
                }
            }

            return JsonResult<bool>.Success(false, "");
        }

        public JsonResult<bool> UpdateFlags(List<JalvaviaFlag> flags , string UserID)
        {
            if (flags == null || flags.Count == 0)
                return JsonResult<bool>.Fail(false, 500, "待更新的标记集合为空");

            if (string.IsNullOrEmpty(UserID))
                return JsonResult<bool>.Fail(false, 500, "请填写用户ID");

            //本地标记
            int totalCount = 0;
            // Every incoming item is checked against this one stored snapshot. The loop stops at
            // the first failing item, and nothing is written unless all items pass.
            var dbFlags = flagRepository.GetFlagList(ref totalCount, 1, 20, false);
            bool pass = true;
            string msg = string.Empty;
            foreach (var item in flags)
            {
                // A FlagCode of 0 counts as missing, so a flag with code 0 cannot be updated here.
                if (string.IsNullOrEmpty(item.FlagName) || string.IsNullOrEmpty(item.bgColor) || item.FlagCode == 0)
                {
                    pass = false;
                    msg = "标记名称、背景颜色、标记编号不可为空";
                    break;
                }

                if (!dbFlags.Any(t => t.FlagCode == item.FlagCode))
                {
                    pass = false;
                    msg = "数据库中未检测到标记编号:" + item.FlagCode;
                    break;
                }

                // A flag may keep its own name but may not take a name held by another stored
                // flag.
                if (dbFlags.Any(t => t.FlagName == item.FlagName && t.FlagCode != item.FlagCode))
                {
                    pass = false;
                    msg = "修改的标记名称已存在" + item.FlagName;
                    break;
                }

                var dbFlag = dbFlags.FirstOrDefault(t => t.FlagCode == item.FlagCode);
                // dbFlag cannot be null here because the existence check above has already passed
                // for this code.
                if (dbFlag.FlagType != item.FlagType)
                {
                    pass = false;
                    msg = "标记类型不可修改:" + dbFlag.FlagCode;
                    break;
                } 
            }

            if (!pass)
                return JsonResult<bool>.Fail(false, 500, "数据校验失败," + msg);

            // The whole submitted list goes to the repository in one call, and only after every
            // item has passed.
            flagRepository.Update(flags);

            return JsonResult<bool>.Success(false, "");
        }

        public JsonResult<bool> DeleteFlag(List<int> Ids)
        {
            if (Ids == null || Ids.Count == 0)
                return JsonResult<bool>.Fail(false, 500, "待删除的标记Id为空");

            //本地标记
            int totalCount = 0;
            var dbFlags = flagRepository.GetFlagList(ref totalCount, 1, 20, false);
            bool pass = true;
            string msg = string.Empty;
            // Ids are matched against FlagCode; an unknown code or a type "0" flag fails the whole
            // request, and then nothing is deleted.
            foreach (var item in Ids)
            {
                var dbFlag = dbFlags.FirstOrDefault(t => t.FlagCode == item);
                if (dbFlag == null)
                {
                    pass = false;
                    msg = "无效的标记编号:" + item;
                    break;
                }

                if (dbFlag.FlagType == "0")
                {
                    pass = false;
                    msg = "不允许删除系统标记,标记编号:" + item;
                    break;
                }
            }

            if (!pass)
                return JsonResult<bool>.Fail(false, 500, "数据校验失败," + msg);

            flagRepository.DeleteByIds(Ids);

            return JsonResult<bool>.Success(false, "");
        }

        /// <summary>
        /// A new list is built on every call, so callers may change it freely; AddFlag relies on
        /// this order when it picks the first unused colour.
        /// </summary>
        public List<string> GetColorSource()
        {
            //背景颜色
            List<string> totalColorSource = new List<string>();

            totalColorSource.Add("#609022");
            totalColorSource.Add("#aa41cd");
            totalColorSource.Add("#35909e");
            totalColorSource.Add("#3d6aaa");
            totalColorSource.Add("#4d53a5");

            totalColorSource.Add("#b48e43");
            totalColorSource.Add("#c26502");
            totalColorSource.Add("#b3341a");
            totalColorSource.Add("#c24d96");
            totalColorSource.Add("#b20e0e");

            totalColorSource.Add("#e59c00");
            totalColorSource.Add("#ec6928");
            totalColorSource.Add("#9d569d");
            totalColorSource.Add("#955959");
            totalColorSource.Add("#ae7841");

            totalColorSource.Add("#abab4e");
            totalColorSource.Add("#ec5105");
            totalColorSource.Add("#ab4646");
            totalColorSource.Add("#950695");
            totalColorSource.Add("#703b70");

            totalColorSource.Add("#3b994f");
            totalColorSource.Add("#21b1b1");
            totalColorSource.Add("#1e87ef");
            totalColorSource.Add("#4b9d8f");
            totalColorSource.Add("#7c657c");

            totalColorSource.Add("#5487ed");
            totalColorSource.Add("#354b66");
            totalColorSource.Add("#2768ea");
            totalColorSource.Add("#7044b2");
            totalColorSource.Add("#1f28df");

            totalColorSource.Add("#a59f79");
            totalColorSource.Add("#8899ab");
            totalColorSource.Add("#585858");
            totalColorSource.Add("#343434");
            totalColorSource.Add("#000");

            return totalColorSource;
        }
    }
}
