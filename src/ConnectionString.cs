using System.Configuration;

namespace MeltaRo.Utility
{
	/// <summary>
	/// 数据库连接字符串
	/// The OLE DB connection string, from appSettings key "ConnectionString" of the host's config file.
	/// </summary>
	public class ConnectionString
	{
		public static string GetConnectionString()
		{
			return ConfigurationManager.AppSettings["ConnectionString"];
		}
	}
}
