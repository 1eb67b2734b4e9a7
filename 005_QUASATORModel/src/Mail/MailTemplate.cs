/*
 * Holds one template: an int TemplateID, a name, its text content and an int BoxID, the same kind
 * of folder id that MailBox and Mails carry. Each property is a plain field pass-through.
 */
using SqlSugar;
namespace QUASATOR.Model.Mail
{
	public class MailTemplate
	{
		private int _templateID;
		private string _templateName;
		private int _boxID;
		private string _templateContent;
		/// <summary>
		/// TemplateID
		/// </summary>
		public int TemplateID
		{
			set{ _templateID = value; }
			get{return _templateID;}
		}
		/// <summary>
		/// TemplateName
		/// </summary>
		public string TemplateName
		{
			set{ _templateName = value; }
			get{return _templateName;}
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
		/// TemplateContent
		/// </summary>
		public string TemplateContent
		{
			set{ _templateContent = value; }
			get{return _templateContent;}
		}
	}
}
