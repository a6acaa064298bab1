using UnityEngine;

/// <summary>
/// Empty component that Unity also runs in edit mode, with no behaviour of its own.
/// </summary>
[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour
{
}
