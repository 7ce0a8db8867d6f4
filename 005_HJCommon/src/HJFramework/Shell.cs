/*
 * Loads assemblies, preferring copies in the application base directory, and creates instances of
 * named types from them.
 */
using System;
using System.IO;
using System.Reflection;

namespace HJFramework
{
    /// <summary>
    /// 按程序集名称或文件路径从程序目录加载模块并创建对象
    /// </summary>
    public sealed class Shell
    {
        private Shell()
        {
        }

        /// <summary>
        /// 加载程序目录下的程序集（名称不带扩展名，如 "HJCommunication"）
        /// </summary>
        public static Assembly CreateAssembly(string assemblyName)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName + ".dll");
            // A DLL beside the executable wins; otherwise Assembly.Load resolves the name through
            // the runtime's normal probing.
            if (File.Exists(file))
                return Assembly.LoadFrom(file);
            return Assembly.Load(assemblyName);
        }

        /// <summary>
        /// 从程序集文件中创建指定类型的对象，args 为构造参数（null 表示无参构造）
        /// </summary>
        public static object CreateInstance(string assemblyFile, string typeName, object[] args)
        {
            string file = assemblyFile.Replace('\\', Path.DirectorySeparatorChar);
            // If the given path does not exist, only its file name is kept and looked up in the
            // base directory. For example, modules\Chat.dll becomes Chat.dll in BaseDirectory.
            if (!File.Exists(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(file));
            Assembly assembly = Assembly.LoadFrom(file);
            // GetType with throwOnError set to true throws when typeName is not found, and a null
            // args array selects the parameterless constructor.
            return Activator.CreateInstance(assembly.GetType(typeName, true), args);
        }
    }
}
