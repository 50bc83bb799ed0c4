using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared here because .NET Framework 4.0 lacks it; compilers recognize it by full name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public class CallerMemberNameAttribute : Attribute
    {
        public CallerMemberNameAttribute()
        {
        }
    }
}
