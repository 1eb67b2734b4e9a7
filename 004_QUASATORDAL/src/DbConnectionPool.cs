/*
 * Keeps pools of SqlSugarClient objects, one group per connection string, each group capped at the
 * count given to the constructor. GetOneDbConnection lends the first client not marked in use,
 * creates a new one while the group is under the cap, or else polls every 100 ms and throws once
 * StaySeconds have passed. Callers hand the client back through RealeaseOneDbConnection with the
 * same string. A background thread closes open connections on clients idle longer than
 * StaySeconds, and all three paths share the group list under one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using System.Threading;
using QUASATOR.Common;
using System.Security.Cryptography;

namespace QUASATOR.DAL
{
    public class DbConnectionPool
    {
        /// <summary>
        /// Groups are matched by exact string equality, so two spellings of the same database get
        /// separate groups and separate caps.
        /// </summary>
        private List<DbConnectionStateGroup> _lstDbConGroup = new List<DbConnectionStateGroup>();

        /// <summary>
        /// The cap applies per group: with 1000 and three connection strings, up to 3000 clients
        /// can exist.
        /// </summary>
        private readonly int _poolCount;
        private readonly object _lockObj = new object();
        private DbType _dbType;

        public DbConnectionPool(int poolCount, DbType dbType)
        {
            _poolCount = poolCount;
            _dbType = dbType;
            Thread t = new Thread(CheckConnectionState);
            t.IsBackground = true;
            t.Start();
        }

        public SqlSugarClient GetOneDbConnection(string conName)
        {
            string conStr = GetConectionString(conName);
            SqlSugarClient oneDbConnection = null;
            var startTime = DateTime.Now;
            // Each pass either returns a client or sleeps 100 ms, so a 60-second limit allows
            // about 600 tries.
            while (oneDbConnection == null)
            {
                try
                {
                    lock (_lockObj)
                    {
                        //找出Key=当前对象的连接字符串在_lstDbConGroup中对应的Value
                        DbConnectionStateGroup dbGroup = _lstDbConGroup.FirstOrDefault(p => p.ConStr == conStr);
                        if (dbGroup == null)
                        {
                            dbGroup = new DbConnectionStateGroup { ConStr = conStr };
                            _lstDbConGroup.Add(dbGroup);
                        }
                        for (int i = 0; i < dbGroup.DbStateList.Count; i++)
                        {
                            if (!dbGroup.DbStateList[i].IsLock)
                            {
                                dbGroup.DbStateList[i].IsLock = true;

                                oneDbConnection = dbGroup.DbStateList[i].Dbc;
                                return oneDbConnection;
                            }
                        }
                        if (oneDbConnection == null && dbGroup.DbStateList.Count < _poolCount)//如果连接池中连接对象个数小于最大连接池数则新建1个连接对象
                        {
                            // The client is added already marked in use, since this caller takes
                            // it; FreeStartTime is refreshed on release.
                            DbConnectionState dbState = new DbConnectionState { Dbc = GetInstance(conStr), IsLock = true, FreeStartTime = DateTime.Now };
                            dbGroup.DbStateList.Add(dbState);
                            oneDbConnection = dbState.Dbc;
                            return oneDbConnection;
                        }
                    }

                    Thread.Sleep(100);
                    //超过获取时间抛错
                    if ((DateTime.Now - startTime).TotalSeconds > StaySeconds)
                    {
                        throw new Exception("无法获取到连接，请查看数据库状态！");
                    }
                }
                catch (Exception)
                {
                    // The timeout exception thrown above lands here and is rethrown; other
                    // failures, such as client creation throwing, are retried until the same limit
                    // is reached.
                    if ((DateTime.Now - startTime).TotalSeconds > StaySeconds)
                        throw;
                    continue;
                }
            }
            return oneDbConnection;
        }

        public SqlSugarClient GetInstance(string con)
        {
            SqlSugarClient dbBase = new SqlSugarClient(new global::SqlSugar.ConnectionConfig() { ConnectionString = con, DbType = _dbType, IsAutoCloseConnection = true });
            dbBase.Ado.IsEnableLogEvent = false;
            // Logging is switched off just above, so this handler only prints SQL and parameters
            // to the console if IsEnableLogEvent is turned on.
            dbBase.Ado.LogEventStarting = (sql, par) =>
            {
                Console.WriteLine(sql + " " + (par == null ? null : par.ToString()) + "\r\n");
            };

            return dbBase;
        }

        /// <summary>
        /// Returns its input unchanged and throws only on null.
        /// </summary>
        public static string GetConectionString(string dbConnectionString)
        {
            if (dbConnectionString == null)
                throw new ArgumentNullException(nameof(dbConnectionString));
            return dbConnectionString;
        }

        /// <summary>
        /// Counts connection-string groups, not clients.
        /// </summary>
        public int Count()
        {
            lock (_lockObj)
                return _lstDbConGroup.Count;
        }

        public void RealeaseOneDbConnection(SqlSugarClient dbC, string conName)
        {
            try
            {
                string conStr = GetConectionString(conName);
                lock (_lockObj)
                {
                    DbConnectionStateGroup sqlGroup = _lstDbConGroup.FirstOrDefault(p => p.ConStr == conStr);
                    if (sqlGroup == null)
                        return;//这里基本不可能==null;
                    // Clients match by reference; if none matches, First throws and the catch
                    // below makes the release a silent no-op.
                    DbConnectionState dbcState = sqlGroup.DbStateList.First(p => p.Dbc == dbC);
                    dbcState.FreeStartTime = DateTime.Now;
                    dbcState.IsLock = false;
                }
            }
            catch (Exception)
            {
                return;
            }

        }
        /// <summary>
        /// Serves as the acquire timeout and as both the checker's sleep interval and its idle
        /// limit; being static, it is shared by every pool.
        /// </summary>
        protected static int StaySeconds = 60;
        private void CheckConnectionState()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(StaySeconds * 1000);

                    lock (_lockObj)
                    {
                        foreach (var dcs in _lstDbConGroup)
                        {
                            foreach (var dbc in dcs.DbStateList)
                            {
                                if (!dbc.IsLock)//只检查未使用的
                                {
                                    // The checker never closes a client that is lent out; a client
                                    // freed 50 s before a sweep is skipped and is closed one sweep
                                    // later, after 110 s idle.
                                    if ((DateTime.Now - dbc.FreeStartTime).TotalSeconds > StaySeconds && dbc.Dbc.Ado.Connection.State == System.Data.ConnectionState.Open)//如果一个链接超过60秒，并且状态为open认为执行完毕事物。不需要重新连接
                                    {
                                        dbc.Dbc.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    continue;
                }
            }
        }

    }

    internal class DbConnectionStateGroup
    {
        public string ConStr { get; set; }

        public List<DbConnectionState> DbStateList { get; set; } = new List<DbConnectionState>();
    }
    internal class DbConnectionState
    {
        public SqlSugarClient Dbc { get; set; }
        public bool IsLock { get; set; }
        public DateTime FreeStartTime { get; set; }
    }
}
