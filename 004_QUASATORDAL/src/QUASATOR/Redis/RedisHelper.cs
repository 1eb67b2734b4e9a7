/*
 * Reads and writes Redis strings, hashes and lists through one connection shared by all instances,
 * each instance working in its own database number; values go in as JSON and come back through one
 * deserializer that maps missing values to default(T).
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Redis
{
    /// <summary>
    /// Redis access over StackExchange.Redis. The server comes from the appSettings key
    /// RedisConnection; the constructor's number is the Redis database. Values are stored as JSON,
    /// hash fields as plain strings.
    /// </summary>
    public class RedisHelper
    {
        /// <summary>
        /// Connects on first use, once per process; later calls reuse the same multiplexer.
        /// </summary>
        private static readonly Lazy<ConnectionMultiplexer> _connection = new Lazy<ConnectionMultiplexer>(
            () => ConnectionMultiplexer.Connect(SettingConfigHelper.GetSettingConfig("RedisConnection")));

        private readonly int _dbNum;

        public RedisHelper(int dbNum)
        {
            _dbNum = dbNum;
        }

        /// <summary>
        /// Looked up on each access, so an instance keeps only the database number.
        /// </summary>
        private IDatabase Db => _connection.Value.GetDatabase(_dbNum);

        #region String
        public T StringGet<T>(string key)
        {
            return Deserialize<T>(Db.StringGet(key));
        }

        public bool StringSet<T>(string key, T value, TimeSpan? expiry = null)
        {
            // A null expiry stores the key with no time limit.
            return Db.StringSet(key, JsonConvert.SerializeObject(value), expiry);
        }
        #endregion

        #region Key
        public bool KeyDelete(string key)
        {
            return Db.KeyDelete(key);
        }

        public bool KeyExpire(string key, TimeSpan expiry)
        {
            return Db.KeyExpire(key, expiry);
        }
        #endregion

        #region Hash
        public bool HashSet<T>(string key, string field, T value)
        {
            return Db.HashSet(key, field, JsonConvert.SerializeObject(value));
        }

        public T HashGet<T>(string key, string field)
        {
            return Deserialize<T>(Db.HashGet(key, field));
        }

        public List<T> HashKeys<T>(string key)
        {
            // Field names are converted with Convert.ChangeType: for T int, field "42" becomes 42,
            // and a name that is not a number throws FormatException.
            return Db.HashKeys(key).Select(k => (T)Convert.ChangeType((string)k, typeof(T))).ToList();
        }

        public bool HashDelete(string key, string field)
        {
            return Db.HashDelete(key, field);
        }
        #endregion

        #region List
        public long ListRightPush<T>(string key, T value)
        {
            // Returns the list length after the push.
            return Db.ListRightPush(key, JsonConvert.SerializeObject(value));
        }

        public long ListLeftPush<T>(string key, T value)
        {
            return Db.ListLeftPush(key, JsonConvert.SerializeObject(value));
        }

        public long ListLength(string key)
        {
            return Db.ListLength(key);
        }
        #endregion

        /// <summary>
        /// A missing key or field gives an empty RedisValue, which yields default(T), such as null
        /// or 0, instead of a parse.
        /// </summary>
        private static T Deserialize<T>(RedisValue value)
        {
            return value.IsNullOrEmpty ? default(T) : JsonConvert.DeserializeObject<T>(value);
        }
    }
}
