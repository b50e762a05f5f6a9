// Stand-in for the minimap package's marker; not its code. The map shows it while isActive.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
