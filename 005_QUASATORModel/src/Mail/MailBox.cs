using SqlSugar;

namespace QUASATOR.Model.Mail
{
	/// <summary>
	/// Mail folder. ParentID links to a parent folder, so folders form a tree; SortID gives the
	/// order and IsShow controls visibility.
	/// </summary>
	public class MailBox
	{
		private int _id;
		private int _boxID;
		private string _boxName;
		private int _parentID;
		private bool _isSystem;
		private int _sortID;
		private bool _isShow;
		/// <summary>
		/// Id
		/// </summary>
		public int Id
		{
			set{ _id = value; }
			get{return _id;}
		}
		/// <summary>
		/// BoxID
		/// </summary>
		public int BoxID
		{
			set{ _boxID = value; }
			get{return _boxID;}
		}
		/// <summary>
		/// BoxName
		/// </summary>
		public string BoxName
		{
			set{ _boxName = value; }
			get{return _boxName;}
		}
		/// <summary>
		/// ParentID
		/// </summary>
		public int ParentID
		{
			set{ _parentID = value; }
			get{return _parentID;}
		}
		/// <summary>
		/// IsSystem
		/// </summary>
		public bool IsSystem
		{
			set{ _isSystem = value; }
			get{return _isSystem;}
		}
		/// <summary>
		/// SortID
		/// </summary>
		public int SortID
		{
			set{ _sortID = value; }
			get{return _sortID;}
		}
		/// <summary>
		/// IsShow
		/// </summary>
		public bool IsShow
		{
			set{ _isShow = value; }
			get{return _isShow;}
		}
	}
}
