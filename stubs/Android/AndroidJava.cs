// Plain stand-in for Unity's Android Java bridge (AndroidJavaClass, AndroidJavaObject): a fake
// device that answers only the calls GameControllerScript.checkPackageAppIsPresent makes. Its
// installed packages are AndroidJavaClass.InstalledPackages.

using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Each object holds a Java class name and a value; Call and Get switch on "class.member".
    public class AndroidJavaObject
    {
        internal readonly string className;
        private readonly object value;

        internal AndroidJavaObject(string className, object value)
        {
            this.className = className;
            this.value = value;
        }

        public T Call<T>(string method, params object[] args)
        {
            switch (className + "." + method)
            {
                case "android.app.Activity.getPackageManager":
                    return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager", null);
                case "android.content.pm.PackageManager.getInstalledPackages":
                    var names = new List<string>(AndroidJavaClass.InstalledPackages);
                    return (T)(object)new AndroidJavaObject("java.util.List", names);
                case "java.util.List.size":
                    return (T)(object)((List<string>)value).Count;
                case "java.util.List.get":
                    string name = ((List<string>)value)[(int)args[0]];
                    return (T)(object)new AndroidJavaObject("android.content.pm.PackageInfo", name);
                default:
                    throw new Exception("Stand-in device does not answer " + className + "." + method + "()");
            }
        }

        public T Get<T>(string field)
        {
            switch (className + "." + field)
            {
                case "android.content.pm.PackageInfo.packageName":
                    return (T)value;
                default:
                    throw new Exception("Stand-in device has no field " + className + "." + field);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        // Test hook: the package names the device reports as installed. Empty unless a test or
        // the start adds one.
        public static readonly List<string> InstalledPackages = new List<string>();

        public AndroidJavaClass(string className) : base(className, null)
        {
        }

        public T GetStatic<T>(string field)
        {
            switch (className + "." + field)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    return (T)(object)new AndroidJavaObject("android.app.Activity", null);
                default:
                    throw new Exception("Stand-in device has no static field " + className + "." + field);
            }
        }
    }
}
