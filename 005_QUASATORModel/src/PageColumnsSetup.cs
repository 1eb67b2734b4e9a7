/*
 * Carries one column setting for a page as plain properties over private fields: the module and
 * page it belongs to, the column's name and width, an enabled flag, and who entered it and when.
 * The class has no validation or logic.
 */
using System;

namespace QUASATOR.Model
{
    public class PageColumnsSetup
    {
        #region 成员变量
        private int _id;
        private string _moduleID;
        private string _pageFullName;
        private string _columnName;
        private string _columnWidth;
        private bool _isEnabled;
        private DateTime _inputDate;
        private string _inputUserID;
        #endregion
        #region 属性
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string ModuleID
        {
            get
            {
                return _moduleID;
            }
            set
            {
                _moduleID = value;
            }
        }

        public string PageFullName
        {
            get
            {
                return _pageFullName;
            }
            set
            {
                _pageFullName = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return _columnName;
            }
            set
            {
                _columnName = value;
            }
        }

        /// <summary>
        /// Width is kept as a string, so no numeric or unit check happens here; callers must parse
        /// it before doing any layout arithmetic.
        /// </summary>
        public string ColumnWidth
        {
            get
            {
                return _columnWidth;
            }
            set
            {
                _columnWidth = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a new instance counts as disabled until IsEnabled is set.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
            }
        }

        /// <summary>
        /// Non-nullable; an unset InputDate reads as DateTime.MinValue.
        /// </summary>
        public DateTime InputDate
        {
            get
            {
                return _inputDate;
            }
            set
            {
                _inputDate = value;
            }
        }

        public string InputUserID
        {
            get
            {
                return _inputUserID;
            }
            set
            {
                _inputUserID = value;
            }
        }
        #endregion
    }
}
