/*
 * Collects a record's fields as strings in insertion order. length counts them, and the indexer
 * reads them back by position, throwing for an out-of-range index.
 */
using System.Collections;

namespace HJCommon.Communication
{
	/// <summary>
	/// 数据区的一条记录（R），按顺序保存各字段（F）
	/// </summary>
	public class RecordItem
	{
		private ArrayList fields = new ArrayList();

		public void Add(string field)
		{
			fields.Add(field);
		}

		public int length
		{
			get { return fields.Count; }
		}

		public string this[int index]
		{
			get { return (string)fields[index]; }
		}
	}
}
