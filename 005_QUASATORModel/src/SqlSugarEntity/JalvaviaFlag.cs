/*
 * Maps a flag record for SqlSugar with a name, background colour, string type, sort number, and
 * last updater and time. Every property only reads and writes its own private backing field, with
 * no checks or conversion.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model.SqlSugarEntity
{
    /// <summary>
    /// Jalvavia promotion flag; FlagCode is the primary key, so saving a second flag with the same
    /// code hits the same row.
    /// </summary>
    public class JalvaviaFlag
    {
        private string _FlagName;

        private int _FlagCode;

        private string _bgColor;

        /// <summary>
        /// FlagType is a string here, while the Flag request shape carries it as an int, so values
        /// must be converted when copied between the two.
        /// </summary>
        private string _FlagType;

        private string _Updater;

        /// <summary>
        /// UpdateTime is nullable, so a flag saved without a time stores null rather than a default
        /// date.
        /// </summary>
        private DateTime? _UpdateTime;

        /// <summary>
        /// SortNo is nullable, so a flag without one keeps a null sort value rather than zero.
        /// </summary>
        private int? _SortNo;

        public string FlagName
        {
            get
            {
                return this._FlagName;
            }
            set
            {
                this._FlagName = value;
            }
        }

        /// <summary>
        /// FlagCode is a plain int, so a flag built without setting it carries code 0 as its key.
        /// </summary>
        [SugarColumn(IsPrimaryKey=true, ColumnDescription= "主键")]
        public int FlagCode
        {
            get
            {
                return this._FlagCode;
            }
            set
            {
                this._FlagCode = value;
            }
        }

        public string bgColor
        {
            get
            {
                return this._bgColor;
            }
            set
            {
                this._bgColor = value;
            }
        }

        public string FlagType
        {
            get
            {
                return this._FlagType;
            }
            set
            {
                this._FlagType = value;
            }
        }

        public string Updater
        {
            get
            {
                return this._Updater;
            }
            set
            {
                this._Updater = value;
            }
        }

        public DateTime? UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
            set
            {
                this._UpdateTime = value;
            }
        }

        public int? SortNo
        {
            get
            {
                return this._SortNo;
            }
            set
            {
                this._SortNo = value;
            }
        }
    }
}
