namespace Net4ReverseEngineering
{
    #region Using Directives1

using System;
using System.Collections.Generic;


    #endregion

    /// <summary>
    /// A tool used to reverse engineer .NET assemlies. The output
    /// is written to the Console.
    /// </summary>
    //---------------------------------------------------------------------
    class Program
    {
        //-----------------------------------------------------------------
        static void Main(string[] args)
        {
            // At least one argument is required; with none, indexing throws before anything is
            // printed.
            string assemblyPath = args[0];
            // One leading and one trailing backslash are removed, so "\dir\lib.dll\" becomes
            // "dir\lib.dll".
            if (assemblyPath.StartsWith("\\"))
                assemblyPath = assemblyPath.Remove(0, 1);
            if (assemblyPath.EndsWith("\\"))
                assemblyPath = assemblyPath.Substring(0, assemblyPath.Length - 1);

            ResultSerializer rser = new ResultSerializer();
            rser.Serialize(assemblyPath, "");
            /// This causes the console to hang so you can see what happened :-)
            Console.ReadKey();
        }
    }
}
