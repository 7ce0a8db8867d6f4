/*
 * Holds a user's login identity. Name, password and company name come from the constructor, while
 * user ID, company ID and identifier code are set afterward. Administrator status, managed and
 * member departments and the display name are not kept but fetched from the AuthorizationHelper
 * singleton by userId on every read, so UserId must be set before those properties are used. Each
 * of these getters also overwrites its backing field with the fetched value.
 */
namespace HJCommon
{
	/// <summary>
	/// UserCredential 的摘要说明。
	/// </summary>
	public class UserCredential
	{
		private string password;     
		private string companyId;         
		private string companyName;
        private string userName;
        private string userId;
        private string identifier;		
        /// <summary>
        /// 是否系统操作员（系统操作员：具备所有权限）
        /// </summary>
        private bool isSystemAdministrator;
        /// <summary>
        /// 管理的部门
        /// </summary>
        private string[] managedDepartments;
        /// <summary>
        /// 从属部门
        /// </summary>
        private string[] departments;        

		public string CompanyName
		{
			get { return companyName; }
			set { companyName = value; }
		}
        /// <summary>
        /// 是否是系统管理员；为 true 时，本用户具有所有权限
        /// </summary>
        public bool IsSystemAdministrator
        {
            // The helper is called on each access, so the result reflects whatever the helper
            // holds at that moment rather than a value captured when the credential was built.
            get
            {   
                    //通过授权业务辅助类访问内存读取授权信息
                    isSystemAdministrator = HJCommon.Helper.AuthorizationHelper.Instance.ISSystemAdministrator(userId);                
                return isSystemAdministrator;
            }            
        }
        /// <summary>
        /// 该用户管理的部门
        /// </summary>
        public string[] ManagedDepartments
        {
            get
            {
                //通过授权业务辅助类访问内存读取授权信息
                managedDepartments = HJCommon.Helper.AuthorizationHelper.Instance.GetManagedDepartments(userId);
                return managedDepartments;
            }
        }
        /// <summary>
        /// 该用户所属的部门
        /// </summary>
        public string[] Departments
        {
            get
            {
                //通过授权业务辅助类访问内存读取授权信息
                departments = HJCommon.Helper.AuthorizationHelper.Instance.GetDepartments(userId);
                return departments;
            }
        }        

        /// <summary>
        /// Name differs from UserName: it is looked up by userId, while UserName is the value
        /// passed to the constructor or setter.
        /// </summary>
        public string Name
        {
            get 
            {                                
                return HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(userId);
            }
        }       
		
        public string UserId
		{
			get { return userId; }
			set { userId = value; }
		}

        public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

        /// <summary>
        /// Password has no setter, so it can only be given through the constructor.
        /// </summary>
        public string Password
		{
			get { return password; }			
		}

        public string CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}

		public string IdentifierCode
		{
			get { return identifier; }
			set { identifier = value; }
		}

        public UserCredential(string userName, string password, string companyName)
		{
			this.userName = userName;
			this.password = password;
			this.companyName = companyName;
		}
	}
}
