// Stand-in for Glow11 (the asset-store glow image effect): it can't be had here and nothing is rendered,
// so the component only keeps `enabled` and its strength settings.
using System;
using UnityEngine;

namespace Glow11
{
    [Serializable]
    public class Settings
    {
        public float innerStrength = 1f;
        public float outerStrength = 1f;
        public float boostStrength = 1f;
    }

    public class Glow11 : MonoBehaviour
    {
        public Settings settings = new Settings();
    }
}
