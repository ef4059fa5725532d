// Stand-in for Unity's Standard Assets image effect UnityStandardAssets.ImageEffects.SepiaTone (a camera
// post-effect script). Plain: nothing is drawn, so it only holds the enabled state the callers switch.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class SepiaTone : MonoBehaviour { }
}
