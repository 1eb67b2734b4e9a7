/*
 * Carries one column definition for a page. It shares ModuleID, PageFullName, ColumnName and
 * ColumnWidth with PageColumnsSetup and adds two display names, a default flag, a sort position, a
 * validity flag and update tracking. Every property simply reads and writes its private field, so
 * no rule links the properties to each other.
 */
using System;

namespace QUASATOR.Model
{
    public class SystemPageColumnsSetup
    {
        #region 成员变量 
        private int _id;
        private string _moduleID;
        private string _pageFullName;
        private string _displayCName;
        private string _displayEName;
        private string _columnName;
        private string _columnWidth;
        private bool _isDefault;
        private DateTime _inputDate;
        private DateTime? _updateDate;
        private string _updateUserID;
        private int _sort;
        private bool _isValid;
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

        /// <summary>
        /// DisplayCName and DisplayEName are independent strings; setting one does not fill in the
        /// other.
        /// </summary>
        public string DisplayCName
        {
            get
            {
                return _displayCName;
            }
            set
            {
                _displayCName = value;
            }
        }

        public string DisplayEName
        {
            get
            {
                return _displayEName;
            }
            set
            {
                _displayEName = value;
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
        /// IsDefault and IsValid are booleans that start as false. The validity fields on
        /// SystemPrivilege and SystemRole are strings, so code that compares them cannot treat both
        /// kinds the same way.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        /// <summary>
        /// InputDate is non-nullable and reads as DateTime.MinValue when unset. UpdateDate below is
        /// nullable and stays null until an update time is assigned.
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

        public DateTime? UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                _updateDate = value;
            }
        }

        /// <summary>
        /// Stays null until an update is recorded; nothing here keeps it in step with UpdateDate.
        /// </summary>
        public string UpdateUserID
        {
            get
            {
                return _updateUserID;
            }
            set
            {
                _updateUserID = value;
            }
        }

        /// <summary>
        /// Defaults to 0, so rows left unsorted all share the same position; any order among equal
        /// values is left to the caller.
        /// </summary>
        public int Sort
        {
            get
            {
                return _sort;
            }
            set
            {
                _sort = value;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }
        #endregion
    }
}
