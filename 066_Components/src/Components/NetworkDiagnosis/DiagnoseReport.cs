/*
 * Network diagnosis result: availability, Unity reachability type, adapter info and an array of
 * per-host results.
 */
using UnityEngine;
using NetUtilities;

namespace Components.NetworkDiagnosis
{
    public struct DiagnoseReport
    {
        public bool NetworkAvailable;
        
        public NetworkReachability NetworkType;

        public AdapterInfo AdapterInfo;
        
        public HostDiagnoseInfo[] HostDiagnoseInfos;
    }
}
