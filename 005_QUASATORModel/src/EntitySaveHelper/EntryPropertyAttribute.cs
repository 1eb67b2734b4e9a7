/*
 * Declares two attributes, usable only on properties, that carry column mapping data:
 * PropertyAttribute holds a column name and a read-only flag, and KeyAttribute holds a column name
 * and an id generator type. Each constructor assigns every backing field, using an empty string
 * for any column name it is not given. The classes only store these values.
 */
using System;

namespace QUASATOR.Model.EntitySaveHelper
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute
    {
        private string _ColumnName;
        private bool _ReadOnly;

        /// <summary>自动对应属性名</summary>
        public PropertyAttribute()
        {
            this._ReadOnly = false;
            this._ColumnName = "";
            this._ReadOnly = false;
        }

        /// <summary>自动对应属性名</summary>
        /// <param name="readOnly">只读格式</param>
        public PropertyAttribute(bool readOnly)
        {
            this._ReadOnly = false;
            this._ColumnName = "";
            this._ReadOnly = readOnly;
        }

        /// <summary>对应为指定名字</summary>
        /// <param name="columnName">字段名</param>
        public PropertyAttribute(string columnName)
        {
            this._ReadOnly = false;
            this._ColumnName = columnName;
            this._ReadOnly = false;
        }

        /// <summary>自定义</summary>
        /// <param name="readOnly">只读格式</param>
        /// <param name="columnName">字段名</param>
        public PropertyAttribute(bool readOnly, string columnName)
        {
            this._ReadOnly = false;
            this._ColumnName = columnName;
            this._ReadOnly = readOnly;
        }

        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
            set
            {
                // The inequality guard only skips an equal assignment, so any string, including
                // null, is accepted; ReadOnly's setter works the same way.
                if (this._ColumnName != value)
                {
                    this._ColumnName = value;
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                if (this._ReadOnly != value)
                {
                    this._ReadOnly = value;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
        private string _ColumnName;
        private Type _IdGeneratorType;

        /// <summary>
        /// Stores the given Type without any check, including null; this class never instantiates
        /// or inspects it.
        /// </summary>
        public KeyAttribute(Type idGeneratorType)
        {
            this._IdGeneratorType = idGeneratorType;
            this._ColumnName = "";
        }

        /// <summary>
        /// Equivalent to passing a null generator type with no column name.
        /// </summary>
        public KeyAttribute()
        {
            this._IdGeneratorType = null;
            this._ColumnName = "";
        }

        public KeyAttribute(string columnName, Type idGeneratorType)
        {
            this._IdGeneratorType = idGeneratorType;
            this._ColumnName = columnName;
        }

        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
            set
            {
                if (this._ColumnName != value)
                {
                    this._ColumnName = value;
                }
            }
        }

        /// <summary>
        /// Getter only, so the generator type is fixed by the constructor, whereas ColumnName can
        /// still be reassigned.
        /// </summary>
        public Type IdGeneratorType
        {
            get
            {
                return this._IdGeneratorType;
            }
        }
    }
}
