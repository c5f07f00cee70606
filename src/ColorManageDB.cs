/*
 * Manages the ColorManage table, where each row has a color_id, a color name and a picture name,
 * by building SQL strings and passing them to MyDB.GetMyDB's Execute or Query. ColorManage mirrors
 * one row as public fields. Text values pass through SqlText before being placed between quotes,
 * while integer IDs are concatenated directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
namespace MeltaRo.Utility
{
	/// <summary>
	/// 颜色
	/// </summary>
	public class ColorManage
	{
		public int color_id;
		public string color_name;
		public string pic_name;
	}

	/// <summary>
	/// ColorManageDB 的摘要说明。
	/// </summary>
	public class ColorManageDB
	{
		public ColorManageDB()
		{
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal, so Rose's
		/// becomes Rose''s; null becomes empty text.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// 添加颜色
		/// </summary>
		/// <param name="color_name">颜色名称</param>
		/// <param name="pic_name">图片名称</param>
		public bool AddColor(String color_name,String pic_name)
		{
			string strSql = "insert into ColorManage (color_name,pic_name) values ('"+SqlText(color_name)+"','"+SqlText(pic_name)+"')";
			return MyDB.GetMyDB.Execute(strSql);
		}
		/// <summary>
		/// 获取所有颜色
		/// </summary>
		public DataTable	GetAllColor()
		{
			string strSql = "select * from colorManage";
			return MyDB.GetMyDB.Query(strSql);
		}	
	    /// <summary>
	    /// Overwrites both the name and the picture; UpdateColorName below changes only the name.
	    /// </summary>
	    public  bool UpdateColor(int color_id,string color_name,string pic_name)
		{
			string strsql = "update ColorManage set color_name='"+SqlText(color_name)+"',pic_name='"+SqlText(pic_name)+"' where color_id="+color_id+"";
			
			return	MyDB.GetMyDB.Execute(strsql);

		}
		/// <summary>
		/// 更新颜色
		/// </summary>
		/// <param name="color_id">颜色ID</param>
		public bool UpdateColorName(int color_id,string colorName)
		{
			string strsql = "update ColorManage set color_name='"+SqlText(colorName)+"' where color_id="+color_id+"";
			
			return	MyDB.GetMyDB.Execute(strsql);


		}
		/// <summary>
		/// 删除颜色
		/// </summary>
		/// <param name="color_id">颜色ID</param>
		public bool	DeleteColor(int color_id)
		{
			string strSql = "delete from ColorManage where color_id="+color_id+"";
			return MyDB.GetMyDB.Execute(strSql);
		}
		/// <summary>
		/// 得到颜色的详细
		/// </summary>
		/// <param name="color_id">颜色ID</param>
		public DataTable	GetColorInfoById(int color_id)
		{
			string strSql = "select * from ColorManage where color_id="+color_id+"";
			DataTable Dt = MyDB.GetMyDB.Query(strSql);
			// An ID with no row gives null instead of an empty table, so callers must check for
			// null before reading Rows.
			if (Dt.Rows.Count>0)
				return Dt;
			else
				return null;
		}
		/// <summary>
		/// 查找是否有这个颜色
		/// </summary>
		/// <param name="color_name">颜色名称</param>
		public bool isExists(string color_name)
		{
			bool reVal = false;
			string strSql="select * from ColorManage where color_name = '"+SqlText(color_name)+"'";
			DataTable Dt = MyDB.GetMyDB.Query(strSql);
			// Any number of rows with this exact name, duplicates included, gives true.
			if(Dt.Rows.Count>0)
				reVal = true;
				
			return reVal;
		}
		public string	GetColorNameByColorId(int color_id)
		{
			string strSql="select color_name from ColorManage where color_id="+color_id+"";

			// The ID must exist, because Rows[0] is read without a count check.
			return MyDB.GetMyDB.Query(strSql).Rows[0]["color_name"].ToString();
		}
	}
}
