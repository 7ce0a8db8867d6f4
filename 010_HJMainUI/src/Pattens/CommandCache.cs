/*
 * Keeps up to five ICommand objects in a process-wide singleton so a command can be found by its
 * runtime type name instead of being built again. Adding beyond five evicts the oldest entry,
 * giving first-in, first-out order. Lookups and removals compare GetType().ToString(), the
 * namespace-qualified type name. The list is created on the first add and discarded by ClearCache.
 */
using System;
using HJCommon;
using HJCommon.Helper;
using HJSystemParams;

using System.Collections;


namespace HJMainUI.Pattens
{
	/// <summary>
	/// 本类用于存储常用的操作命令对象，减少系统的开销.
	/// 用于存储最经常使用到的命令对象，使系统减少创建命令
	/// 对象的次数，以使系统运行的效率更快.
	/// </summary>
	public class CommandCache
	{
		/// <summary>
		/// Created lazily on the first read of Instance.
		/// </summary>
		private static CommandCache instance;												//本类的实例
		private ArrayList objectList=null;													//存储常用的命令对象的容器对象
		private const int MAXNUM=5;															//存储的最大的命令对象的个数


		/// <summary>
		/// 获取本类的惟一的对象的属性
		/// </summary>
		public static CommandCache Instance
		{
			get
			{
				if (instance==null)
					instance=new CommandCache();

				return instance;
			}
		}

		#region  构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		private CommandCache()
		{
		}
		#endregion

		#region 添加指定的命令对象
		/// <summary>
		/// 添加指定的命令对象
		/// </summary>
		/// <param name="command">指定的命令对象</param>
		public void AddCommandObject(ICommand command)
		{
			// Created on demand; ClearCache sets it back to null and the next add creates it
			// again.
			if (objectList==null)
				objectList=new ArrayList();													

			//检测当前是否已经达到最大值，如果是则需要删除 
			if (objectList.Count>=MAXNUM)
				objectList.RemoveAt(0);

			// With five entries already stored, the oldest at index 0 is dropped first, so adding
			// a sixth removes the first one added. Duplicate types are not checked, so a lookup
			// returns the older copy.
			objectList.Add(command);
		}
		#endregion

		#region 获取指定类型的命令对象
		/// <summary>
		/// 获取指定类型的命令对象
		/// </summary>
		/// <param name="commandType">命令对象类型</param>
		/// <returns>命令对象</returns>
		public ICommand GetCommandObject(string commandType)
		{
			if (objectList==null)
				return null;

			for (int i=0;i<objectList.Count;i++)
			{
				// commandType must be the full name, e.g.
				// "HJMainUI.Pattens.HelpCommand.AboutFrmCommand"; the first match wins.
				if (objectList[i].GetType().ToString()==commandType)
					return objectList[i] as ICommand;
			}

			return null;
		}
		#endregion

		#region 移除指定的命令对象
		/// <summary>
		/// 移除指定的命令对象
		/// </summary>
		/// <param name="index">命令对象的索引</param>
		public void RemoveAt(int index)
		{
			if (objectList==null)
				return;

			// An index past the end is ignored, while a negative index reaches ArrayList.RemoveAt,
			// which throws ArgumentOutOfRangeException.
			if (index>objectList.Count-1)
				return;

			objectList.RemoveAt(index);
		}


		/// <summary>
		/// 移除指定的命令对象
		/// </summary>
		/// <param name="commandType">命令对象类型</param>
		public void Remove(string commandType)
		{
			if (objectList==null)
				return;

			for (int i=0;i<objectList.Count;i++)
			{
				if (objectList[i].GetType().ToString().Equals(commandType))
				{
					objectList.RemoveAt(i);
					// Stepping back re-checks the element that shifted into position i, so every
					// entry of that type is removed.
					i--;
				}
			}
		}
		#endregion

		#region 清除所有的命令对象
		/// <summary>
		/// 清除缓存中所有的命令对象
		/// </summary>
		public void ClearCache()
		{
			if (objectList==null)
				return;
			
			objectList.Clear();
			objectList=null;
		}
		#endregion

		#region 验证指定的命令对象在缓冲中是否存在
		/// <summary>
		/// 验证指定的命令对象在缓冲中是否存在
		/// </summary>
		/// <param name="commandType">命令对象类型</param>
		/// <returns>存在返回TRUE，不存在返回FALSE</returns>
		private bool CheckedExistCommand(string commandType)
		{
			// Uses the same full-type-name match as GetCommandObject, but reports only whether an
			// entry exists.
			if (objectList!=null)
			{
				for (int i=0;i<objectList.Count;i++)
				{
					if (objectList[i].GetType().ToString()==commandType)
						return true;
				}
				return false;
			}
			else
				return false;
		}
		#endregion

	}
}
