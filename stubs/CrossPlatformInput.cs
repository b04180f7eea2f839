// Stand-in for Unity Standard Assets' cross-platform input: the axes the host sets, 0 by default.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static float GetAxis(string name)
        {
            float value;
            return Axes.TryGetValue(name, out value) ? value : 0;
        }
    }
}

// Standard Assets' third-person character namespace: updatecash.cs imports it and uses nothing of it.
namespace UnityStandardAssets.Characters.ThirdPerson
{
}
