using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace QUASATOR.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class DefaultFunction
    {
        /// <summary>
        /// A new record ID: a GUID as 32 hex digits without dashes.
        /// </summary>
        public static string GetGuid()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// DES (CBC, PKCS7) with the first 8 characters of the key as key and vector; the result
        /// is Base64. Null or empty text gives "".
        /// </summary>
        public static string DESEncrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] input = Encoding.UTF8.GetBytes(text);
            using (DES des = CreateDES(key))
            {
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// Reverses DESEncrypt with the same key.
        /// </summary>
        public static string DESDecrypt(this string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] input = Convert.FromBase64String(text);
            using (DES des = CreateDES(key))
            {
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static DES CreateDES(string key)
        {
            DES des = DES.Create();
            des.Key = des.IV = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            return des;
        }

        /// <summary>
        /// Encrypts a connection string with the ScretKey setting, the form that tokens and the
        /// main connection are kept in.
        /// </summary>
        public static string ToDBConneactionDESEncrypt(string connection)
        {
            return DESEncrypt(connection, SettingConfigHelper.GetSettingConfig("ScretKey"));
        }

        /// <summary>
        /// Decrypts a connection string that ToDBConneactionDESEncrypt, or DESEncrypt with the
        /// ScretKey setting, produced.
        /// </summary>
        public static string ToDBConneactionDESDecrype(this string connection)
        {
            return DESDecrypt(connection, SettingConfigHelper.GetSettingConfig("ScretKey"));
        }

        /// <summary>
        /// Gives text columns "" and numeric and boolean columns 0 and false as default values, so
        /// new rows carry no nulls in them.
        /// </summary>
        public static void SetDefaultValueInDataColumn(DataColumnCollection columns)
        {
            foreach (DataColumn column in columns)
            {
                Type type = column.DataType;
                if (type == typeof(string))
                {
                    column.DefaultValue = "";
                }
                else if (type == typeof(bool))
                {
                    column.DefaultValue = false;
                }
                else if (type.IsPrimitive || type == typeof(decimal))
                {
                    column.DefaultValue = Convert.ChangeType(0, type);
                }
            }
        }

        /// <summary>
        /// The value as a date in the given format, or "" when it is no date.
        /// </summary>
        public static string SetLocalDataFormat(object value, string format = "yyyy-MM-dd HH:mm:ss")
        {
            if (value is DateTime date)
            {
                return date.ToString(format);
            }
            return DateTime.TryParse(value.NullToString(), out date) ? date.ToString(format) : "";
        }

        /// <summary>
        /// Doubles single quotes, so the value stays literal inside a quoted filter expression.
        /// </summary>
        public static string FilterSingleQuotes(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// MD5 of the UTF-8 text as 32 lower-case hex digits.
        /// </summary>
        public static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Decrypts account secrets as the SP-API helper does.
        /// </summary>
        public static string AES256Decrypt(string text, string key)
        {
            return AmazonSPAPISDK.Util.SPAPIServiceHelper.AES256Decrypt(text, key);
        }
    }
}
