/*
 * Each enabled waypoint adds itself to a shared static list and removes itself when disabled, so
 * the list tracks the enabled waypoints.
 */
using UnityEngine;
using System.Collections.Generic;
namespace LanlerelAnimations.Utilities
{
    public class MWayPoint : MonoBehaviour
    {
        public static List<MWayPoint> WayPoints; 
        public Transform NextWaypoint;
        public float StoppingDistance = 1;
        public bool debug = true;
        public bool dConnect = true;
        void OnEnable()
        {
            // The first waypoint to be enabled creates the list.
            if (WayPoints == null) WayPoints = new List<MWayPoint>();
            WayPoints.Add(this);
        }

        void OnDisable() { WayPoints.Remove(this); }
    }
}
