// Stands in for the Unity engine: the Java bridge of an Android player. This is a desktop player with no Java VM, so, as
// in the engine off Android, making a Java object fails.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject(string className) { throw new UnityException("AndroidJavaObject: no Java VM on this platform (" + className + ")"); }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T GetStatic<T>(string fieldName) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // the socket policy of the web player; a desktop player needs none
    public sealed class Security
    {
        public static bool PrefetchSocketPolicy(string ip, int atPort) { return true; }
    }
}
