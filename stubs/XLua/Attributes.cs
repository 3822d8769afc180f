// Stand-in for the xLua runtime's marking attributes. In xLua they steer its code generator and its
// build-time hotfix injection; here they only mark the code, as nothing is generated or injected.
using System;

namespace XLua
{
    /// <summary>Marks a type or member whose methods may be replaced from Lua by xlua.hotfix.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class HotfixAttribute : Attribute
    {
    }

    /// <summary>Marks a type that Lua calls. The flag is a GenFlag of the project's XLua namespace.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(object flag = null)
        {
        }
    }

    /// <summary>Marks a member that Lua must not reach.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class BlackListAttribute : Attribute
    {
    }

    /// <summary>Marks a member left out of generated bindings.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class DoNotGenAttribute : Attribute
    {
    }

    /// <summary>Marks a type that Lua reaches through reflection.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class ReflectionUseAttribute : Attribute
    {
    }
}
