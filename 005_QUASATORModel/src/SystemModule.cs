/*
 * Plain record of one system module, made only of auto-properties with no checks. ID is an int,
 * while ModuleID, ParentID and TopLevelModuleID are strings, so modules refer to each other by
 * ModuleID text. SortID is a separate int ordering value.
 */
namespace QUASATOR.Model
{
    public class SystemModule
    {
        public int ID
        {
            get;
            set;
        }
        public string ModuleID
        {
            get;
            set;
        }
        public string ModuleName
        {
            get;
            set;
        }
        public string ModuleEName
        {
            get;
            set;
        }
        public string PageUrl
        {
            get;
            set;
        }
        public string SiteUrl
        {
            get;
            set;
        }
        public string ParentID
        {
            get;
            set;
        }
        public int SortID
        {
            get;
            set;
        }
        public string TopLevelModuleID
        {
            get;
            set;
        }
        public string ModuleType
        {
            get;
            set;
        }
        public string FunctionModule
        {
            get;
            set;
        }
    }
}
