// Stand-in for the Animator timeline plug-in's AnimatorData (the cutscene takes); only named as a field type.
using UnityEngine;

public class AnimatorData : MonoBehaviour
{
}
