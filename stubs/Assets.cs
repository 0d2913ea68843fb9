// Plain stand-ins for the two outside assets the scripts call: the standard assets' first-person
// controller (callers only switch it on and off) and the lightning bolt script (callers only find it
// on the shock field). Neither moves nor draws anything.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
    }
}

namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : MonoBehaviour
    {
    }
}
