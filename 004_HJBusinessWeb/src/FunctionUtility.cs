/*
 * Exposes one lazily created FunctionUtility through Instance, and the private constructor stops
 * other code from making more. Its behaviour, such as the GetShortSNID that ChatRecord uses, comes
 * from FunctionUtilitybase.
 */
using Microsoft.Win32;
using HJCommon;

namespace HJBusinessWeb
{
    public class FunctionUtility : FunctionUtilitybase
    {
        private static FunctionUtility instance;
        public static FunctionUtility Instance
        {
            get
            {
                if (instance == null)
                    instance = new FunctionUtility();
                return instance;
            }
        }

        private FunctionUtility()
        {
         
        }

      
    }
}
