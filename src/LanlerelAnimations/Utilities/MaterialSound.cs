/*
 * Serializable pairing of a physics material with its audio clips.
 */
using UnityEngine;

namespace LanlerelAnimations.Utilities
{
    [System.Serializable]
    public class MaterialSound
    {
        public AudioClip[] Sounds;
        public PhysicMaterial material;
    }
}
