/*
 * Carries one tracking record. AcceptTime, AcceptAddress and Remark start as empty strings rather
 * than null, while ExcuteSql and Paramters start as null. Paramters is typed as object, so readers
 * must know the runtime type that was stored.
 */
namespace QUASATOR.Model
{
   public  class TrackInfo
    {
        private string _ExcuteSql;
        private object _Paramters;
        private string acceptTime = "";
        public string AcceptTime
        {
            get { return acceptTime; }
            set { acceptTime = value; }
        }
        private string acceptAddress = "";
        public string AcceptAddress
        {
            get { return acceptAddress; }
            set { acceptAddress = value; }
        }
        private string remark = "";
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        //操作时的sql语句
        public string ExcuteSql
        {
            get { return _ExcuteSql; }
            set { _ExcuteSql = value; }
        }

        //sql语句参数
        public object Paramters
        {
            get { return _Paramters; }
            set { _Paramters = value; }
        }

    }
}
