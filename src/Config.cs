/*
 * Declares three plain data holders with public fields and no behavior: the full set of site
 * settings, a subset of those settings, and licensing details.
 */
using System.IO;
using System.Data.OleDb;
using System.Web.SessionState;
using com.yeepay;

namespace MeltaRo.Utility
{
	#region 网站配置详细
	/// <summary>
	/// Numeric limits such as page and index list sizes are ints, while SmtpPort is kept as a
	/// string.
	/// </summary>
	public class ConfigDetails
	{
		public int ConfigID;
		public string SiteName;
		public string SiteUrl;
		public string CompanyName;
		public string Linkman;
		public string Phone;
		public string Mobile;
		public string Email;
		public string Postalcode;
		public string Address;
		public string SiteLogo;
		public string SiteTitle;
		public string MetaDescription;
		public string MetaKeywords;
		public string Copyright;
		public string SmtpServer;
		public string SmtpAccount;
		public string SmtpPassword;
		public string SmtpMailbox;
		public string SmtpPort;
		public bool SmtpValidate;
		public string SmtpCode;
		public string DateFormat;
		public int MarkUnit;
		public bool ShopStop;
		public string ShopStopWords;
		public bool UseCache;
		public int CacheTime;
		public bool LinkAllowApply;
		public int LinkLogoWidth;
		public int LinkLogoHeight;
		public string UploadType;
		public int MaxFileSize;
		public int ProductPageSize;
		public int BulletinSizeInIndex;
		public int NewProductSizeInIndex;
		public int HotProductSizeInIndex;
		public int CommendProductSizeInIndex;
		public int DiscountProductSizeInIndex;
		public string Language;
		public string TemplateFolder;
		public string StatsToolName;
		public string StatsCode;
		public string StatsLoginUrl;
		public string DefaultHeadAD;
		public int StorageAlert;
		public bool AliPayOpen;
		public string AliPayButtonImage;
		public string Settings;
		public string Path;
		public string html;
		public string SCode;
		public string PhoneMessage;
		public bool uKeyEnabled;	// 启用加密狗
		public string UKeyCode;
		public string WatermarkText;
	}
	#endregion


	#region 网站配置基本类
	/// <summary>
	/// Every field here has a field of the same name and type in ConfigDetails, so values map
	/// across one to one.
	/// </summary>
	public class WebsiteConfigDetails
	{
		public string SiteName;
		public string SiteUrl;
		public string CompanyName;
		public string Linkman;
		public string Phone;
		public string Mobile;
		public string Email;
		public string Postalcode;
		public string Address;
		public string SiteLogo;
		public string SiteTitle;
		public string Copyright;
		public bool UseCache;
		public int CacheTime;
		public string Language;
		public string TemplateFolder;
		public string DefaultHeadAD;
	}
	#endregion


	//系统授权类
	public class LicxDetails
	{
		public string Domain;
		/// <summary>
		/// The expiry is stored as a string, not a DateTime, so any date comparison must parse it
		/// first.
		/// </summary>
		public string ExpireDate;
		public string UserName;
		public int ProductNum;
		public string SQLType;
		public bool Licensed;
	}
}
