// Stand-in for the CnControls on-screen dpad helper (no touch input here): a component the game switches on and off.
using UnityEngine;

namespace CnControls
{
    public class DpadInputHelper : MonoBehaviour { }
}
