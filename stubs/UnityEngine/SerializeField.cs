// Stand-in for UnityEngine.SerializeField (Unity engine): a private field Instantiate copies like a public one.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
