namespace XLua
{
    /// <summary>
    /// The typed push for the project's own enum that the generated bridge calls; the enum goes to Lua as any
    /// other value does.
    /// </summary>
    public static class WrapPusher
    {
        public static void PushTutorialTestEnum(this ObjectTranslator translator, System.IntPtr L, Tutorial.TestEnum val)
        {
            translator.PushAny(L, val);
        }
    }
}
