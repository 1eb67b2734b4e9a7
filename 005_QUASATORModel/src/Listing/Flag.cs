/*
 * Describes one flag entry: its name, an integer code, a background color string, a type string,
 * and the last updater and update time. Each property passes through to a private field.
 */
using System;
namespace QUASATOR.Model.Listing 
{
    [Serializable]
    public class Flag
    {
        #region 构造函数

        public Flag()
        {
        }

        #endregion

        #region Public Properties

        public string FlagName
        {
            get { return _flagname; }
            set { _flagname = value; }
        }

        /// <summary>
        /// FlagCode is a plain int with no range check, so an unset flag reads 0.
        /// </summary>
        public int FlagCode
        {
            get { return _flagcode; }
            set { _flagcode = value; }
        }

        /// <summary>
        /// bgColor is stored as free text, and no color format is checked.
        /// </summary>
        public string bgColor
        {
            get { return _bgcolor; }
            set { _bgcolor = value; }
        }

        public string FlagType
        {
            get { return _flagtype; }
            set { _flagtype = value; }
        }

        public string Updater
        {
            get { return _updater; }
            set { _updater = value; }
        }

        public Nullable<DateTime> UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        #endregion


        #region Private Variables

        private string _flagname;
        private int _flagcode;
        private string _bgcolor;
        private string _flagtype;
        private string _updater;
        private Nullable<DateTime> _updatetime;

        #endregion
    }
}
