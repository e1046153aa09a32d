/*
 * Reads the embedded CSV resource ending in ExcelData.csv into a list of rows, one Param per line
 * with its cells as integers in order.
 */
using System.Collections.Generic;
using System.IO;

// 敵のブレーキ地点表(11726のラインの何m手前か、1行が敵1体、列がPanelSpriteStudioのmode 0-39)
public class ExcelData
{
	public class Param
	{
		public List<int> list = new List<int>();
	}

	public List<Param> list = new List<Param>();

	// 同梱のExcelData.csv(埋め込みリソース)から読む
	public static ExcelData Load()
	{
		ExcelData data = new ExcelData();
		System.Reflection.Assembly asm = typeof(ExcelData).Assembly;
		string name = System.Array.Find(asm.GetManifestResourceNames(), n => n.EndsWith("ExcelData.csv"));
		using(StreamReader reader = new StreamReader(asm.GetManifestResourceStream(name)))
		{
			string line;
			while((line = reader.ReadLine()) != null)
			{
				Param param = new Param();
				// A blank line or a trailing comma gives an empty cell, which int.Parse rejects
				// with an exception.
				foreach(string cell in line.Split(',')) param.list.Add(int.Parse(cell));
				data.list.Add(param);
			}
		}
		return data;
	}
}
