// Stand-in for Newtonsoft.Json.Utilities.ReflectionUtils.GetFieldsAndProperties (internal in the NuGet package; SqliteProperty calls it).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Newtonsoft.Json.Utilities
{
    public static class ReflectionUtils
    {
        // the fields and properties of the type and its bases, each name once (the most derived wins)
        public static List<MemberInfo> GetFieldsAndProperties(Type type, BindingFlags bindingAttr)
        {
            List<MemberInfo> list = new List<MemberInfo>();
            HashSet<string> seen = new HashSet<string>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MemberInfo m in t.GetFields(bindingAttr | BindingFlags.DeclaredOnly))
                    if (!m.Name.Contains("<") && seen.Add(m.Name)) list.Add(m);
                foreach (MemberInfo m in t.GetProperties(bindingAttr | BindingFlags.DeclaredOnly))
                    if (seen.Add(m.Name)) list.Add(m);
            }
            return list;
        }
    }
}
