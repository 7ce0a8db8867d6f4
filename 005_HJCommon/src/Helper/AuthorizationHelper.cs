/*
 * Answers authorization lookups from the in-memory tables exposed by
 * DataAccessHelper.Instance.AccessCenter: the admin operator, the current user, the departments an
 * operator manages or belongs to, the operators in a department, and user and department names.
 * Filter-based lookups build DataTable.Select expressions from the typed tables' column names and
 * pass string values through EscapeFilterValue. Key-based lookups use the generated FindBy
 * methods. Some reads lock the matching Async* object of the access center first. List results are
 * de-duplicated in first-seen order and returned as string arrays, which are empty when nothing
 * matches.
 */
using System;
using System.Collections;
using System.Data;
using HJCommon.DataAccess;
using OperatorRow = HJCommon.DataAccess.DataSetOperator.OperatorRow;

namespace HJCommon.Helper
{

	/// <summary>
	/// 返回用户列表,部门列表.
	/// </summary>
	public class AuthorizationHelper
	{
		/// <summary>
		/// The constructor is private, so the only instance is the one Instance creates on first
		/// read.
		/// </summary>
		private AuthorizationHelper()
		{
		}

		#region 属性
		private static AuthorizationHelper instance;
		public static AuthorizationHelper Instance 
		{
			get
			{
				if(instance == null)
					instance = new AuthorizationHelper();
				return instance;
			}
		}

		private OperatorRow adminOperatorRow;
		/// <summary>
		/// Finds the first operator whose username is exactly 'admin' or 'Admin' and caches that
		/// row. If there is none, it throws with the localized SMainUINoAdmin text. Because the
		/// field is set only on success, a later read repeats the lookup.
		/// </summary>
		public OperatorRow AdminOperatorRow
		{
			get
			{
				if(adminOperatorRow == null)
				{
					string colName = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.UsernameColumn.ColumnName;
					string sql =  colName+ " IN ('admin','Admin')";
					DataRow[] Rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(sql);
					if(Rows.Length >0)
						adminOperatorRow = Rows[0] as OperatorRow;
					else
						throw new Exception(ResourceHelper.Instance.GetString("SMainUINoAdmin"));
				}
				return adminOperatorRow;
			}
		}


