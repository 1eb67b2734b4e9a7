/*
 * Holds two data shapes. TypeTreeNode nests through its own children list and keeps a level and a
 * parent name on each node. BizAuxiliaryDictionary is a flat record that refers to its parent only
 * through the ParentCode and ParentCName strings.
 */
using System;

namespace QUASATOR.Model.BaseData.Response
{
    public class TypeTreeNode
    {
        public string title { get; set; }
        public string key { get; set; }

        public int level { get; set; }

        public string ParentCName { get; set; }
        public System.Collections.Generic.List<TypeTreeNode> children { get; set; }
    }

    public class BizAuxiliaryDictionary
    {
       /// <summary>
       /// Code is a non-nullable int, so an unset record reads 0 here, while SortID is nullable and
       /// stays null.
       /// </summary>
       public int Code { get; set; }
        public string UserCode { get; set; }
        public string AttrName { get; set; }
        public string CName { get; set; }
        public string EName { get; set; }
        public string ParentCode { get; set; }
        public string ParentCName { get; set; }
        public string InputUserID { get; set; }
        public DateTime? InputDate { get; set; }
        public string UpdateUserID { get; set; }
        public DateTime? UpdateDate { get; set; }
        public string Remark { get; set; }
        public string IsValid { get; set; }
        public int? SortID { get; set; }
        public string Levels { get; set; }
        public string Type { get; set; }
        public string AttrValue { get; set; }
    }
}
