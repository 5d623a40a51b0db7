// Stand-in for the BepInEx mod loader: the plug-in base class, its attribute and its log source,
// as src/ uses them. The loader's part (putting the plug-in on a GameObject) is the start's.
using System;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPluginAttribute : Attribute
    {
        public string Name { get; }

        public BepInPluginAttribute(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; }

        protected BaseUnityPlugin()
        {
            var info = (BepInPluginAttribute)Attribute.GetCustomAttribute(GetType(), typeof(BepInPluginAttribute));
            Logger = new Logging.ManualLogSource(info.Name);
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }
    }
}