		/// <summary>
		/// Not cached: each read looks up HJSession's credential UserId again, so the result
		/// follows changes to the table and is null when no row has that ID.
		/// </summary>
		public OperatorRow CurrentUserRow
		{
			get
			{	
				return DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(HJSession.Instance.Credential.UserId);
			}
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so a value stays inside the quoted literal of a Select filter. For
		/// example, O'Hara becomes O''Hara. Null is returned as null, and string concatenation then
		/// turns it into an empty literal ''.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 通过操作员获取该操作被授权管理的部门
		/// </summary>
		/// <param name="operID">操作员ID</param>
		/// <returns>部门ID数组</returns>
		public string[] GetManagedDepartments(string operID)
		{
			ArrayList dep_Arr = new ArrayList();
			DataSetOperDept.OperDeptDataTable operDeptData = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept;
			lock(DataAccessHelper.Instance.AccessCenter.AsyncOperDept) 
			{
				// For operID "7" the filter reads <OperID column> = '7' AND <Admin column> = '1'.
				// Only rows whose admin flag compares equal to the string '1' count as managed.
				string sql = operDeptData.OperIDColumn.ColumnName+" = '"+EscapeFilterValue(operID)+"' AND "+operDeptData.AdminColumn.ColumnName+" = '1'";
				DataRow[] Rows = operDeptData.Select(sql);
				for(int j=0;j<Rows.Length;j++)
				{
					// ArrayList.Contains is a linear scan; it drops repeated department IDs while
					// keeping the order in which Select returned them.
					if(!dep_Arr.Contains(Rows[j][operDeptData.DepIDColumn.ColumnName].ToString()))
					{
						dep_Arr.Add(Rows[j][operDeptData.DepIDColumn.ColumnName].ToString());
					}
				}
			}
			return (string[])dep_Arr.ToArray(typeof(string));

		}

		/// <summary>
		/// 通过部门ID获取该部门下所有的员工
		/// </summary>
		/// <param name="departmentID"></param>
		/// <returns></returns>
		public string[] GetOperatorsByDepartment(string departmentID)
		{
			ArrayList operatorIDArr = new ArrayList();
			DataSetOperDept.OperDeptDataTable operDeptData = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept;
			// Every row for the department counts, whatever its admin flag, so both members and
			// managers are returned.
			string sql = operDeptData.DepIDColumn.ColumnName+" = '" + EscapeFilterValue(departmentID)+"'"; 
			DataRow[] rows = operDeptData.Select(sql);
			for(int j=0;j<rows.Length;j++)
			{
				if(!operatorIDArr.Contains(rows[j][operDeptData.OperIDColumn.ColumnName].ToString()))
				{
					operatorIDArr.Add(rows[j][operDeptData.OperIDColumn.ColumnName].ToString());
				}
			}
			return (string[])operatorIDArr.ToArray(typeof(string));
		}

		/// <summary>
		/// 判断用户是否为系统管理员
		/// </summary>
		/// <param name="userID">操作员ID</param>
		/// <returns></returns>
		public bool ISSystemAdministrator(string userID)
		{
			// Returns true only when the row's Type is exactly "A". An unknown ID and any other
			// type both give false.
			lock(DataAccessHelper.Instance.AccessCenter.AsyncOperatorList)
			{
				OperatorRow operRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(userID);
				if(operRow != null)
				{
					if(operRow.Type == "A")//系统管理员
						return true;
					else
						return false;
				}
			}
			return false;
		}


		/// <summary>
		/// 获取操作员相关部门
		/// </summary>
		/// <param name="operID">操作员ID</param>
		/// <returns></returns>
		public string[] GetDepartments(string operID)
		{
			ArrayList dep_Arr = new ArrayList();
			DataSetOperDept.OperDeptDataTable operDeptData = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept;
			string sql = operDeptData.OperIDColumn.ColumnName+" = '" + EscapeFilterValue(operID)+"'"; 
			DataRow[] Rows = operDeptData.Select(sql);
			
			if(Rows.Length >0)
			{
				DataSetOperDept.OperDeptRow operDeptRow;
				foreach(DataRow Row in Rows)
				{
					// Rows from this table are cast to the typed OperDeptRow so that DepID can be
					// read directly.
					operDeptRow = (DataSetOperDept.OperDeptRow)Row;
					if(!dep_Arr.Contains(operDeptRow.DepID))
					{
						dep_Arr.Add(operDeptRow.DepID);
					}
				}
			}
			return (string[])dep_Arr.ToArray(typeof(string));
		}

		/// <summary>
		/// GetUserNameByID方法 为了使用缓存,不要使用eBLL层的  也不要使用数据集的GetSomeOne,连接数据库
		/// 因为数据更新的时候,Data的也更新了,所以就使用数据的,则不用连数据库了
		/// </summary>
		/// <param name="userID">操作员ID</param>
		/// <returns>名称</returns>
		public string GetUserNameByID(string userID)
		{
			// Null or empty IDs return "" without touching the table, and an unknown ID also
			// yields "". Callers therefore cannot tell the two cases apart.
			if(userID ==null || userID =="")
				return "";
			string result = "";
			lock(DataAccessHelper.Instance.AccessCenter.AsyncOperatorList)
			{
				
				OperatorRow operRow = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(userID);
				if(operRow != null)
					result = operRow.Name;
			}
			return result;
		}

		/// <summary>
		/// Exact match on the username column. Returns the first matching row, or null when none
		/// matches.
		/// </summary>
		public OperatorRow GetOperatorBuUsername(string username)
		{
			string sql = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.UsernameColumn.ColumnName+" = '"+EscapeFilterValue(username)+"'";
			DataRow[] Rows = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(sql);
			if(Rows.Length >0)
				return Rows[0] as OperatorRow;
			else
				return null;
		}

		/// <summary>
		/// 通过部门ID查找部门名称
		/// </summary>
		/// <param name="DeptID">部门ID</param>
		/// <returns>部门名称</returns>
		public string GetDepartmentName(string deptID)
		{
			// An unknown department ID leaves the result as "".
			string result = "";
			lock(DataAccessHelper.Instance.AccessCenter.AsyncDepartment)
			{
				DataSetDepartment.DepartmentRow depRow = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(deptID);
				if(depRow != null)
					result = depRow.DepartmentName;
			}
			return result;
		}




	}






}
