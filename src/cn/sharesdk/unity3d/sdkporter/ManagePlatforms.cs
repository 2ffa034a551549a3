/*
 * Empty component: Start does nothing, so attaching it adds no behavior.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

namespace cn.sharesdk.unity3d.sdkporter
{
    public class ManagePlatforms : MonoBehaviour
    {
        private void Start()
        {
           
        }
    }
}
